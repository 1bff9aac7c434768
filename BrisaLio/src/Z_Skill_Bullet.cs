/*
 * Holds a slot for a bullet's data record, starting as null.
 */
using UnityEngine;

public class Z_Skill_Bullet
{
    public Z_Skill_bullet_data_Info data=null;
    public void Init(Z_Skill_bullet_data_Info m_data)
    {
    }
}
