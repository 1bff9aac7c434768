/*
 * Drives the world-boss buff UI: a small current-buff indicator and a shop panel listing the buffs
 * for sale from the battle manager's buff manager. CreateUI instantiates the prefab under the main
 * UI anchor. Awake hooks UpdateUI to the buff manager's onAddBuff event, and OnDestroy unhooks it.
 * UpdateUI does its work only every 15th frame, refreshing the indicator and, while the shop panel
 * is open, its rows. Opening the panel hides the rank list, blocks actor control and slows time to
 * 0.01; closing it restores all three.
 */
using UnityEngine;

namespace WorldBoss
{
    public class UI_Fight_WorldBuff : MonoBehaviour
    {
        [SerializeField]
        UI_Fight_WorldBuffItem buffItemPrefab;

        [SerializeField]
        UIGrid itemGrid;

        [SerializeField]
        GameObject buffListPanelGo;

        [SerializeField]
        GameObject[] hasBuffGos;

        [SerializeField]
        GameObject[] notHasBuffGos;

        [SerializeField]
        UISprite curBuffIcon;

        /// <summary>
        /// 生成buff界面
        /// </summary>
        /// <returns></returns>
        public static UI_Fight_WorldBuff CreateUI()
        {
            GameObject originUI = Instantiate(Resources.Load("Prefabs/UI/WorldBoss/Window_WorldBossBuffPanel")) as GameObject;

            // Assigning transform.parent keeps the world transform, so local position and scale
            // are reset afterwards to put the panel at the anchor's origin at unit scale.
            originUI.transform.parent = GameObject.Find("/MainUI/Camera/Anchor").transform;

            originUI.transform.localPosition = Vector3.zero;

            originUI.transform.localScale = Vector3.one;

            originUI.SetActive(true);

            return originUI.GetComponent<UI_Fight_WorldBuff>();
        }

        void Awake()
        {
            // The subscription happens only if the manager and its buff manager already exist when
            // this object wakes; otherwise onAddBuff never reaches this panel.
            if (WorldBossBattleManager.Instance != null && WorldBossBattleManager.Instance.BuffManager != null)
            {
                WorldBossBattleManager.Instance.BuffManager.onAddBuff += UpdateUI;
            }
        }

        void OnDestroy()
        {
            if (WorldBossBattleManager.Instance != null && WorldBossBattleManager.Instance.BuffManager != null)
            {
                WorldBossBattleManager.Instance.BuffManager.onAddBuff -= UpdateUI;
            }
        }

        UI_Fight_WorldBuffItem[] itemArray;

        /// <summary>
        /// 更新所有buff数据
        /// </summary>
        public void UpdateBuffListPanel()
        {
            // Rows are rebuilt only when their count differs from the for-sale array; with
            // matching lengths the existing rows are reused and only their data is refreshed.
            if (itemArray == null || itemArray.Length != WorldBossBattleManager.Instance.BuffManager.buffdata_array_forsell.Length)
            {
                if (itemArray != null)
                {
                    // Old rows are destroyed before the array is replaced, so no stale widgets
                    // stay in the grid.
                    foreach (UI_Fight_WorldBuffItem item in itemArray)
                    {
                        Destroy(item.gameObject);
                    }
                }
                itemArray = new UI_Fight_WorldBuffItem[WorldBossBattleManager.Instance.BuffManager.buffdata_array_forsell.Length];

                for (int i = 0; i < itemArray.Length; i++)
                {
                    GameObject itemGo = Instantiate(buffItemPrefab.gameObject)as GameObject;

                    itemGo.SetActive(true);

                    itemGo.transform.parent = itemGrid.transform;

                    itemGo.transform.localPosition = Vector3.zero;

                    itemArray[i] = itemGo.GetComponent<UI_Fight_WorldBuffItem>();
                }
            }

            for (int i = 0; i < itemArray.Length; i++)
            {
                itemArray[i].UpdateUI(WorldBossBattleManager.Instance.BuffManager.buffdata_array_forsell[i]);
            }

            // Lays out the grid again after rows are added or refreshed.
            itemGrid.repositionNow = true;
        }


        void OpenBuffListPanel()
        {
            Const.setGameActorControl(false);
            WorldBossBattleManager.Instance.WorldBossUI.HidRankList();
            // A near-zero time scale slows gameplay while the shop is open; CloseBuffListPanel
            // sets it back to 1.
            Time.timeScale = 0.01f;
            buffListPanelGo.SetActive(true);

            UpdateBuffListPanel();
        }

        void CloseBuffListPanel()
        {
            WorldBossBattleManager.Instance.WorldBossUI.ShowRankList();
            Const.setGameActorControl(true);
            Time.timeScale = 1;
            buffListPanelGo.SetActive(false);
        }

        /// <summary>
        /// 隔N帧更新一次这里
        /// </summary>
        internal void UpdateUI()
        {
            // Throttle: at frame 30 the body runs, and at frame 31 it returns at once, so the work
            // happens once every 15 frames.
            if (Time.frameCount % 15 != 0) { return; }
            UpdateCurrentBuffIcon();

            if (buffListPanelGo.activeSelf == true)
            {
                UpdateBuffListPanel();
            }
        }

        public void UpdateCurrentBuffIcon()
        {
            bool hasBuff = false;
            BuffData buffdata = null;

            if (WorldBossBattleManager.Instance == null || WorldBossBattleManager.Instance.BuffManager == null || WorldBossBattleManager.Instance.BuffManager.CurBuffDataList.Count == 0)
            {
                hasBuff = false;
            }
            else
            {
                // Searches the active (not timed-out) buffs for one whose id is in the for-sale
                // list. The break leaves only the inner loop, so the last matching active buff in
                // the list ends up in buffdata.
                for (int i = 0; i < WorldBossBattleManager.Instance.BuffManager.CurBuffDataList.Count; i++)
                {
                    if (WorldBossBattleManager.Instance.BuffManager.CurBuffDataList[i].IsTimeOver == false)
                    {
                        for (int ii = 0; ii < WorldBossBattleManager.Instance.BuffManager.buffdata_array_forsell.Length; ii++)
                        {
                            if (WorldBossBattleManager.Instance.BuffManager.buffdata_array_forsell[ii].BuffID == WorldBossBattleManager.Instance.BuffManager.CurBuffDataList[i].buffid)
                            {
                                hasBuff = true;
                                buffdata = WorldBossBattleManager.Instance.BuffManager.CurBuffDataList[i];
                                break;
                            }
                        }
                    }
                }
            }

            // When a matching active buff exists while the shop is open, the shop closes. This
            // runs first, so the visibility code below already sees the panel hidden.
            if (hasBuff && buffListPanelGo.activeSelf)
            {
                CloseBuffListPanel();
            }

            // While the shop is open, both indicator groups are hidden.
            if (buffListPanelGo.activeSelf)
            {
                for (int i = 0; i < hasBuffGos.Length; i++)
                {
                    if (hasBuffGos[i].activeSelf) hasBuffGos[i].SetActive(false);
                }

                for (int i = 0; i < notHasBuffGos.Length; i++)
                {
                    if (notHasBuffGos[i].activeSelf) notHasBuffGos[i].SetActive(false);
                }
            }
            else
            {

                // Otherwise hasBuffGos follow hasBuff and notHasBuffGos show the opposite;
                // SetActive is called only when the state actually changes.
                for (int i = 0; i < hasBuffGos.Length; i++)
                {
                    if (hasBuffGos[i].activeSelf != hasBuff)
                        hasBuffGos[i].SetActive(hasBuff);
                }

                for (int i = 0; i < notHasBuffGos.Length; i++)
                {
                    if (notHasBuffGos[i].activeSelf == hasBuff)
                        notHasBuffGos[i].SetActive(!hasBuff);
                }

                if (hasBuff && buffdata != null)
                {
                    curBuffIcon.spriteName = buffdata.iconname;
                }
            }


        }

        internal void Clear()
        {

        }
    }
}
