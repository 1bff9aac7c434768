/*
 * ChangeIcon copies the static m_strName, shared by every instance, into m_sprName and picks the
 * background sprite by whether that name contains "shizhuang".
 */
using System;
using System.Linq;

using UnityEngine;

public class SL_RoleShiZhuangBtnEffect : MonoBehaviour
{
    public UISprite m_sprName;
    public UISprite m_bg_sp;
    [HideInInspector]
    public static string m_strName;

    // Use this for initialization
    void Start()
    {
        
    }

    void ChangeIcon()
    {
        m_sprName.spriteName = m_strName;
        if (m_strName.Contains("shizhuang"))
        {
            m_bg_sp.spriteName = "shizhuangdi";
        }
        else
        {
            m_bg_sp.spriteName = "zhuangbeidi";
        }
    }
} 
