/*
 * Pauses the trailer's Animator while dialog or scrolling text is on screen, and resumes it when
 * the last one closes. The public play calls only store a pending string. Update hands that string
 * on in the next frame, calling SetDialog first and SetScroll second. A dialog string may hold
 * several ';'-separated entries, each optionally tagged after '|' with an actor id. UpdateDialog
 * shows the entries one at a time and chains the next one through a 0.5 s coroutine after each
 * closes. Once StartSkip is called, every play request is ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;

namespace BrisaLio
{
    public class TrailerAnimPlay_Dialog : MonoBehaviourBase
    {
        private Animator anim;

        /// <summary>
        /// Entries of the current dialog sequence. index points to the next entry to show, so it
        /// equals the array length once the last entry has been taken.
        /// </summary>
        private string[] temp_dialogIDs; 
        private int index;

        private Animator Anim
        {
            get
            {
                if (anim == null)
                {
                    anim = GetComponent<Animator>();
                }
                return anim;
            }
        }

        /// <summary>
        /// Saves the current speed only when it is nonzero, so a second Pause while already stopped
        /// keeps the real speed. For example, at speed 1.5, Pause saves 1.5 and sets 0; another
        /// Pause leaves 1.5 saved.
        /// </summary>
        private void Pause(int useless0 = 0, int useless1 = 0)
        {
            lastAnimSpeed = Anim.speed == 0 ? lastAnimSpeed : Anim.speed;
            Anim.speed = 0;
        }

        private void Resume(int useless0 = 0, int useless1 = 0)
        {
            // If no speed was ever saved, this falls back to normal speed 1 instead of restoring a
            // stopped Animator.
            if (lastAnimSpeed == 0)
            {
                lastAnimSpeed = 1;
            }
            Anim.speed = lastAnimSpeed;
        }

        /// <summary>
        /// Animator speed before the last Pause; 0 means no speed has been saved yet.
        /// </summary>
        private float lastAnimSpeed = 0;

        private TrailerAnimPlay_Hero t_hero = null;
        private TrailerAnimPlay_Monster t_monster = null;

        /// <summary>
        /// Caches the Animator up front; the Anim getter still fetches it again if the cache is
        /// null.
        /// </summary>
        private void Awake()
        {
            anim = GetComponent<Animator>();
        }

        /// <summary>
        /// Pending dialog and scroll requests. Each field holds one request, so a second request in
        /// the same frame replaces the first.
        /// </summary>
        private string dialog_info;
        private string scrollTex_info;
        private float startDialogTime;
        private bool isStartDialog;
        /// <summary>
        /// Pauses the Animator, then queues the dialog; nothing is shown until the next Update.
        /// </summary>
        public void Dialog_Play(string dialogID)
        {

            if (isNeedSkip)
            {
                return;
            }
            Pause();

            Dialog_Play_NoPause(dialogID);
        }

        /// <summary>
        /// Queues a dialog without pausing. The last entry's close still calls Resume, which
        /// restores the saved speed or 1.
        /// </summary>
        public void Dialog_Play_NoPause(string dialogID)
        {
            if (isNeedSkip)
            {
                return;
            }
            dialog_info = dialogID;
        }


        /// <summary>
        /// Dialog is handled before scroll text, so if both are pending, both UI calls start in the
        /// same frame.
        /// </summary>
        void Update()
        {
            SetDialog();
            SetScroll();
        }

     

        /// <summary>
        /// Hands pending scroll text to the level manager with actor control turned off, and
        /// resumes the Animator when the text ends. Clearing the field afterwards makes each
        /// request show only once.
        /// </summary>
        void SetScroll(int useless0= 0,int uselesss1=1)
        {
            if (string.IsNullOrEmpty(scrollTex_info))
            {
                return;
            }
            Const.setGameActorControl(false);
            G_LevelManager.instance.showScrollText(scrollTex_info,()=>{

                Debug.Log("滚动字幕结束");
                Resume();
            });

            scrollTex_info = string.Empty;
        }

        /// <summary>
        /// Copies the pending string and clears it before showing anything, so the same request is
        /// not started again on the next Update.
        /// </summary>
        void SetDialog(int useless0 = 0, int useless1 = 0)
        {
            if (string.IsNullOrEmpty(dialog_info))
            {
                return;
            }
            startDialogTime = Time.time;
            isStartDialog = true;

            string tempDialogInfo = dialog_info;
            dialog_info = string.Empty;


              // Both branches produce the same array shape. A string without ';' becomes a single
              // entry, while "a|h1;b" becomes ["a|h1", "b"].
              if (!tempDialogInfo.Contains(";"))
            {
                temp_dialogIDs = new string[1]{tempDialogInfo};
                index = 0;
                UpdateDialog();
            }
            else 
            {
                temp_dialogIDs = tempDialogInfo.Split(';');
                index = 0;
                UpdateDialog();
            }
        }

        /// <summary>
        /// Shows the entry at index and advances index. Part 0 is the dialog string. Part 1, if
        /// present, is an actor id used to find the speaking actor and its HeadCamera child.
        /// </summary>
        void UpdateDialog(int useless0 = 0, int useless1 = 0)
        {
            string[] temp_splitDialog = temp_dialogIDs[index++].Split('|');

            string temp_dialogString = temp_splitDialog[0];
            RENLETEC_ActorBasic temp_actorBasic = null;
            bool temp_isTargetTypeHero = false;
            GameObject temp_targetActorCam = null;
            if (temp_splitDialog.Length > 1)
            {
                string temp_act_tid = temp_splitDialog[1];
                
                // Ids starting with m are searched among monsters first, then heroes; ids starting
                // with h search heroes first, then monsters. Any other id leaves the actor and
                // camera null, yet still uses the actor overload below.
                if (temp_act_tid.StartsWith("m"))
                {
                    bool temp_isLoop = false;
                    if (t_monster == null)
                    {
                        t_monster = GetComponent<TrailerAnimPlay_Monster>();
                    }
                    for (int k = 0; k < t_monster.enemyDataArray.Length; k++)
                    {
                        if (t_monster.enemyDataArray[k].t_id == temp_act_tid)
                        {
                            temp_actorBasic = t_monster.enemyDataArray[k].actorControl;
                            temp_targetActorCam = t_monster.enemyDataArray[k].monsterGo.transform.FindChild("HeadCamera").gameObject;
                            temp_isTargetTypeHero = false;
                            temp_isLoop = true;
                            break;
                        }
                    }

                    // Fallback when no monster matched: the id is looked up among heroes instead.
                    if (!temp_isLoop)
                    {
                        if (t_hero == null)
                        {
                            t_hero = GetComponent<TrailerAnimPlay_Hero>();
                        }
                        for (int k = 0; k < t_hero.heroDataArray.Length; k++)
                        {
                            if (t_hero.heroDataArray[k].t_id == temp_act_tid)
                            {
                                temp_actorBasic = t_hero.heroDataArray[k].actorControl;
                                temp_targetActorCam = t_hero.heroDataArray[k].monsterGo.transform.FindChild("HeadCamera").gameObject;
                                temp_isTargetTypeHero = true;
                                temp_isLoop = true;
                                break;
                            }
                        }
                    }
                }
                else if (temp_act_tid.StartsWith("h"))
                {
                    bool temp_isLoop = false;
                    if (t_hero == null)
                    {
                        t_hero = GetComponent<TrailerAnimPlay_Hero>();
                    }
                    for (int k = 0; k < t_hero.heroDataArray.Length; k++)
                    {
                        if (t_hero.heroDataArray[k].t_id == temp_act_tid)
                        {
                            temp_actorBasic = t_hero.heroDataArray[k].actorControl;
                            temp_targetActorCam = t_hero.heroDataArray[k].monsterGo.transform.FindChild("HeadCamera").gameObject;
                            temp_isTargetTypeHero = true;
                            temp_isLoop = true;
                            break;
                        }
                    }

                    if (!temp_isLoop)
                    {
                        if (t_monster == null)
                        {
                            t_monster = GetComponent<TrailerAnimPlay_Monster>();
                        }
                        for (int k = 0; k < t_monster.enemyDataArray.Length; k++)
                        {
                            if (t_monster.enemyDataArray[k].t_id == temp_act_tid)
                            {
                                temp_actorBasic = t_monster.enemyDataArray[k].actorControl;
                                temp_targetActorCam = t_monster.enemyDataArray[k].monsterGo.transform.FindChild("HeadCamera").gameObject;
                                temp_isTargetTypeHero = false;
                                temp_isLoop = true;
                                break;
                            }
                        }
                    }
                } 
            }

            // The found actor's camera helper is reset to its default use before the dialog is
            // shown through that camera.
            if (temp_targetActorCam != null)
            {
                TrailerTool_AdjustCamera temp_adjuCam = temp_targetActorCam.GetComponent<TrailerTool_AdjustCamera>();
                if (temp_adjuCam != null)
                {
                    temp_adjuCam.useFor = Data_ForAdjustCameraOffset.Enum_UseFor.Default;
                }
            }

            // index already points past this entry, so equality means it was the last one. With 2
            // entries, showing entry 1 makes index 2, and closing it resumes the Animator.
            // Otherwise the close starts the next entry after 0.5 s.
            if (index == temp_dialogIDs.Length)
            {
                if (temp_splitDialog.Length == 1)
                {
                    G_LevelManager.instance.showDialog(temp_dialogString, () => { 
                        // The callback can run after this component is destroyed; in that case
                        // Unity's overloaded null check skips Resume.
                        if(this != null)
                        {
                         Resume(); 
                        }
                    
                    });
                }
                else
                {
                    G_LevelManager.instance.showDialog(temp_dialogString, temp_actorBasic, temp_targetActorCam, temp_isTargetTypeHero, () => { 
                        
                        if(this != null)
                        {
                            Resume(); 
                        }
                        
                    },true);
                }
            }
            else
            {
                if (temp_splitDialog.Length == 1)
                {
                    G_LevelManager.instance.showDialog(temp_dialogString, () => { 
                        
                        if(this != null)
                        {
                            StartCoroutine(UpdateDialog(0.5f)); 
                        }
                    
                    });
                }
                else
                {
                    G_LevelManager.instance.showDialog(temp_dialogString, temp_actorBasic, temp_targetActorCam, temp_isTargetTypeHero, 
                        () => { 
                            
                            if(this != null)
                            {
                                StartCoroutine(UpdateDialog(0.5f)); 
                            }
                            
                        },true);
                }
            }
        }


        /// <summary>
        /// Waits the given number of seconds, then shows the next entry, spacing out the entries of
        /// one sequence.
        /// </summary>
        IEnumerator UpdateDialog(float time,int useless0=0,int useless1=0)
        {
            yield return new WaitForSeconds(time);
            UpdateDialog();
        }

        /// <summary>
        /// Pauses the Animator and queues scroll text for the next Update; the Animator resumes
        /// when the scroll ends.
        /// </summary>
        public void ScrowText_Play(string textID)
        {
            if (isNeedSkip)
            {
                return;
            }
            Pause();
            scrollTex_info = textID;

        }

        /// <summary>
        /// Hides the talk window if one exists in the scene and resumes the Animator. If none is
        /// found, the Animator is left as it is.
        /// </summary>
        void HideTalk(float time = 0, int useless0 = 0, int useless1 = 0)
        {

            Z_TalkManager tempManager = GameObject.FindObjectOfType<Z_TalkManager>();
            if (tempManager != null)
            {

                tempManager.hide();
                Resume();
            }
        }

        /// <summary>
        /// Once StartSkip sets this, nothing in this class clears it, so every later dialog or
        /// scroll request returns without pausing.
        /// </summary>
        private bool isNeedSkip = false;
        void StartSkip()
        {
            isNeedSkip = true;
        }



    }
}
