/*
 * Animates two reel objects that scroll downward and wrap around as one loop, then stops them at
 * the position chosen by the player's type. StartZhuan arms the state machine, and Update starts
 * one coroutine per phase: StartLaoHuJi speeds up, DoingLaoHuJi holds full speed, and EndLaoHuJi
 * slows to a stop. The coroutines and Update pass control through the shared m_eLaoHuJi state and
 * the m_bDoing flag. At the end the reels snap to their exact target through SetType, and
 * dialog.RandomTask is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GL_HuSongUI_LaoHuJi : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        switch (this.m_eLaoHuJi)
        {
            case GL_HuSongUI_LaoHuJi.ELaoHuJi.ELaoHuJi_Start:
                // The state is cleared before the coroutine starts, so the next frame does not
                // start a second one.
                this.m_eLaoHuJi = GL_HuSongUI_LaoHuJi.ELaoHuJi.ELaoHuJi_None;
                base.StartCoroutine("StartLaoHuJi");
                // This must be 0 to 3, the indexes of dingwei, or EndLaoHuJi and SetType throw.
                this.m_iMaCheType = Z_Player_Manager.getInstants().getPlayeInfo().getHusongType();
                return;
            case GL_HuSongUI_LaoHuJi.ELaoHuJi.ELaoHuJi_Doing:
                // DoingLaoHuJi clears m_bDoing on its first step, so this starts one coroutine
                // even though the state stays Doing until it finishes.
                if (this.m_bDoing)
                {
                    base.StartCoroutine("DoingLaoHuJi");
                    return;
                }
                return;
            case GL_HuSongUI_LaoHuJi.ELaoHuJi.ELaoHuJi_End:
                if (this.m_bDoing)
                {
                    this.UpdateZhuanLun(this.m_speed);
                }
                // Full-speed scrolling goes on until reel 0 wraps. Deceleration therefore always
                // begins from the same phase, with reel 0 near -400 + 2 × 524.26 ≈ 648.5.
                if (this.Xia_Bianjie > this.zhuanlunObj[0].transform.localPosition.y)
                {
                    this.m_bDoing = false;
                    this.Homing();
                    base.StartCoroutine("EndLaoHuJi");
                    return;
                }
                return;
            default:
                return;
        }
    }

    private IEnumerator StartLaoHuJi()
    {
        Debug.Log("老虎机开始阶段~~~");
        float fStart = 0f;
        float startTime = 0f;
        for (; ; )
        {
            // Speed rises linearly from 0 to m_speed (2000) over start_time (1 s).
            float speed = Mathf.Lerp(fStart, this.m_speed, startTime / GL_HuSongUI_LaoHuJi.start_time);
            this.UpdateZhuanLun(speed);
            startTime += Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
            if (GL_HuSongUI_LaoHuJi.start_time <= startTime)
            {
                break;
            }
        }
        this.m_eLaoHuJi = GL_HuSongUI_LaoHuJi.ELaoHuJi.ELaoHuJi_Doing;
        yield break;
    }

    private IEnumerator DoingLaoHuJi()
    {
        Debug.Log("老虎机正常阶段~~~");
        this.m_bDoing = false;
        float startTime = 0f;
        for (; ; )
        {
            this.UpdateZhuanLun(this.m_speed);
            startTime += Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
            if (GL_HuSongUI_LaoHuJi.doing_time <= startTime)
            {
                break;
            }
        }
        this.m_bDoing = true;
        this.m_eLaoHuJi = GL_HuSongUI_LaoHuJi.ELaoHuJi.ELaoHuJi_End;
        yield break;
    }

    private IEnumerator EndLaoHuJi()
    {
        this.m_eLaoHuJi = GL_HuSongUI_LaoHuJi.ELaoHuJi.ELaoHuJi_None;
        Debug.Log("老虎机结束阶段~~~");
        float fStart = this.zhuanlunObj[0].transform.localPosition.y;
        float fEnd = this.dingwei[this.m_iMaCheType];
        // A linear slowdown from v to 0 over T covers v·T/2, so this T makes the reels travel
        // |fEnd − fStart| plus 4·Chang_Du, which is two full wrap cycles. Example for type 0:
        // |344.7 − 648.5| + 2097.0 ≈ 2400.8, and 2400.8 / 2000 × 2 ≈ 2.4 s.
        float endTime = (Mathf.Abs(fEnd - fStart) + this.Chang_Du * 4f) / this.m_speed * 2f;
        float startTime = 0f;
        for (; ; )
        {
            float speed = Mathf.Lerp(this.m_speed, 0f, startTime / endTime);
            this.UpdateZhuanLun(speed);
            startTime += Time.deltaTime;
            yield return new WaitForSeconds(Time.deltaTime);
            if (endTime <= startTime)
            {
                break;
            }
        }
        // Per-frame stepping only lands near the target, so this places the reels exactly.
        this.SetType(this.m_iMaCheType);
        this.dialog.RandomTask();
        yield break;
    }

    /// <summary>
    /// Entry point. It is picked up by the next Update.
    /// </summary>
    public void StartZhuan()
    {
        this.m_eLaoHuJi = GL_HuSongUI_LaoHuJi.ELaoHuJi.ELaoHuJi_Start;
        this.m_bDoing = true;
    }

    public void SetType(int iType)
    {
        // Reel 1 sits one Chang_Du below reel 0, and Homing wraps it if it falls under the
        // boundary. Example for type 3: −314.04 − 524.26 = −838.30, which wraps to 210.22.
        this.zhuanlunObj[0].transform.localPosition = new Vector3(0f, this.dingwei[iType], 0f);
        this.zhuanlunObj[1].transform.localPosition = new Vector3(0f, this.dingwei[iType] - this.Chang_Du, 0f);
        this.Homing();
    }

    private void UpdateZhuanLun(float speed)
    {
        // Wrapping is done before the move, so after this call a reel can stay below Xia_Bianjie
        // until the next call. The End check in Update relies on this.
        this.Homing();
        foreach (GameObject gameObject in this.zhuanlunObj)
        {
            gameObject.transform.localPosition = new Vector3(0f, gameObject.transform.localPosition.y - speed * Time.deltaTime, 0f);
        }
    }

    private void Homing()
    {
        foreach (GameObject gameObject in this.zhuanlunObj)
        {
            if (this.Xia_Bianjie > gameObject.transform.localPosition.y)
            {
                // Two reels of length Chang_Du each make one loop of 2·Chang_Du, so a reel that
                // leaves the bottom comes back on top.
                gameObject.transform.localPosition = new Vector3(0f, gameObject.transform.localPosition.y + this.Chang_Du * 2f, 0f);
            }
        }
    }

    private const float start_time = 1f;

    private const float doing_time = 1.5f;

    private const float end_time = 0.5f;

    private GL_HuSongUI_LaoHuJi.ELaoHuJi m_eLaoHuJi;

    public GL_HuSongUI_Dialog dialog;

    public List<GameObject> zhuanlunObj;

    public bool m_bReset;

    private float m_fRandomTime;

    private int m_iMaCheType;

    private float m_speed = 2000f;

    private float Xia_Bianjie = -400f;

    private float Chang_Du = 524.2578f;

    private float[] dingwei = new float[]
    {
        344.7f,
        472.5464f,
        604.4716f,
        -314.0367f
    };

    private bool m_bDoing = true;

    public enum ELaoHuJi
    {
        ELaoHuJi_None,

        ELaoHuJi_Start,

        ELaoHuJi_Doing,

        ELaoHuJi_End
    }
}
