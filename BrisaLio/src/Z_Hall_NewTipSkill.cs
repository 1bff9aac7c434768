/*
 * Fills a skill tip panel from the skill table entry for the given id, labels it by a numeric type
 * code, and shows it.
 */
using UnityEngine;

public class Z_Hall_NewTipSkill : MonoBehaviour {

    public UISprite icon;

    public UILabel skill_name;

    public UILabel type_label;

	// Use this for initialization
	void Start () {
	
	}
	
    public void Init( int skill_id , int v_type )
    {
        Z_Skill_main_data_Info t_skill_info = Z_Skill_main_data_control.getInstants().GetDataByID( skill_id );

        icon.spriteName = t_skill_info.getSkillicon();
        // The name is followed by the level in parentheses, so a level 3 skill reads "Name(3)".
        skill_name.text = t_skill_info.getSkillname() + "(" + t_skill_info.getSkilllv() + ")";
        // Type 0 selects the "kexuexi" text and 999 the "unlocksuccess" text; 1 and every other
        // value fall through to "keshengji".
        if (v_type == 0)
        {
            type_label.text = Z_Tools.ui_chars_get("kexuexi");
        }
        else if (v_type == 1)
        {
            type_label.text = Z_Tools.ui_chars_get("keshengji");
        }
        else if (v_type == 999)
        {
            type_label.text = Z_Tools.ui_chars_get("unlocksuccess");
        }
        else
        {
            type_label.text = Z_Tools.ui_chars_get("keshengji");
        }
        gameObject.SetActive( true );
    }
}
