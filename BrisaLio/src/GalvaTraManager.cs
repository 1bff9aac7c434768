/*
 * Runs one trailer cutscene prefab from start to end around its Animator. Begin waits
 * startWaitTime, then Begin2 marks a trailer as playing, optionally fades a black overlay out, and
 * picks an animator controller for the player's hero kind. Begin2 then hides the fight UI, clears
 * trailer resources, sends Init, and fires the Play trigger at the end of that frame. While the
 * trailer plays, Update can start a fade to black near the end of the current state. OnEnd only
 * sets a flag, which the next Update turns into EndHandler; that restores the player, calls
 * onFinish and releases resources. CreateTrailer loads such prefabs from Resources.
 */
using UnityEngine;
using System.Collections.Generic;
using BrisaLio;
using System.Collections;

[RequireComponent(typeof(TrailerAnimPlay_Manager))]
[RequireComponent(typeof(Animator))]
public class GalvaTraManager : MonoBehaviour
{

    public delegate void OnFinish();
    /// <summary>
    /// Called from EndHandler after the hero's end position and direction are applied.
    /// </summary>
    public OnFinish onFinish;

    public Animator animator;

    public Camera trailerCam;
    public Camera mainCam;
    public bool isSetTrailerCamPosToMainCamPos = false;

    public OnFinish onPause;

    [SerializeField]
    private Trailer_UI trailerUI;

    public const string trailerPath = "TrailerNew/";

    private Camera[] tempCams;

    public bool isCurstomHeroEndPos;

    public Vector3 heroEndLocPos = Vector3.zero;

    public bool isCusTomHeroEndDir;

    /// <summary>
    /// Values are cast to int and written to the player's direction at the end: left gives 1, right
    /// gives 0.
    /// </summary>
    public enum enum_heroDir
    {
        left = 1,
        right  = 0,
    }

    public enum_heroDir heroEndDir;

    private bool isNeedEnd = false;


    /// <summary>
    /// Candidate controllers; Begin2 chooses among them only when there is more than one.
    /// </summary>
    public RuntimeAnimatorController[] animControllers;


    public bool isNeedBlackOnStart = false;

    public bool isNeedBlackOnStartCurve = false;

    public AnimationCurve blackOnStartCurve = new AnimationCurve();

    public float blackOnStartDuration = 0.1f;

    public bool isNeedEndToBlack = false;

    public bool isNeedEndToBlackCurve = false;

    public bool isClearBlackOnEnd = true;

    public AnimationCurve endToBlackCurve = new AnimationCurve();

    /// <summary>
    /// Fraction of the current state's loop after which the end fade starts. With 0.89, a
    /// normalizedTime of 1.92 gives 0.92, which starts the fade.
    /// </summary>
    public float endToBlackEndPoint = 0.89f;

    public float endToBlackDuration = 0.1f;

    private bool isBeginEndToBlack;

    private GameObject temp_ChangeSpeed;

    /// <summary>
    /// Shared by all instances. Each EndHandler appends the object's name without "(Clone)", so
    /// "Intro(Clone)" is stored as "Intro", and repeats are added again.
    /// </summary>
    public static List<string> finishedTrailerName = new List<string>();

    /// <summary>
    /// FixedUpdate copies this into Time.timeScale whenever it differs from lasttimescale.
    /// </summary>
    public float timescale = 1.0f;

    private float lasttimescale = 1.0f;


    public float startWaitTime = 0.3f;
    /// <summary>
    /// The speed tool is added right away, while Begin2 runs after startWaitTime seconds.
    /// </summary>
    public void Begin()
    {
        Invoke("Begin2", startWaitTime);

        if (this.GetComponent<TrailerTools_AdjustGameSpeed>() == null)
        {
            this.gameObject.AddComponent<TrailerTools_AdjustGameSpeed>();
        }
    }

    public void Begin2()
    {
        G_GameDataCentre.Trailer_Data.IsPlaying = true;


        if (isNeedBlackOnStart)
        {
            GameObject temp_black = G_FightManager.getInstance().enterAnimSprite;
            if (temp_black)
            {

                if(!temp_black.activeSelf)
                {
                    temp_black.SetActive(true);
                }
                
                // The tween runs from fully opaque to clear, and the overlay is switched off when
                // it finishes.
                TweenAlpha temp_tweenAlpha=TweenAlpha.Begin(temp_black, blackOnStartDuration, 0);
                temp_tweenAlpha.from = 1;
                if(isNeedBlackOnStartCurve)
                {
                    temp_tweenAlpha.animationCurve = blackOnStartCurve;
                }
                temp_tweenAlpha.onFinished += (a) => 
                    {
                        temp_black.SetActive(false);
                    };
            }
        }


        isBeginEndToBlack = false;

        // Syncing here means FixedUpdate applies the time scale only after it changes during the
        // trailer.
        lasttimescale = timescale;

        animator.enabled = true;

        // The player's hero kind picks a name suffix, and the first non-null controller whose
        // upper-cased name ends with it wins. For example, jFashi gives MX, which matches a
        // controller named trailer_mx. For other kinds the suffix is empty, EndsWith matches any
        // name, and the first non-null controller is taken.
        if(animControllers.Length>1)
        {
            string temp_arrtibutestring = string.Empty;
            switch (RENLETEC_WorldManager.getInstance().playerSelf.ActorKind)
            {
                case  XmlData.heroAttributeKind.jZhan:
                    temp_arrtibutestring = "CK";
                    break;
                case XmlData.heroAttributeKind.jCiShi:
                    temp_arrtibutestring = "XSS";
                    break;
                case XmlData.heroAttributeKind.jFashi:
                    temp_arrtibutestring = "MX";
                    break;

                default:
                    break;
            }

            for (int i = 0; i < animControllers.Length;i++ )
            {
                if (animControllers[i]!=null&&animControllers[i].name.ToUpper().EndsWith(temp_arrtibutestring))
                {
                    animator.runtimeAnimatorController = animControllers[i];
                    break;
                }
            }
        }



        if (G_GameDataCentre.Trailer_Data.IsPlaying)
        {
            Debug.LogWarning("已经有正在播放的trailer");
        }

        if (Z_FightUI_Manager.instance != null)
        {
            
            Z_FightUI_Manager.instance.ShowMyHp(false);
        }
        Z_TimeNumber temp_time = Object.FindObjectOfType<Z_TimeNumber>();
        if(temp_time!=null)
        {
            temp_time.hide();
        }

        RENLETEC_WorldManager.getInstance().clearTrailerRes();

        // The coroutine runs to its first yield now, so the Play trigger fires at the end of this
        // frame. That is after the rest of Begin2, including the Init message.
        StartCoroutine(WaitThenPlay(0.1f));

        animator.speed = 1.0f;

        // Sent to every component on this object; DontRequireReceiver avoids an error when no
        // component has Init.
        gameObject.SendMessage("Init",SendMessageOptions.DontRequireReceiver);


        if(trailerUI!=null)
        {
            trailerUI.RemoveBlack();
        }


        if (isSetTrailerCamPosToMainCamPos)
        {
            SetTrailerCamToMainCam();
        }

        SetTriCam();

    }
    IEnumerator WaitThenPlay(float time)
    {
        yield return new WaitForEndOfFrame();
        animator.SetTrigger("Play");
    }

    public void FixedUpdate()
    {
        if(lasttimescale!=timescale)
        {
            Time.timeScale = timescale;
            lasttimescale = timescale;
        }
        
    }

    private bool isApplicationPaused = false;
    /// <summary>
    /// 防止播放时alt + tab 切出去, 玩家失去控制
    /// </summary>
    /// <param name="pause"></param>
    public void OnApplicationPause(bool pause)
    {
        // Only records that the app was paused; OnDestroy uses this to hand control back to the
        // player.
        if (pause)
        {
            isApplicationPaused = true;
        }
    }




    private void SetTriCam(int useless1 = 0, int useless2 = 0)
    {
        if (trailerCam != null)
        {
            trailerCam.depth = 0;
        }
    



    }

    /// <summary>
    /// trailer恢复播放
    /// </summary>
    public void resumePlay()
    {
        animator.speed = 1.0f;
    }

    /// <summary>
    /// 暂停
    /// </summary>
    public void Pause()
    {
        animator.speed = 0.0f;
    }

    public void Black()
    {
        if (G_LevelManager.instance != null)
        {
            G_LevelManager.instance.TrailerTurnToBlack();
        }
    }

    [ContextMenu("将trailer相机位置归到主相机位置")]
    void SetTrailerCamToMainCam()
    {
        // Falls back to the camera tagged MainCamera when none is assigned.
        if(mainCam == null)
        {
            mainCam = Camera.main;
        }

        if (trailerCam != null)
        {
            trailerCam.transform.position = mainCam.transform.position;
            // CopyFrom overwrites every camera setting, so depth and culling mask are saved first
            // and restored afterwards to keep the trailer camera's layering.
            float savedepth = trailerCam.depth;
            int savedmask = trailerCam.cullingMask;
            trailerCam.CopyFrom(mainCam);

            trailerCam.depth = savedepth;
            trailerCam.cullingMask = savedmask;
        }


    }

    public void OnEnd()
    {
        // Only sets a flag; the ending runs on the next Update.
        isNeedEnd = true;
    }

    public void Update()
    {
        // Runs once per trailer: isBeginEndToBlack is reset in Begin2 and set when the fade
        // starts.
        if (isNeedEndToBlack && !isBeginEndToBlack && animator != null)
        {
            AnimatorStateInfo temp_asinfo = animator.GetCurrentAnimatorStateInfo(0);

            // Modulo 1 keeps only the progress within the current loop of the layer 0 state.
            if (endToBlackEndPoint < temp_asinfo.normalizedTime % 1)
            {
                isBeginEndToBlack = true;
              
                GameObject temp_black = G_FightManager.getInstance().enterAnimSprite;
                if (temp_black != null)
                {
                    if (!temp_black.activeSelf)
                    {
                        temp_black.SetActive(true);
                    }
                    TweenAlpha temp_tweenAlpha = TweenAlpha.Begin(temp_black, endToBlackDuration, 1);

                    if (isNeedEndToBlackCurve)
                    {
                        temp_tweenAlpha.animationCurve = endToBlackCurve;
                    }
                   
                }

            }
        }


        if (isNeedEnd)
        {
            isNeedEnd=false;
            EndHandler();
        }
    }


    public void OnDestroy()
    {
        // IsPlaying is cleared in every case; actor control is given back only if the app was
        // paused during the trailer.
        G_GameDataCentre.Trailer_Data.IsPlaying = false;
        if (isApplicationPaused)
        {
            Const.setGameActorControl(true);
            G_GameDataCentre.Trailer_Data.IsPlaying = false;
            G_GameDataCentre.Trailer_Data.IsControlingTrailer = false;
        }
    }

    public void EndHandler(int useless = 0, int useless1 = 1)
    {

        // Any speed-change object is destroyed and the time scale is set back to 1.
        if (temp_ChangeSpeed)
        {
            Destroy(temp_ChangeSpeed);
            Time.timeScale = 1;
        }

        finishedTrailerName.Add(gameObject.name.Replace("(Clone)", string.Empty));
        // Disabling the Animator stops the trailer before the hero is moved.
        animator.enabled = false;

        if (trailerUI != null)
        {
            trailerUI.ShowBlack();
        }

        if (isCurstomHeroEndPos)
        {
            RENLETEC_WorldManager.getInstance().playerSelf.myTransform.localPosition = heroEndLocPos;
            G_GameDataCentre.mainPlayer.transform.localPosition = heroEndLocPos;
        }

        if(isCusTomHeroEndDir)
        {
            RENLETEC_ActorBasic temp_actorBasic = RENLETEC_WorldManager.getInstance().playerSelf;
            temp_actorBasic.direction = (int)heroEndDir;
        }

        if(onFinish != null)
        {
            onFinish();
        }

        Pause();
        G_GameDataCentre.Trailer_Data.IsPlaying = false;

        if (Z_FightUI_Manager.instance != null)
        {
            Z_FightUI_Manager.instance.ShowMyHp(true);
        }
        Release();
        
    }

    void Release(int useless0 = 0, int useless1 = 0)
    {
        // Clears the same trailer resources that Begin2 cleared before playing.
        RENLETEC_WorldManager.getInstance().clearTrailerRes();
    }

    /// <summary>
    /// Loads a prefab from Resources under TrailerNew/ and instantiates it. If the prefab is
    /// missing, it logs an error and returns null.
    /// </summary>
    public static GameObject CreateTrailer(string trailerPrefabName)
    {
        GameObject trailerGo = null;
        GameObject go = Resources.Load(trailerPath + trailerPrefabName) as GameObject;
        if (go == null)
        {
            Debug.LogError("没有找到对应的trailer prefab:" + trailerPrefabName);
            return null;
        }
        trailerGo = GameObject.Instantiate(go) as GameObject;
        return trailerGo;
    }
}
