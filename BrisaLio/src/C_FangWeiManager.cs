/*
 * Creates the guard-record panel once from a prefab under the prompt root and lists the records
 * through its C_FangWeiPacks child. show activates the panel and refreshes it. refresh rebuilds
 * the rows and shows m_nofangwei only when GuardRecordDataControl holds no records. setling
 * forwards a record id to every row.
 */
using UnityEngine;

public class C_FangWeiManager : MonoBehaviour{
    #region 引擎方法

    #endregion
    #region 方法

    #endregion

    public static C_FangWeiManager instance;
    /// <summary>
    /// The first call instantiates the prefab, parents it to G_PanelRoot.instance.promptRoot at z
    /// -15 and caches its component. OnDestroy clears that cache, so the next call builds a new
    /// panel.
    /// </summary>
    public static C_FangWeiManager getInstance()
    {
        if (null == instance)
        {
            GameObject gameObj = Instantiate(Resources.Load("Prefabs/UI/LianQiGe/fangweiobj")) as GameObject;
            gameObj.transform.parent = G_PanelRoot.instance.promptRoot;
            gameObj.transform.localScale = Vector3.one;

            gameObj.transform.localPosition = new Vector3(0, 0, -15);

            instance = gameObj.GetComponent<C_FangWeiManager>();
        }
        return instance;
    }

    void OnDestroy()
    {
        if (this == instance)
        {
            instance = null;
        }
    }

    #region ui
    public C_FangWeiPacks m_packs;

    public GameObject m_nofangwei;
    #endregion
    #region public
    #endregion
    public void show()
    {
        gameObject.SetActive(true);
        refresh();
    }

    public void refresh()
    {
        m_packs.show();
        if (GuardRecordDataControl.getInstance().getGuardRecordList().Count == 0)
        {
            m_nofangwei.SetActive(true);
        }
        else
        {
            m_nofangwei.SetActive(false);
        }
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void setling(string lingid)
    {
        m_packs.setling(lingid);
    }
}
