/*
 * On enable, shows the move buttons only when the current level type equals the run-type constant,
 * and shows the joystick for every other type; unassigned references are skipped.
 */
using UnityEngine;
public class UI_Control_SelectMoveControl : MonoBehaviour {

    public GameObject go_MoveJoystick;//摇杆
    public GameObject go_MoveBtn;//按钮
	
	public void OnEnable()
    {
        if (go_MoveJoystick)
        {
            go_MoveJoystick.SetActive(!(Const.LEVEL_STATUS_TYPE_PAOKU == G_GameDataCentre.currentStatusLevelType));
        }
        if (go_MoveBtn)
        {
            go_MoveBtn.SetActive(Const.LEVEL_STATUS_TYPE_PAOKU == G_GameDataCentre.currentStatusLevelType);
        }
    }
}
