using UnityEngine;

/// <summary>
/// 透明度
/// </summary>
public class SL_StateDiagramAlphaAI : MonoBehaviour 
{

}
