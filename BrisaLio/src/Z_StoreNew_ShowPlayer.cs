/*
 * Shows a close-up of the player's own character wearing one store outfit. ShowStorePlayer finds
 * the panel named "StoreShowPlayer" under the prompt root, or creates it there, then calls show
 * with the outfit ID. show activates the panel, builds the character model the first time, and
 * applies the outfit in the same call. CreatPlayer picks the character prefab from
 * Const.PLAYER_KIND, and UpdateSetClothes looks up the equipment data and dresses the model.
 */
using UnityEngine;

/// <summary>
/// 商店中的展示界面，时装特写界面
/// </summary>
public class Z_StoreNew_ShowPlayer : MonoBehaviour
{

    public GameObject player_go;
    private GameObject player_model;
    private Z_MyRole_Controller role_controller;

    /// <summary>
    /// show raises this flag and then calls UpdateSetClothes at once, which clears it again, so it
    /// stays true only inside that call.
    /// </summary>
    public bool isSetClothes = false;
    public int set_clothes_id = 0;

    void Start()
    {
        
    }

    /// <summary>
    /// Stores the outfit ID, builds the model on first use, then applies the outfit immediately
    /// instead of waiting for a frame.
    /// </summary>
    public void show(int set_clothes_id)
    {
        gameObject.SetActive(true);
        this.set_clothes_id = set_clothes_id;

        // The model is built on the first show only; later calls reuse it and just change the
        // outfit.
        if (null == player_model)
        {
            CreatPlayer();
        }

        isSetClothes = true;
        UpdateSetClothes();
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 每次打开商店创建人物
    /// </summary>
    public void CreatPlayer()
    {
        if (player_go.transform.FindChild("MyStoreRoleModel"))
        {
            return;
        }

        switch ( Const.PLAYER_KIND )
        {
            case Const.PLAYER_KIND_XSS:
                player_model = Instantiate(
                    Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as GameObject;
                break;
            case Const.PLAYER_KIND_CK:
                player_model = Instantiate(
                    Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as GameObject;
                break;
            case Const.PLAYER_KIND_MX:
                player_model = Instantiate(
                    Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as GameObject;
                break;
            case Const.PLAYER_KIND_WD:
                player_model = Instantiate(
                    Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as GameObject;
                break;
        }
        // The role controller added here is the one UpdateSetClothes uses to dress the model.
        role_controller = player_model.AddComponent<Z_MyRole_Controller>();
        player_model.transform.parent = player_go.transform;
        player_model.transform.localPosition = Vector3.zero;
        player_model.transform.localScale = Vector3.one;
        player_model.transform.name = "MyStoreRoleModel";
        Z_Collider_Manager col = player_model.GetComponent<Z_Collider_Manager>();
        col.isSkillScene = true;
    }

    public void UpdateSetClothes()
    {
        if (isSetClothes)
        {
            itemObject data = new itemObject();
            // When no equipment data exists for the ID, nothing is applied, but the flag is still
            // cleared below.
            Z_Equip_data equipData = Z_Equip_data_Control.getInstants().getEquipDataByID(set_clothes_id);
            if (equipData != null)
            {
                data.Data = equipData;
                // Only equipment parts 11 and above are put on the preview model.
                if (equipData.getPart() >= 11)
                {
                    role_controller.SetOneEquipClothes(Const.PLAYER_KIND, data, 0);
                }
            }
            isSetClothes = false;
        }
    }

    //显示商店玩家
    public static void ShowStorePlayer(int clothes_item_id)
    {
        // Looking the panel up by name lets repeated calls share one instance; the panel created
        // below gets this same name.
        Transform mys_tf = G_PanelRoot.instance.promptRoot.FindChild("StoreShowPlayer");
        Transform parent = null;
        // Both branches pick promptRoot, so the battle zone state has no effect on the parent.
        if (null == parent)
        {
            if (BattleZoneManager.getInstants().state != 6)
            {
                parent = G_PanelRoot.instance.promptRoot;
            }
            else
            {
                parent = G_PanelRoot.instance.promptRoot;
            }
        }

        if (mys_tf == null)
        {
            GameObject mystore_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/StoreNew/StoreShowPlayer")) as GameObject;
            mys_tf = mystore_go.transform;
            mys_tf.name = "StoreShowPlayer";
            mys_tf.parent = parent;
            mys_tf.localScale = Vector3.one;
            mys_tf.localPosition = new Vector3(0, 0, -1500);
        }
        Z_StoreNew_ShowPlayer mys_script = mys_tf.GetComponent<Z_StoreNew_ShowPlayer>();
        mys_script.show(clothes_item_id);
    }
}
