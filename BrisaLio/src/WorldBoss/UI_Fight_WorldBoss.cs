/*
 * Holds the fight-only world boss UI: a damage ranking list and a boss health panel.
 * UI_Fight_WorldBoss is built from its prefab and passes ranking data from the server object to
 * the list. It also exposes the boss panel to callers. The boss panel tweens its health slider,
 * and its label is recomputed from the slider value each time it changes. Each rank item draws one
 * player's rank, name, damage share and highlight.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
namespace WorldBoss
{
    /// <summary>
    /// 战斗中专用的UI
    /// </summary>
    public class UI_Fight_WorldBoss : MonoBehaviour
    {
        public const string path = "Prefabs/UI/WorldBoss/UI_Fight_WorldBoss";

        [SerializeField]
        private UI_Fight_WorldBoss_RankList rankList;

        [SerializeField]
        private UI_Fight_WorldBoss_Boss bossInfo;


        /// <summary>
        /// The UI is instantiated without a parent, so callers must place it.
        /// </summary>
        public static UI_Fight_WorldBoss CreateWorldBossUI()
        {
            GameObject go = Instantiate(Resources.Load(path)) as GameObject;
            return go.GetComponent<UI_Fight_WorldBoss>();
        }


        /// <summary>
        /// 刷新排行列表 
        /// </summary>
        public void UpdateRankList(ISFSObject dt)
        {
            // Items are parsed from the same object that supplies the player's own rank under
            // "myrank".
            Data_damangeInWorldBossRankItem[] items = UI_Fight_WorldBoss_RankList.GetRankItemDataFrom(dt);  
            rankList.UpdateUI(items, dt.GetInt("myrank"));

        }

        public void ShowRankList()
        {
            if (!rankList.gameObject.activeSelf)
            {
                rankList.gameObject.SetActive(true);
            }
        }

        public void HidRankList()
        {
            if (rankList.gameObject.activeSelf)
            {
                rankList.gameObject.SetActive(false);
            }
        }


        public UI_Fight_WorldBoss_Boss GetBossInfoManager()
        {
            return bossInfo;
        }

        public void Clear()
        {
        }

    }


    /// <summary>
    /// boss血条与名字显示
    /// </summary>
    public class UI_Fight_WorldBoss_Boss : MonoBehaviour
    {
        [SerializeField]
        private UISlider slider;

        [SerializeField]
        private UILabel label_hp;
        [SerializeField]
        private UILabel label_bossname;
        [SerializeField]
        private UILabel label_bosslv;
        [SerializeField]
        private UISprite sprite_bossIcon;





        void Start()
        {
            transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            slider.onValueChange += SetHPLabel;//在slider的值被修改时，优先执行
        }


        /// <summary>
        /// 更新boss名字与等级
        /// </summary>
        public void UpdateNameLV(string name, int lv,string iconname)
        {
            label_bosslv.text = "Lv." + lv;
            label_bossname.text = name;
            sprite_bossIcon.spriteName = iconname;
        }

        //刷新boss名字与等级
        public void UpdateBossInfoByID(int bossid)
        {
            Monster_Info_Data  data = Monster_Info_Data_control.getInstants().GetDataByID(bossid);
            UpdateNameLV(data.name, Monster_Attribute_Data_control.getInstants().GetDataByID(data.getAttribute_ID()).getLevel(), data.icon_name); 
        }


        /// <summary>
        /// Set by UpdateHP before the tween starts, so the label uses the current maximum.
        /// </summary>
        private float maxValue;
        /// <summary>
        /// 根据百分比更新hp文本
        /// </summary>
        private void SetHPLabel(float hpRat)
        {
            float hp = maxValue * hpRat;
            string showHp = string.Empty;
            if (hp != 0f)
            {
                showHp += hp.ToString("F0");
                showHp += "(" + (hpRat * 100f).ToString("F1") + "%)";
            }

            label_hp.text = showHp;


        }

        /// <summary>
        /// The slider tweens to the new ratio over one second. Because SetHPLabel is attached to
        /// value changes, the health text animates with it.
        /// </summary>
        internal void UpdateHP(float curBossHP, float maxBossHP)
        {
            float hpRate = curBossHP / maxBossHP;
            maxValue = maxBossHP;
            TweenSilderValue.Begin(slider.gameObject, 1f, hpRate);
        }


    }




    /// <summary>
    /// 排行榜里的每个item
    /// </summary>
    public class UI_Fight_WorldBoss_RankItem : MonoBehaviour
    {

        [SerializeField]
        private UILabel label_rank;
        [SerializeField]
        private UILabel label_name;
        [SerializeField]
        private UILabel label_damRata;
        [SerializeField]
        private UILabel label_damvalue;
        [SerializeField]
        private GameObject go_frame;
        [SerializeField]
        private UISlider slider;

        /// <summary>
        /// 更新UI
        /// </summary>
        public void UpdateUI(Data_damangeInWorldBossRankItem data)
        {
            label_rank.text = data.rank.ToString();
            label_name.text = data.name;

            label_damRata.text = Mathf.Min(100f, data.damRate * 100f).ToString("F1") + "%";
            if (label_damvalue != null) label_damvalue.text = data.dam.ToString();
            slider.sliderValue = data.damRate;
            if (go_frame.activeSelf != data.isMyRank) go_frame.SetActive(data.isMyRank);
        }
    }

}
