/*
 * Scales its own transform with how far the joystick knob is pushed, listening to the stick's drag
 * and release callbacks while enabled.
 */
using UnityEngine;
/// <summary>
/// 根据拖动 调整 背景缩放大小
/// </summary>
public class NGUIJoystickTool_AdjustBackground : MonoBehaviour
{
    public NGUIJoystick joystick;
    Transform myTr;
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;
    public AnimationCurve animcurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));


    void Awake()
    {
        myTr = transform;
    }
    void OnEnable()
    {
        if (joystick == null)
        {
            return;
        }
        joystick.onPressFalse += Reset;
        joystick.onDraging += Set;
    }

    void OnDisable()
    {
        if (joystick == null)
        {
            return;
        }
        joystick.onPressFalse -= Reset;
        joystick.onDraging -= Set;
    }

    void Set()
    {
        if (joystick == null)
        {
            return;
        }
        // The larger axis drives the blend: position (0.3, -0.8) gives n 0.8, and the default
        // straight-line curve puts the scale 80% of the way from from to to.
        float n = Mathf.Max(Mathf.Abs(joystick.position.x), Mathf.Abs(joystick.position.y));
        myTr.localScale = Vector3.Lerp(from, to, animcurve.Evaluate(n));
    }

    void Reset()
    {

        if (joystick == null)
        {
            return;
        }
        if (myTr != null)
        {

            myTr.localScale = from;
        }

    }
}
