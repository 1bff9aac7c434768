/*
 * Shows timed escort hints and turns on the fight progress bar. HideTips always hides every dialog
 * and background; a 1-based index then shows that dialog with the first background, and Update
 * hides them again after two seconds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 护送-提示
/// </summary>
public class GL_HuSongUI_Tips :MonoBehaviour  {

    /// <summary>
    /// 对话
    /// </summary>
    public List<GameObject> dialogObject;

    /// <summary>
    /// 背景
    /// </summary>
    public List<GameObject> beijingObject;

    /// <summary>
    /// 时间
    /// </summary>
    private float m_fTime;

    /// <summary>
    /// 开始
    /// </summary>
	void Start () 
    {
        Z_FightUI_Manager.instance.jindutiao.gameObject.SetActive(true);
        Z_FightUI_Manager.instance.jindutiao.SetJindutiaoOwn(1);

        this.m_fTime = 0;

        this.HideTips();
	}

    /// <summary>
    /// 刷新
    /// </summary>
	void Update () 
    {
        // A value of 0 means no hint is active.
        if (0 == this.m_fTime)
        {
            return;
        }

        if (0 >= this.m_fTime)
        {
            this.m_fTime = 0;
            this.HideTips();
            return;
        }

        this.m_fTime -= Time.deltaTime;
	}

    /// <summary>
    /// 隐藏Tips
    /// </summary>
    public void HideTips(int index = -1)
    {
        foreach (GameObject obj in dialogObject)
        {
            obj.SetActive(false);
        }

        foreach (GameObject obj in this.beijingObject)
        {
            obj.SetActive(false);
        }

        // The index is 1-based, so HideTips(2) shows dialogObject[1]; the default -1 becomes -2
        // and only hides.
        index--;
        if (-2 == index || this.dialogObject.Count < index)
        {
            return;
        }


        this.m_fTime = 2;

        dialogObject[index].SetActive(true);

        index = 0;
        //显示背景
        this.beijingObject[index].SetActive(true);
    }
}
