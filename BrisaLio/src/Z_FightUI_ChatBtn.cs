using UnityEngine;

public class Z_FightUI_ChatBtn : MonoBehaviour
{
	public C_ChatManager chat_manager;
	// Use this for initialization
	void Start ()
    {
	}
	
	/// <summary>
	/// NGUI sends OnClick to the collider's object.
	/// </summary>
	private void OnClick()
	{
		chat_manager.show();
	}
}
