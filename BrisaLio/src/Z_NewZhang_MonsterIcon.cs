/*
 * One monster entry in the new-chapter panel. Init stores the owning Z_NewZhang_UIManager and the
 * monster id, shrinks every icon after the first to 0.8 scale, and fills the sprite and name when
 * monster data is found. A click asks the manager to show this monster, and the manager calls
 * Select to tint the background white or black.
 */
using UnityEngine;

public class Z_NewZhang_MonsterIcon : MonoBehaviour {

    public Transform pos_tran;

    public UISprite bg_sp;
    public UISprite icon_sp;
    public UILabel name_label;

    Z_NewZhang_UIManager uimanager;

    public int monster_id = 0;

	// Use this for initialization
	void Start () {
	}

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(Z_NewZhang_UIManager uimanager,int monster_id,int index)
    {
        this.uimanager = uimanager;
        this.monster_id = monster_id;

        if (index == 0)
        {
            pos_tran.localScale = Vector3.one;
        }
        else
        {
            pos_tran.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }

        Monster_Info_Data data = Monster_Info_Data_control.getInstants().GetDataByID(monster_id);
        if (data != null)
        {
            icon_sp.spriteName = data.getIcon_name();
            name_label.text = data.getName();
        }
    }

    public void Select(bool isSelect)
    {
        if (isSelect)
        {
            bg_sp.color = Color.white;
        }
        else
        {
            bg_sp.color = Color.black;
        }
    }

    void OnClick()
    {
        uimanager.SetMonsterPrefab(monster_id);
    }


}
