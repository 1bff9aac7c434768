using UnityEngine;
/// <summary>
/// 文本移动
/// </summary>
public class SL_StateDiagramHighFontMoveAI : MonoBehaviour 
{
	
}
