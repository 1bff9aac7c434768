/*
 * Drives a boss model's Animator on a UI view according to the world boss room state. Begin
 * attaches or reuses this component, assigns the controller and calls Init, after which Update
 * picks a clip each frame. For OpenReady, InProcessButBossDead and any other state, Play issues
 * one crossfade and then disables the component. In InProcess the component stays enabled, and the
 * parity of count switches between attack04 and stand01, with lastTime setting the wait before
 * each switch.
 */
using UnityEngine;

/// <summary>
/// 负责世界boss动作UI动作的控制的类
/// </summary>
public class UI_WorldBossAnimCtrl : MonoBehaviour
{
    Enum_WorldBossRoomState _roomstate;
    Animator _anim;
    float lastTime;
    int count;

    public void Init(Enum_WorldBossRoomState roomstate, Animator anim)
    {
        _roomstate = roomstate;
        _anim = anim;
        lastTime = Time.time;
        count = 0;
    }

    private void Update()
    {
        if (_anim == null) { return; }

        if (_roomstate == Enum_WorldBossRoomState.OpenReady)
        {
            Play("stand01",true);
        }
        else if (_roomstate == Enum_WorldBossRoomState.InProcess)
        {
            // Play increments count, so the waits alternate. For example, after Init at t=0 with
            // count 0, attack04 plays once t passes 4 and count becomes 1; stand01 follows 2
            // seconds after that and count becomes 2, and the cycle repeats.
            if (lastTime < Time.time - 4 && count % 2 == 0) { Play("attack04",false); }
            if (lastTime < Time.time - 2 && count % 2 == 1) { Play("stand01",false); }
        }
        else if (_roomstate == Enum_WorldBossRoomState.InProcessButBossDead)
        {
            Play("stun",true);
        }//这里分出来是为了方便让大家修改动作
        else
        {
            Play("stand01",true);
        }
    }

    void Play(string animname,bool isfinish)
    {
        _anim.CrossFade(animname, 0.5f);
        _anim.speed = 0.8f;
        _anim.applyRootMotion = false;
        count ++;
        lastTime = Time.time;
        // A true isfinish turns off Update, so a looping clip is crossfaded only once instead of
        // being restarted every frame.
        enabled = !isfinish;
    }

    public static UI_WorldBossAnimCtrl Begin(GameObject go, Enum_WorldBossRoomState roomstate, RuntimeAnimatorController animCtrl)
    {
        var widget = go.GetComponent<UI_WorldBossAnimCtrl>();
        if (widget == null) widget = go.AddComponent<UI_WorldBossAnimCtrl>();

        Animator tmpanim = go.GetComponent<Animator>();
        // Without an Animator, the widget is returned without Init or enabling, so no clip is
        // driven.
        if (tmpanim == null) return widget;
        tmpanim.runtimeAnimatorController = animCtrl;

        widget.Init(roomstate,go.GetComponent<Animator>());
        // Enabling is needed because an earlier Play with isfinish true may have left the
        // component disabled.
        widget.enabled = true;

        return widget;
    }
}
