/// <summary>
/// Feeds an NGUI joystick's position into global Const axes. While enabled, SetPos is subscribed to
/// the joystick's release and drag events. SetPos copies joystick.position into the TouchJoyStick
/// pair when isLevel is set, or into the JoyStick pair otherwise. Enabling and disabling both zero
/// the chosen pair so no stale direction carries over.
/// </summary>
public class UI_Control_CharacterMove : UnityEngine.MonoBehaviour
{
    public NGUIJoystick joystick;
    public bool isLevel = true;
    public void OnEnable()
    {
        // Without a joystick nothing is reset or subscribed; OnDisable returns the same way, so
        // the two stay symmetric.
        if(joystick == null)
        {
            return;
        }
        if(isLevel)
        {
            Const.TouchJoyStick_x = 0;
            Const.TouchJoyStick_y = 0;
        }
        else
        {
             Const.JoyStick_x = 0;
             Const.JoyStick_y = 0;
        }

        joystick.onPressFalse += SetPos;

        joystick.onPressFalse += SetPos;
        joystick.onDraging += SetPos;
    }
    public void OnDisable()
    {
        if (joystick == null)
        {
            return;    	
        }

        if (isLevel)
        {
             Const.TouchJoyStick_x = 0;
             Const.TouchJoyStick_y = 0;
        }
        else
        {
             Const.JoyStick_x = 0;
             Const.JoyStick_y = 0;
        }

        joystick.onPressFalse -= SetPos;

        joystick.onPressFalse -= SetPos;
        joystick.onDraging -= SetPos;
    }
    private void SetPos()
    {
        if(joystick != null)
        {
            if (isLevel)
            {

                Const.TouchJoyStick_x = joystick.position.x;
                Const.TouchJoyStick_y = joystick.position.y;
            }
            else
            {
                Const.JoyStick_x = joystick.position.x;
                Const.JoyStick_y = joystick.position.y;
            }
        }
    }
}
