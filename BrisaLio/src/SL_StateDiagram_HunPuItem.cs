using UnityEngine;

/// <summary>
/// 点击魂谱item后，物品
/// </summary>
public class SL_StateDiagram_HunPuItem : MonoBehaviour 
{

}
