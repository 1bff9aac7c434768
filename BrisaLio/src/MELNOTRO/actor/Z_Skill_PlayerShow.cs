/*
 * Shows the player's own model in a skill preview. Start moves the camera height to suit the
 * screen's aspect ratio. Init creates one model for Const.PLAYER_KIND and sets up its controllers;
 * show resets the hide timer, runs Init and clears effects. PlayAnim clears leftovers and switches
 * the model into the skill's state. Each Update marks whether a skill is playing and pins the
 * model at the origin. It also hides the model while hide_time is above zero or
 * C_PVPQueRen.isShowPVP01 is set.
 */
using UnityEngine;

namespace MELNOTRO.actor
{
    public class Z_Skill_PlayerShow : MonoBehaviour
    {
        public bool isPlaySkill;
        public Transform bullet_manager_tran;
        public Transform camera_tran;
        public Z_Player_Model_PressController press_controller;
        private GameObject player_model;
        private int current_skill_state;
        public float hide_time = 1f;

        // Use this for initialization
        void Start()
        {
            // Height over width times 100, truncated. For example, 1536x2048 gives 75 and a camera
            // y of 352, 1200x1920 gives 62 and y 366, and 1080x1920 gives 56 and y 380.
            int _rate = (int)((float)Screen.height / (float)Screen.width * 100);
            if (_rate > 70 && _rate <= 75)
            {
                camera_tran.localPosition = new Vector3(camera_tran.localPosition.x, 352f, camera_tran.localPosition.z);
            }
            else if (_rate > 58 && _rate <= 70)
            {
                camera_tran.localPosition = new Vector3(camera_tran.localPosition.x, 366f, camera_tran.localPosition.z);
            }
            else
            {
                camera_tran.localPosition = new Vector3(camera_tran.localPosition.x, 380f, camera_tran.localPosition.z);
            }
        }

        public void show()
        {
            // The model stays hidden for 0.3 s after show while the effects are cleared.
            hide_time = 0.3f;
            Init();
            ClearBullet();
        }

        public void ClearBullet()
        {
            // Removes cached skill effects and resets the model's states, colour and camera shake,
            // so nothing carries over into the next skill.
            T_ResCache.getPlayerSkillResInstants().ClearSceneAllRes();
            if (press_controller != null && press_controller.collider_manager != null)
            {
                press_controller.collider_manager.ClearTempStateEff();
                press_controller.collider_manager.ClearAllMySpecialState();
                press_controller.collider_manager.SetMyColor(Color.white, 10f);
                press_controller.collider_manager.UpdateMyColor();
                press_controller.ChangePlayerState(0);
            }

            G_CameraController.instance.EndVirbationCamera();
        }

        public void Init()
        {
            // The model is built only once; later calls reuse it.
            if (player_model != null)
            {
                return;
            }
            switch (Const.PLAYER_KIND)
            {
                case Const.PLAYER_KIND_XSS:
                    player_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as GameObject;
                    break;
                case Const.PLAYER_KIND_CK:
                    player_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as GameObject;
                    break;
                case Const.PLAYER_KIND_MX:
                    player_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as GameObject;
                    break;
                case Const.PLAYER_KIND_WD:
                    player_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as GameObject;
                    break;
            }
            player_model.transform.parent = transform;
            player_model.transform.name = "player";
            // The collider manager and press controller are added only when the prefab lacks them.
            Z_Collider_Manager _cloider = player_model.GetComponent<Z_Collider_Manager>();
            if (null == _cloider)
            {
                _cloider = player_model.AddComponent<Z_Collider_Manager>();
            }
            press_controller = player_model.GetComponent<Z_Player_Model_PressController>();
            if (null == press_controller)
            {
                press_controller = player_model.AddComponent<Z_Player_Model_PressController>();
            }
            press_controller.init(Z_Player_Manager.getInstants(), true);
            // The child named "Name" is hidden on the preview model.
            player_model.transform.FindChild("Name").gameObject.SetActive(false);
            player_model.transform.localPosition = Vector3.zero;
            player_model.transform.localScale = Vector3.one;
        }

        public void PlayAnim(Z_Skill_Main skill_main)
        {
            ClearBullet();
            // Only the last three digits pick the state; for example, 12015 gives state 15.
            current_skill_state = skill_main.data.getActeditor() % 1000;
            press_controller.animator_controller.PlayAni("stand01");
            press_controller.player_manager.ClearClientState(256L);
            press_controller.animator_controller.SetRape(1);
            // Going through state 0 first means the skill state is always entered from 0, even
            // when the same skill is replayed.
            press_controller.ChangePlayerState(0);
            press_controller.ChangePlayerState(current_skill_state);
        }

        // Update is called once per frame
        void Update()
        {
            if (press_controller != null)
            {
                press_controller.isSkillScene = true;
                // While the "stand01" animation plays, no skill counts as playing and the model's
                // colour is reset to white.
                if (press_controller.animator_controller.IsPlayAnimByAniName("stand01"))
                {
                    press_controller.collider_manager.SetMyColor(Color.white, 10f);
                    isPlaySkill = false;
                }
                else
                {
                    isPlaySkill = true;
                }
                // Snaps the model back to its local origin whenever its height drifts from 0.
                if (player_model.transform.localPosition.y != 0f)
                {
                    player_model.transform.localPosition = Vector3.zero;
                }
                UpdatePlayer();

            }
        }

        public void UpdatePlayer()
        {
            hide_time -= Time.deltaTime;
            // hide_time keeps counting down below zero; the model shows again once the timer runs
            // out and the PVP flag is off.
            if (C_PVPQueRen.isShowPVP01 || hide_time > 0f)
            {
                hidePlayer();
            }
            else
            {
                showPlayer();
            }
        }


        public void hidePlayer()
        {
            if (player_model != null)
            {
                // Acts only on a change of state, and the bullet manager's object is hidden along
                // with the model.
                if (player_model.activeSelf)
                {
                    player_model.SetActive(false);
                    if (press_controller != null && press_controller.bullet_manager != null)
                    {
                        press_controller.bullet_manager.gameObject.SetActive(false);
                    }
                }
            }
        }

        public void showPlayer()
        {
            if (player_model != null)
            {
                if (!player_model.activeSelf)
                {
                    player_model.SetActive(true);
                    if (press_controller != null && press_controller.bullet_manager != null)
                    {
                        press_controller.bullet_manager.gameObject.SetActive(true);
                    }
                }
            }
        }
    }
}
