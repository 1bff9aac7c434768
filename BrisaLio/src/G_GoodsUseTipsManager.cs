/*
 * Wraps a G_GoodsManager entry, forwarding show data to it and destroying itself on hide or the
 * back button.
 */
using UnityEngine;


public class G_GoodsUseTipsManager : MonoBehaviour {

    /// <summary>
    /// getInstance and isExist only read this field; OnDestroy resets it to null.
    /// </summary>
    private static G_GoodsUseTipsManager instance = null;

    /// <summary>
    /// 如果场景中存在本对象 则返回 否则返回null
    /// </summary>
    public static G_GoodsUseTipsManager getInstance()
    {
        if (null == instance)
        {
        }
        return instance;
    }

    public static bool isExist()
    {
        return null != instance;
    }

    void OnDestroy()
    {
        instance = null;
    }

	public G_GoodsManager goodsManager;


    public void show(itemObject data, int num)
    {
        goodsManager.Init(data, num);
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void hide()
    {
        Destroy(gameObject);
    }

    private void BackBtn()
    {
        hide();
    }
}
