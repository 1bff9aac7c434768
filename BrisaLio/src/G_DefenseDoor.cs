/*
 * Holds a defense door's hit points and related data; Init copies the starting hp from
 * monsterAttData, which must be assigned before Init is called.
 */
using UnityEngine;

public class G_DefenseDoor : MonoBehaviour
{
    [HideInInspector]
    public float hp = 0;
    [HideInInspector]
    public string pID;
    [HideInInspector]
    public Monster_Attribute_Data monsterAttData;
    [HideInInspector]
    public Z_Collider_Manager colliderManager = null;
    [HideInInspector]
    public string name = "DefenseDoor";
    public BoxCollider boudCollider;
    public void Init()
    {
        this.hp = this.monsterAttData.getHpadd();
    }
}
