/*
 * Plain constants for city and fight areas (centers and sizes), a fly speed range, a text cap,
 * font and face sizes and an alpha, plus a holder for a move joystick and an attack touch pad.
 * Each visibility flag's setter stores the wanted state and then calls UpdateInputUI, which
 * applies it to the assigned GameObjects unless a global override forces both hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Const_BulletCurtain
{
    public const float city_center_x = 122.9f;
    public const float city_center_y = -43.0f;
    public const float city_size_x = 895.0f;
    public const float city_size_Y = 439.0f;
    public const float fight_center_x = 0f;
    public const float fight_center_y = 50f;
    public const float fight_size_x = 1500.0f;
    public const float fight_size_Y = 508.0f;
    public const float minFlySpeed = 1f;
    public const float maxFlySpeed = 4f;
    public const int maxTextNum = 60;
    public const int fontSize = 30;
    public const int faceSize = 36;
    public const float alpha = 0.9f;
}

public class Const_InputBtns
{
    public delegate void OnString(string p);

    public List<GameObject> skillBtns = new List<GameObject>();

    GameObject moveJoystick;
    GameObject attackTouchPad;
    bool isShowMoveJoystick;
    bool isShowAttackTouchPad;

    public OnString onClickSkill;
    public Action onClickAttack;

    /// <summary>
    /// Write-only; until assigned, the helpers skip the null object, but the stored flags still
    /// apply on the next UpdateInputUI.
    /// </summary>
    public GameObject MoveJoystick { set { moveJoystick = value; } }
    public GameObject AttackTouchPad { set { attackTouchPad = value; } }

    public bool IsShowMoveJoystick
    {
        get
        {
            return isShowMoveJoystick;
        }
        set
        {
            // The flag is kept even while an override hides the controls, so it takes effect once
            // the override ends and UpdateInputUI runs again.
            isShowMoveJoystick = value;
            UpdateInputUI();
        }
    }

    public bool IsShowAttackTouchPad
    {
        get
        {
            return isShowAttackTouchPad;
        }
        set
        {
            isShowAttackTouchPad = value;
            UpdateInputUI();
        }
    }

    public bool IsAttackTouchPadActive
    {
        get
        {
            // Unity's object truth test also gives false for a destroyed object, so this returns
            // false rather than throwing.
            if (!attackTouchPad)
                return false;
            return attackTouchPad.activeSelf;
        }
    }

    public void UpdateInputUI()
    {
        // Any of these three conditions hides both controls without clearing the flags.
        if (Const.isAiControl || G_GameDataCentre.Trailer_Data.IsControlingTrailer || G_GameDataCentre.Trailer_Data.IsPlaying)
        {
            _SetAttackTouchPadActive(false);
            _SetMoveJoystickActive(false);
            return;
        }

        _SetAttackTouchPadActive(IsShowAttackTouchPad);
        _SetMoveJoystickActive(IsShowMoveJoystick);
    }

    void _SetMoveJoystickActive(bool isActive)
    {
        // SetActive is called only when the state actually differs.
        if (moveJoystick && moveJoystick.activeSelf != isActive)
            moveJoystick.SetActive(isActive);
    }

    void _SetAttackTouchPadActive(bool isActive)
    {
        if (attackTouchPad && attackTouchPad.activeSelf != isActive)
            attackTouchPad.SetActive(isActive);
    }
    public Vector3 MoveJoystickTransformPosition
    {
        get
        {
            // Returns a fixed sentinel vector when no joystick is assigned.
            if (!moveJoystick)
                return new Vector3(-10000, -10000, -10000);
            return moveJoystick.transform.position;
        }
    }

    public bool IsMoveJoystickActive
    {
        get
        {
            if (!moveJoystick)
                return false;
            // activeSelf reports the object's own flag and ignores inactive parents.
            return moveJoystick.gameObject.activeSelf;
        }
    }

    public Vector3 AttackTouchPadTransformPosition
    {
        get
        {
            if (!attackTouchPad)
                return new Vector3(-10000, -10000, -10000);
            return attackTouchPad.transform.position;
        }
    }
}
