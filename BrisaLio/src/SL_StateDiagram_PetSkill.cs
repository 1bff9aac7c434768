using UnityEngine;

/// <summary>
/// 宠物技能item类
/// </summary>
public class SL_StateDiagram_PetSkill : MonoBehaviour 
{

}
