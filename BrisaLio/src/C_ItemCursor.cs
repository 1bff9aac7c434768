/*
 * Keeps one icon, with a level or kind sprite beside it, following the mouse over the NGUI view.
 * The static Set overloads fill both sprites on the shared instance and call Update at once, so
 * the icon moves to the mouse in the same frame. Clear empties the icon atlas, which stops the
 * following in Update, and hides the second sprite. All static calls do nothing while no instance
 * exists.
 */
using UnityEngine;

// 这个是物料图标上的鼠标，它会跟着鼠标动。
public class C_ItemCursor : MonoBehaviour
{
    public static C_ItemCursor mInstance;       // 单件，不需解释

    public Camera uiCamera;         // ngui的摄象机

    private Transform m_Trans;      // 它自已的
    public UISprite m_IcoSprite;
    public UISprite m_IcolvSprite;

    UIAtlas m_Atlas;				
    void Awake()
    {
        mInstance = this;
        // The level sprite's starting atlas is kept so that the string overload of Set can restore
        // it after the kind overload has replaced it.
        m_Atlas = m_IcolvSprite.atlas;
   }

    void OnDestroy() { mInstance = null; }


    void Start()
    {
        m_Trans = transform;
        // The icon draws above the level sprite because of its higher depth.
        m_IcoSprite.depth = 100;
        m_IcolvSprite.depth = 90;

        // 找到跟随它的摄象机
        if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
    }


    void Update()
    {
        // A null icon atlas, as Clear leaves it, freezes the cursor where it is.
        if (m_IcoSprite.atlas != null)
        {
            // 保证物料跟随在鼠标右侧
            Vector3 pos = Input.mousePosition;
            if (uiCamera != null)
            {
                // Since the screen can be of different than expected size, we want to convert
                // mouse coordinates to view space, then convert that to world position.
                pos.x = Mathf.Clamp01(pos.x / Screen.width);
                pos.y = Mathf.Clamp01(pos.y / Screen.height);
                m_Trans.position = uiCamera.ViewportToWorldPoint(pos);

                // For pixel-perfect results
                if (uiCamera.isOrthoGraphic) m_Trans.localPosition = NGUIMath.ApplyHalfPixelOffset(m_Trans.localPosition, m_Trans.localScale);
            }
            else
            {
                // Simple calculation that assumes that the camera is of fixed size

                pos.x -= Screen.width * 0.5f;
                pos.y -= Screen.height * 0.5f;
                m_Trans.localPosition = NGUIMath.ApplyHalfPixelOffset(pos, m_Trans.localScale);
            }
        }

    }

    public static void Clear()
    {
        if (mInstance != null)
        {
            // Set runs first and turns the level sprite on, so hiding it has to come after.
            Set(null, 1, 1);                    //  置空
            mInstance.m_IcolvSprite.gameObject.SetActive(false);
        }
    }

	// 开始设置，魂兽种类，等级
    public static void Set(UIAtlas icoatlas, int kind,int kind1)
    {
        if (mInstance != null)
        {
            // Numbers are padded to two digits: kind 7 and kind1 3 give soul_kind_07_000 and
            // soul_kind1_03.
            string namelv = "soul_kind1_" + kind1.ToString("d2");
            string ico = "soul_kind_" + kind.ToString("d2") + "_000";      // 满版后魂兽没有位置放等级了
            mInstance.m_IcoSprite.atlas = icoatlas;
            mInstance.m_IcoSprite.spriteName = ico;
            mInstance.m_IcoSprite.MakePixelPerfect();
            mInstance.m_IcoSprite.transform.localScale = new Vector3(45, 45, 1);
            mInstance.m_IcoSprite.enabled = true;


            mInstance.m_IcolvSprite.gameObject.SetActive(true);
            mInstance.m_IcolvSprite.atlas = icoatlas;
            mInstance.m_IcolvSprite.spriteName = namelv;
            mInstance.m_IcolvSprite.MakePixelPerfect();

            mInstance.m_IcolvSprite.transform.localScale = new Vector3(35, 35, 1);

            mInstance.Update();
        }
    }
    // 为了显示魂兽而添加
    public static void Set(UIAtlas icoatlas,string icosprite,string icolvsprite)
    {
        if (mInstance != null)
        {
            mInstance.m_IcoSprite.enabled = true;
            mInstance.m_IcoSprite.atlas = icoatlas;
            mInstance.m_IcoSprite.spriteName = icosprite;
            mInstance.m_IcoSprite.color = Color.white;
            mInstance.m_IcoSprite.MakePixelPerfect();
            mInstance.m_IcoSprite.transform.localScale = new Vector3(45, 45, 1);

            mInstance.m_IcolvSprite.gameObject.SetActive(true);
            // Unlike the other overload, the level sprite here always uses the atlas saved in
            // Awake, not the one passed in.
            mInstance.m_IcolvSprite.atlas = mInstance.m_Atlas;  // 赋最开始的图集保证准确
            mInstance.m_IcolvSprite.spriteName = icolvsprite;
            mInstance.m_IcolvSprite.color = Color.white;
            mInstance.m_IcolvSprite.MakePixelPerfect();
            mInstance.m_IcolvSprite.transform.localScale = new Vector3(45, 45, 1);

            mInstance.Update();
        }
    }
}
