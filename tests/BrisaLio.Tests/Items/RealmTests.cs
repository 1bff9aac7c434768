using Sfs2X.Entities.Data;
using Sfs2X.StandIn;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Items
{
    // Job 33 REALM: hall button 00 -> UI/JingjiePanel (Z_Jingjie_MonoManager); altars, slots and the essence pools'
    // conversion (C_ConverManager) -> ext playerJingJieInfo -> HandlePlayerJingjieInfo.
    [Collection("UnityEngine")]
    public class RealmTests : GrowthHost
    {
        /// <summary>Essence tables (six kinds: 2 of a kind make one of the next, 5 fill a pool; altar n costs 100n gold,
        /// yields kind 1 or 2) and the character's realm: pool 1 holds 4, pool 2 holds 9, slot 0 a kind-1 stone.</summary>
        void Realm(SfsBootData b, int gold)
        {
            object[][] exp = new object[6][], gen = new object[6][];
            for (int h = 1; h <= 6; h++)
            {
                exp[h - 1] = new object[] { h, 0, 2, 5, h == 1 ? 10 : 0, h == 2 ? 20 : 0, 0, h > 2 ? 50 : 0, 0, 0 };
                gen[h - 1] = new object[] { h, 1f, "50;10", "50;20", "0;30", "0;40", "0;50", "0;60", "0;70", 0f, 100 * h, 150 * h };
            }
            b.SetTable("jingyuanexp", Table(exp));
            b.SetTable("jingyuanshengcheng", Table(gen));
            PlayerInfo(b).PutSFSArray("JingjieData", Arr(6, 1, 0, 4, 2, 0, 9, 3, 0, 0, 4, 0, 0, 5, 0, 0, 6, 0, 0, 1,
                1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1));
            Basic(b, 1, gold);
        }

        Z_Jingjie_MonoManager Open()
        {
            HallButton(0);
            return Hall.ComMainBg_tran.Find("JingjiePanel").GetComponent<Z_Jingjie_MonoManager>();
        }

        [Fact]
        public void AnAltarFillsASlotTheSlotFeedsItsPoolAndAFullPoolConvertsUpward()
        {
            BootWith = b => Realm(b, 150);
            City();
            Z_Jingjie_MonoManager realm = Open();
            Z_Jingjie_Manager data = Z_Player_Manager.getInstants().getJingjieManager();
            Assert.Equal("150", realm.m_gold.text);
            Assert.Equal("4/5", realm.m_converobj.m_jingyuans[0].m_precentlabel.text);

            Click(realm, "right/InButtons/HunButton1");
            Assert.Equal(0, Sent("playerJingJieInfo", "innerButtonClick").Params.GetInt("randCount"));
            Reply("playerJingJieInfo", Obj("method", "innerButtonClick", "result", 1, "actorGold", 50, "actorDiamond", 0,
                "netButton", 2, "kengIndex", 1, "hunId", 2));
            RunUntil(() => false, 60);
            Assert.Equal(50, Info.getActorgold());
            Assert.Equal("[ff0000]50", realm.m_gold.text);   // the next altar (200) is beyond the gold left
            Assert.Equal(2, data.kengArr[1]);
            Assert.EndsWith("+20", realm.OutHunButtons[1].m_shuxing.text);

            Click(realm, "OutHunButtons0");
            Assert.Equal(100, Sent("playerJingJieInfo", "outterButtonClick").Params.GetInt("buttonID"));
            Reply("playerJingJieInfo", Obj("method", "outterButtonClick", "result", 1, "buttonID", 100));
            RunUntil(() => false, 60);
            Assert.Equal(-1, data.kengArr[0]);
            Assert.False(realm.OutHunButtons[0].m_yuan.gameObject.activeSelf);
            Assert.Equal("5/5", realm.m_converobj.m_jingyuans[0].m_precentlabel.text);

            // Pool 1 is full but holds nothing beyond it: nothing to convert.
            Click(realm, "m_converobj/zhuanhuan1");
            Assert.Equal("[ffffff]White stone[-] has nothing beyond its pool", Z_Tip_Manager.getInstants().ShowTipLabelText);

            // Pool 2 holds 4 beyond its 5: two kind-3 essences at most; the picker offers them.
            Click(realm, "m_converobj/zhuanhuan2");
            Transform picker = G_PanelRoot.instance.uiRoot.Find("SelectNumberPanel");
            Assert.Equal("2", picker.GetComponent<C_SelectNumberMonoManager>().m_numberinput.text);
            Click(picker, "okBtn");
            ISFSObject asked = Sent("playerJingJieInfo", "composeJingYuan").Params;
            Assert.Equal(1, asked.GetInt("buttonID"));
            Assert.Equal(4, asked.GetInt("num"));
            Reply("playerJingJieInfo", Obj("method", "composeJingYuan", "composeResult", true));
            Assert.Equal("5/5", realm.m_converobj.m_jingyuans[1].m_precentlabel.text);
            Assert.Equal("2/5", realm.m_converobj.m_jingyuans[2].m_precentlabel.text);
        }

        [Fact]
        public void AFailedExtractionKeepsGoldAndSlots()
        {
            BootWith = b => Realm(b, 150);
            City();
            Z_Jingjie_MonoManager realm = Open();
            Click(realm, "right/InButtons/HunButton1");
            Assert.NotNull(Sent("playerJingJieInfo", "innerButtonClick"));
            Reply("playerJingJieInfo", Obj("method", "innerButtonClick", "result", 0));
            Assert.Equal(150, Info.getActorgold());
            Assert.Equal(new[] { 1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1 }, Z_Player_Manager.getInstants().getJingjieManager().kengArr);
        }

        /// <summary>Job 71 GUIDE: the realm guide (C_MiddleGuide.JingJieGuide step 39) marks the realm button and turns
        /// control off; the marker's click still opens the realm (the button lets its step, SHOW_STEPTYPE.HALL_JINGJIE, through).</summary>
        [Fact]
        public void TheRealmGuideMarksTheRealmButtonWhoseMarkerOpensTheRealmWhileControlIsOff()
        {
            BootWith = b =>
            {
                Realm(b, 150);
                b.AddRow("actorlv", 1, 100, "", "", 0, "", "1:2:3");
                b.AddRow("actorlv", 2, 200, "", "", 0, "", "1:2:3");
                b.AddRow("guide", 39, "", 0, 7, 0, "Your realm", "9;2", "8;39", "0;0");
            };
            City();
            // A finished hang-up pays 120 exp: level 2 raises guide 39.
            Reply("HangUp", Obj("method", "endHangUp", "result", 1, "gold", 0, "exp", 120, "needStart", false, "levelID", 1000001, "difficulty", 1));
            Transform button = Hall.BaseTableGo.transform.Find("Hall_Func_Btn00");
            Assert.True(RunUntil(() => button.Find("showfunction") != null, 100), "no marker on the realm button");
            Assert.False(Const.GameActorControl);

            Click(button, "showfunction/m_clickbtn");
            Assert.Equal("150", Hall.ComMainBg_tran.Find("JingjiePanel").GetComponent<Z_Jingjie_MonoManager>().m_gold.text);
        }
    }
}
