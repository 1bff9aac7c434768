/*
 * Registers its GameObject in Const.InputBtns on Awake as the attack touch pad or the move
 * joystick, depending on the type set in the inspector; None registers nothing.
 */
using UnityEngine;

public class UI_ControlTool : MonoBehaviour
{
	public enum ControlType{
		TouchPad,
		MoveJoystick,
		None,
	}
	public ControlType type = ControlType.None;

    public void Awake()
    {
        switch (type)
        {
            case ControlType.TouchPad:
                Const.InputBtns.AttackTouchPad = gameObject;
                break;
            case ControlType.MoveJoystick:
                Const.InputBtns.MoveJoystick = gameObject;
                break;
            case ControlType.None:

                break;
            default:
                break;
        }
    }
	
    public void OnDestroy()
    {
        
    }
}
