/*
 * Places a UI element horizontally by screen aspect, or only finds a camera. With isUseCamera off,
 * left and right sides get fixed local positions chosen from three height-to-width bands, with y
 * at -46; up and down keep their place. With it on, an unset camera is taken from G_PanelRoot's UI
 * camera. Awake calls Start, so the setup runs in Awake and again in Unity's own Start.
 */
using UnityEngine;

/// <summary>
/// 用来锚定UI离边界的距离
/// 依据参照物的设置。
/// </summary>
public class G_AnchorLocalPosition : MonoBehaviour
{
    public enum Side
    {
        left,
        up,
        right,
        down,
    }

    public Camera useCamera;
    public Side side;
    private float jiantou_y = 0;

    #region 不经常使用的代码
    public bool isUseCamera = true;
    #endregion

    void Awake()
    {
        Start();
    }

    void Start()
    {
        if (!isUseCamera)
        {
            #region 不经常使用的代码

            Vector3 tempLocalPos = transform.localPosition;
            //当全部血条包括骷髅武士头填半部分占满的前提下，根据实际比例来进行微调
            int result = (int)(Screen.height / (float)Screen.width * 100);
            jiantou_y = -46;
            if (result > 70 && result <= 75)
            {
                if (side == Side.left)
                {
                    transform.localPosition = new Vector3(-214 + 10, jiantou_y, tempLocalPos.z);
                }
                else if (side == Side.right)
                {
                    transform.localPosition = new Vector3(204, jiantou_y, tempLocalPos.z);
                }
            }
            else if (result > 58 && result <= 70)
            {
                if (side == Side.left)
                {
                    transform.localPosition = new Vector3(-255 + 10, jiantou_y, tempLocalPos.z);
                }
                else if (side == Side.right)
                {
                    transform.localPosition = new Vector3(245, jiantou_y, tempLocalPos.z);
                }
            }
            else
            {
                if (side == Side.left)
                {
                    transform.localPosition = new Vector3(-296 + 10, jiantou_y, tempLocalPos.z);
                }
                else if (side == Side.right)
                {
                    transform.localPosition = new Vector3(286, jiantou_y, tempLocalPos.z);
                }
            }
            #endregion
        }
        else
        {
            #region 经常使用
            if (null == useCamera && null != G_PanelRoot.instance && null != G_PanelRoot.instance.uiCamera)
            {
                useCamera = G_PanelRoot.instance.uiCamera;
            }
            #endregion
        }
    }
}
