/*
 * Revive prompt with a countdown drawn as two digit sprites. A caller creates it with CreatePanel
 * and starts it with UpdateUI, which stores three callbacks and starts the timer. Update then
 * counts down and fires the time-up callback once. The free revive option stays disabled until the
 * countdown ends, and each button runs its callback and then hides the panel.
 */
using UnityEngine;
using System;

namespace UI
{
    public class UI_RebornPanel : UI_Base
    {
        public const string path = "Prefabs/UI/Base/RebornPanel";

        //------------------------------------------
        [SerializeField]
        UISprite sprite_timeTen;
        [SerializeField]
        UISprite sprite_timeOne;
        [SerializeField]
        UILabel label_info;
        [SerializeField]
        UILabel label_dim;

        [SerializeField]
        GameObject go_enableFree;
	
        [SerializeField]
        GameObject go_disableFree;

        //回调
        System.Action cb_freeReborn;
        System.Action cb_payReborn;

        /// <summary>
        /// Holds the caller's time-up callback plus the handler UpdateUI appends to switch the free
        /// revive view on.
        /// </summary>
        System.Action cb_timeup;

        //倒计时
        float totalTime = 0;
        /// <summary>
        /// Time.time when UpdateUI was called; elapsed time is measured from here.
        /// </summary>
        float starttime = 0;

        public static UI_RebornPanel CreatePanel()
        {
            var parent = G_PanelRoot.instance.promptRoot;
            UI_RebornPanel _panel = UI_RebornPanel.CreatePanel<UI_RebornPanel>(UI_RebornPanel.path, parent);
            // Placed at z = -400 under the prompt root after the base method has reset its local
            // position.
            _panel.transform.localPosition = new Vector3(0, 0, -400);
            return _panel;
        }

        public override void Show()
        {
            this.gameObject.SetActive(true);
        }

        public override void Hide()
        {
            this.gameObject.SetActive(false);
        }

        public void UpdateUI(string _info, int _timeleft, System.Action freeReborn, System.Action payReborn, System.Action timeup, int dimNum)
        {
            label_info.text = _info;

            totalTime = _timeleft;

            cb_freeReborn = freeReborn;
            cb_payReborn = payReborn;
            cb_timeup = timeup;

            label_dim.text = dimNum.ToString();

            go_disableFree.SetActive(true);
            go_enableFree.SetActive(false);
            // Chained after the caller's callback, so the free revive option becomes available
            // only once the countdown expires.
            cb_timeup += () =>
            {
                go_disableFree.SetActive(false);
                go_enableFree.SetActive(true);
            };
            starttime = Time.time;
            // Re-enables the component because Update disables it when a countdown ends, so a
            // second UpdateUI call restarts it.
            this.enabled = true;
        }

        /// <summary>
        /// 倒计时
        /// </summary>
        void Update()
        {
            float deltaTime = Time.time - starttime;

            // Remaining whole seconds, truncated and padded to two digits, e.g. total 10 with 3.4
            // elapsed gives "06", and the sprites are named by each character.
            string obj_timeleft = ((int)(totalTime - deltaTime)).ToString("D2");

            sprite_timeTen.spriteName = obj_timeleft[0].ToString();
            sprite_timeOne.spriteName = obj_timeleft[1].ToString();

            // The callback fires on the first frame past the total, and disabling the component
            // stops further frames, so it runs once per UpdateUI.
            if (deltaTime > totalTime)
            {
                if (cb_timeup != null)
                {
                    cb_timeup();
                }
                this.enabled = false;
            }
        }

        public void Btn_FreeReborn()
        {
            if (cb_freeReborn != null)
            {
                cb_freeReborn();
            }
            Hide();

        }

        public void Btn_PayReborn()
        {
            if (cb_payReborn != null)
            {
                cb_payReborn();
            }
            Hide(); 
        }

        public void Btn_Close()
        {
            // In world boss levels, closing the panel also sets the flag that makes the fight UI
            // show its exit effect.
            if (G_GameDataCentre.currentStatusLevelType.Equals(Const.LEVEL_STATUS_TYPE_WORLDBOSS))
            {
				//世界boss关卡要求在点头像的时候弹出退出特效
                Z_FightUI_Manager.instance.isShowExitEffGo = true;
            }
            Hide();
        }
    }
}
