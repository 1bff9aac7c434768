/*
 * Turns key and joystick input into an actor command bitmask. recivedControlkey ORs key bits into
 * a buffer as they arrive. Once per frame, updataLogic copies the buffer into keyPressed, clears
 * it and lets UpdateJoyStick add the joystick direction, so a stick direction shows up in
 * keyPressed one frame later. convertToCommand then maps keyPressed to command bits, and all of
 * this state lives in one lazily created shared instance.
 */
using UnityEngine;

public class RENLETEC_GameController
{
    private int recivedKey;
    public int keyPressed;
    float touchKey_x = Const.JoyStick_x;
    float normal_touchKey_x;
    float angle;
    float touchKey_y = Const.JoyStick_y;
    float normal_touchKey_y;
    bool isNormalMinTimeClick;

    public RENLETEC_GameController()
    {
    }

    static RENLETEC_GameController Instance = null;
    public static RENLETEC_GameController getInstance()
    {
        if (Instance == null)
        {
            Instance = new RENLETEC_GameController();
        }
        return Instance;
    }
    /// <summary>
    /// Bits are ORed, so keys received in the same frame combine, and a key sent twice counts once.
    /// </summary>
    public void recivedControlkey(int key)
    {
        recivedKey |= key;
    }

    public void updataLogic()
    {
        keyPressed = recivedKey;
        recivedKey = 0;
        UpdateJoyStick();
    }

    public void UpdateJoyStick()
    {
        touchKey_x = Const.JoyStick_x;
        touchKey_y = Const.JoyStick_y;

        //摇杆方向运动
        angle = 0;
        if (touchKey_x != 0 || touchKey_y != 0)
        {
            if (Const.Pause_Game_World == 0)
            {
                // The angle runs from -180 to 180 degrees, with 0 pointing right and 90 up. Each
                // 45 degree sector sends one mask: right 8, up 1, left 4, down 2, and diagonals as
                // sums; stick (1,1) gives 45 degrees and 9 = 1|8. An angle exactly on a sector
                // edge such as 22.5 sends nothing.
                angle = Mathf.Atan2(touchKey_y, touchKey_x) / Mathf.PI * 180f;
                if (angle > -22.5f && angle < 22.5f)
                {
                    RENLETEC_GameController.getInstance().recivedControlkey(8);
                }
                else if (angle > 22.5f && angle < 67.5f)
                {
                    RENLETEC_GameController.getInstance().recivedControlkey(9);
                }
                else if (angle > 67.5f && angle < 112.5f)
                {
                    RENLETEC_GameController.getInstance().recivedControlkey(1);
                }
                else if (angle > 112.5f && angle < 157.5f)
                {
                    RENLETEC_GameController.getInstance().recivedControlkey(5);
                }
                else if ((angle > 157.5f && angle < 180.5f) || (angle > -180f && angle < -157.5f))
                {
                    RENLETEC_GameController.getInstance().recivedControlkey(4);
                }
                else if (angle > -157.5f && angle < -112.5f)
                {
                    RENLETEC_GameController.getInstance().recivedControlkey(6);
                }
                else if (angle > -112.5f && angle < -67.5f)
                {
                    RENLETEC_GameController.getInstance().recivedControlkey(2);
                }
                else if (angle > -67.5f && angle < -22.5f)
                {
                    RENLETEC_GameController.getInstance().recivedControlkey(10);
                }
            }
        }
    }
    /// <summary>
    /// Returns 0 while actor control is off. Direction bits 1 to 8 pass through, key 16 becomes
    /// 1024 and 512 becomes 2048. Keys 1024 to 262144 each move two bits higher, and 524288 and
    /// 1048576 go to bits 30 and 29; unlisted key bits are dropped. Example: keyPressed 25 (1|8|16)
    /// gives 1|8|1024 = 1033.
    /// </summary>
    public int convertToCommand()
    {
        if (!Const.GameActorControl)
        {
            return 0;
        }
        int back = 0;

        //方向
        if ((keyPressed & 1) != 0)
        {
            back |= 1;
        }
        if ((keyPressed & 2) != 0)
        {
            back |= 2;
        }
        if ((keyPressed & 4) != 0)
        {
            back |= 4;
        }
        if ((keyPressed & 8) != 0)
        {
            back |= 8;
        }
        //攻击技能

        if ((keyPressed & 16) != 0)
        {
            back |= 1024;
        }
        if ((keyPressed & 512) != 0)
        {
            back |= 2048;
        }
        if ((keyPressed & 1024) != 0)
        {
            back |= 4096;
        }
        if ((keyPressed & 2048) != 0)
        {
            back |= 8192;
        }
        if ((keyPressed & 4096) != 0)
        {
            back |= 16384;
        }
        if ((keyPressed & 8192) != 0)
        {
            back |= 32768;
        }
        if ((keyPressed & 16384) != 0)
        {
            back |= 65536;
        }
        if ((keyPressed & 32768) != 0)
        {
            back |= 131072;
        }
        if ((keyPressed & 65536) != 0)
        {
            back |= 262144;
        }
        if ((keyPressed & 131072) != 0)
        {
            back |= 524288;
        }
        if ((keyPressed & 262144) != 0)
        {
            back |= 1048576;
        }
        if ((keyPressed & 1048576) != 0)
        {
            back |= 536870912;
        }
        if ((keyPressed & 524288) != 0)
        {
            back |= 1073741824;
        }
        return back;
    }
}
