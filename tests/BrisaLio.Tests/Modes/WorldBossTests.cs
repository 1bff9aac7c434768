using System;
using System.Linq;
using BrisaLio.Tests.Battle;
using Sfs2X.Entities.Data;
using UnityEngine;
using WorldBoss;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>57 WORLDBOSS: the boss list from the treasure hub (Z_CangBao_UIManager.GoInWorldBoss -> ShowWorldBoss ->
    /// ext worldBoss getBossInfo), a room's detail, its opening (openWorldBoss), its challenge (playerJoinBattle into
    /// the battle zone with the boss's data, the Fight scene), the boss made, a buff bought (WorldBossHandler), the
    /// damage ranking and the settlement (battle worldbossmethod). The fight takes BattleHost's stage and its servers.</summary>
    [Collection("UnityEngine")]
    public class WorldBossTests : BattleHost
    {
        const int OxKing = 9101, Dragon = 9102, Horn = 250001, Scale = 250002, Might = 5001, Guard = 5002;

        // WorldBossInfo.getData: room, boss, condition, time, level, status, opener's uid and name, deaths, buff, reward, hp.
        static SFSArray Rooms(int oxStatus)
        {
            return Arr(2, "r1", OxKing, "", "", 1, oxStatus, "", "", 0, 0, "", "1000", "r2", Dragon, "", "", 99, 1, "", "", 0, 0, "", "1000");
        }

        static SFSObject Ranking(string me)
        {
            return Obj("count", 2, "maxhp", 10000L, "myrank", 2, "item0", Obj("rank", 1, "name", "Ace", "dam", 5000L),
                "item1", Obj("rank", 2, "name", me, "dam", 2500L));
        }

        /// <summary>The city with today's two boss rooms, 100 diamonds, then the hub's world boss list opened from the hall.
        /// The Ox King's room in the state given; its second rank band gives the items given.</summary>
        void BossList(int oxStatus = 1, string band2Items = null)
        {
            int today = (int)DateTime.Now.DayOfWeek;
            BootWithStage(boot =>
            {
                SFSObject player = boot.Reply("PlayerInfo", "Key=getData.ALL");
                // The hub's world boss entry open (other function 19), 100 diamonds.
                Replace(player, "BasicData", 64, string.Join(",", Enumerable.Range(0, 58).Select(i => i == 18 + 19 ? "1" : "0")));
                Replace(player, "BasicData", 3, 100);
                // The stage is the world boss's (level type 4).
                SFSObject levels = Obj("t", boot.Table("level_status"));
                Replace(levels, "t", levels.GetSFSArray("t").Size() - 6, Const.LEVEL_STATUS_TYPE_WORLDBOSS);
                boot.SetTable("level_status", (SFSArray)levels.GetSFSArray("t"));
                // Today's rooms (BossRoom_Data): the Ox King from level 1, opened for 40 diamonds (currency 3), its
                // opening gives buff Guard and two items; the Dragon from level 99. Both fought on BattleHost's stage.
                boot.SetTable("bossroom", Rows(new object[] { today, "r1", StageID + ";" + DistrictID, OxKing.ToString(), "0;0", "1;3;40", "00:00;23:59", 1, Guard + ";1;" + Horn + ";1;" + Scale + ";2", "", "1000" },
                    new object[] { today, "r2", StageID + ";" + DistrictID, Dragon.ToString(), "0;0", "1;3;40", "00:00;23:59", 99, Guard + ";1;" + Horn + ";1;" + Scale + ";2", "", "1000" }));
                boot.SetTable("bossreward", Rows(new object[] { OxKing, "The ox of the hills", "ox", Horn + ";1" }, new object[] { Dragon, "", "dragon", Scale + ";1" }));
                boot.SetTable("bosspaiming", Rows(new object[] { OxKing, "1;1", Horn + ";3", "1;500" }, new object[] { OxKing, "2;10", band2Items ?? Scale + ";1", "1;100" }));
                // The buffs (Z_State_data_info.init): id, no effect, level, stacking (not), attribute, a minute long, goal, name.
                boot.SetTable("state", Rows(Fields("2i2s5i2s1f3i1s", 0, Might, 2, "0", 6, 1, 9, "0;0;1", 10, "1;10", 13, 60000, 14, 7, 15, "Might"),
                    Fields("2i2s5i2s1f3i1s", 0, Guard, 2, "0", 6, 1, 9, "0;0;1", 10, "1;10", 13, 60000, 14, 8, 15, "Guard")));
                boot.SetTable("item", Rows(Fields("1i3s8i1s3i1s1i1s1i2s", 0, Horn, 1, "Horn", 3, "Atlas_items_1;horn", 13, 99),
                    Fields("1i3s8i1s3i1s1i1s1i2s", 0, Scale, 1, "Scale", 3, "Atlas_items_1;scale", 13, 99)));
                boot.SetReply("worldBoss", "method=getBossInfo", Obj("method", "getBossInfo", "result", 1, "data", Rooms(oxStatus)));
                Parts(boot, "Monster_Info", ("monsterInfo_data_first", Rows(Monster(WolfID, "Wolf", "wolf"), Monster(OxKing, "Ox King", "wolf"), Monster(Dragon, "Dragon", "wolf"))), ("monsterInfo_data_Last", Rows()));
                Parts(boot, "Monster_Attribute", ("monsterAttribute_data_first", Rows(Fields("4i9f1i7f8i", 0, WolfID, 1, 1, 7, 1f, 8, 1f, 9, 1f, 16, 100f, 18, 10f), Fields("4i9f1i7f8i", 0, OxKing, 1, 30, 7, 1f, 8, 1f, 9, 1f, 16, 10000f))), ("monsterAttribute_data_Last", Rows()));
            });
            Assert.True(RunUntil(() => ServerSendList.getInstants().currentMessageInfo() == "" && Const.GameActorControl, 1000));

            // The hub's world boss list, from the hall's daily button.
            Z_Hall_MonoManager hall = Z_Hall_MonoManager.Instance;
            Click(hall.transform.parent.Find("HallPanel/UpPanel/Anchor_TopRight/UpBtns/Up/02_MeiRi"));
            Click(hall.transform.parent.Find("CangBao").GetComponent<Z_CangBao_UIManager>().other_worldboss.transform);
        }

        /// <summary>The battle zone's answer to a challenge: the Ox King's room r1 (boss hp 8000 of 10000, spawned at
        /// 100;40), its buffs for sale as given.</summary>
        void ServeBossRoom(string buffs)
        {
            Server.SetExtensionHandler("OnUserJoinRoom", q => Reply(q, Obj("reslut", 1, "levelID", q.Params.GetInt("levelID"),
                "districtID", q.Params.GetInt("districtID"), "difficult", q.Params.GetInt("difficult"), "doubleItem", false,
                "worldbosssfsobject", Obj("roomname", "r1", "bossid", OxKing, "bosshp", 8000L, "bossmaxhp", 10000L, "buffid", 0, "bufflv", 0,
                    "bossattribute", new SFSObject(), "spawnpos", "100;40", "buffBuffForSellObject", buffs))));
        }

        [Fact]
        public void AReopenedListShowsTheRoomsAsTheServerNowHasThem()
        {
            BossList();
            // The list closed; meanwhile the Ox King's room is opened; the list opened again from the hub.
            Click(UI_Lobby_DayActive_WordBoss_BriefInfoList.Instance.transform.Find("closeBtn"));
            Server.SetExtensionHandler("worldBoss", q => Reply(q, Obj("method", "getBossInfo", "result", 1, "data", Rooms(2))));
            Click(Z_Hall_MonoManager.Instance.transform.parent.Find("CangBao").GetComponent<Z_CangBao_UIManager>().other_worldboss.transform);
            Click(UI_Lobby_DayActive_WordBoss_BriefInfoList.Instance.transform.Find("grid").GetChild(0).Find("enterBtn"));
            Assert.True(UI_Lobby_DayActive_WordBoss_DetailInfo.Instance.transform.Find("gos_opening0").gameObject.activeSelf);
        }

        [Fact]
        public void ABossRoomIsOpenedFoughtWithABoughtBuffAndSettledByRank()
        {
            BossList();
            string me = Z_Player_Manager.getInstants().getU_id();
            // The list: both rooms, a page of two.
            var list = UI_Lobby_DayActive_WordBoss_BriefInfoList.Instance;
            Transform grid = list.transform.Find("grid");
            Assert.Equal(new[] { "Ox King", "Dragon" }, Enumerable.Range(0, 2).Select(i => grid.GetChild(i).Find("name").GetComponent<UILabel>().text));
            Assert.Equal("99", grid.GetChild(1).Find("lv").GetComponent<UILabel>().text);

            // The Dragon's room: the hero's level is too low to open it.
            Click(grid.GetChild(1).Find("enterBtn"));
            var detail = UI_Lobby_DayActive_WordBoss_DetailInfo.Instance;
            Click(detail.transform.Find("openBtn"));
            UI_General_TipPanel tip = UnityEngine.Object.FindObjectOfType<UI_General_TipPanel>();
            Assert.Contains("[ff0000]99[-]", tip.labels_tipInfo[0].text);
            Click(tip.transform.Find("okBtn"));
            Assert.DoesNotContain(Server.Requests, r => r.Command == "worldBoss" && r.Params.ContainsKey("roomId"));

            // The Ox King's room: its text, its rank rewards (two bands), opened for its price.
            Click(detail.transform.Find("backBtn"));
            Click(grid.GetChild(0).Find("enterBtn"));
            Assert.Equal("The ox of the hills", detail.transform.Find("introduce").GetComponent<UILabel>().text);
            Assert.Equal(2, detail.transform.Find("rank/grid").childCount);
            Click(detail.transform.Find("openBtn"));
            Click(UnityEngine.Object.FindObjectOfType<UI_General_TipPanel>().transform.Find("okBtn"));
            var open = Sent("worldBoss", "openWorldBoss");
            Assert.Equal("r1", open.Params.GetUtfString("roomId"));
            Server.SetExtensionHandler("worldBoss", q => Reply(q, Obj("method", "getBossInfo", "result", 1, "data", Rooms(2))));
            Answer(open, Obj("method", "openWorldBoss", "result", 1, "roomId", "r1", "actorDiamond", 60));
            Assert.Equal(60, Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond());
            Assert.True(RunUntil(() => detail.transform.Find("gos_opening0").gameObject.activeSelf, 100));

            // The challenge: the battle zone's room holds the boss (its hp, buffs for sale: Might for 20, Guard for 80).
            ServeBossRoom(Might + ";1;2;20;" + Guard + ";1;2;80");
            Click(detail.transform.Find("Button_Challenge/CanChallenge/Button"));
            Assert.Equal("r1", Sent("OnUserJoinRoom").Params.GetUtfString("roomName"));
            Assert.True(RunUntil(() => Application.loadedLevelName == "Fight" && G_GameDataCentre.isCompleteEnterScene && Z_Player_Manager.getInstants().actor_control != null, 2000));
            Push("BattleZone", "worldbossmethod", Obj("method", "createboss", "cancreate", true));
            Assert.Equal(new Vector3(100, 0, 40), WorldBossBattleManager.Instance.CurBossData.bossGo.transform.localPosition);   // at the server's spawn point
            UI_Fight_WorldBoss hud = WorldBossBattleManager.Instance.WorldBossUI;
            Assert.Equal("Ox King", hud.transform.Find("boss/name").GetComponent<UILabel>().text);
            Assert.Equal("Lv.30", hud.transform.Find("boss/lv").GetComponent<UILabel>().text);

            // The buffs for sale: Guard costs more than the hero has; Might is bought.
            UI_Fight_WorldBuff buffs = UnityEngine.Object.FindObjectOfType<UI_Fight_WorldBuff>();
            Click(buffs.transform.Find("buyBtn"));
            Transform rows = buffs.transform.Find("list/grid");
            Assert.Equal(new[] { "Might", "Guard" }, Enumerable.Range(0, 2).Select(i => rows.GetChild(i).Find("name").GetComponent<UILabel>().text));
            Click(rows.GetChild(1).Find("buyBtn"));
            tip = UnityEngine.Object.FindObjectOfType<UI_General_TipPanel>();
            Assert.Contains("80", tip.labels_tipInfo[0].text);
            Click(tip.transform.Find("okBtn"));
            Click(rows.GetChild(0).Find("buyBtn"));
            Click(UnityEngine.Object.FindObjectOfType<UI_General_TipPanel>().transform.Find("okBtn"));
            var buy = Sent("WorldBossHandler", "buyWorldBossBuffer");
            Assert.Equal(Might, buy.Params.GetInt("bufferId"));
            Answer(buy, Obj("method", "buyWorldBossBuffer", "result", 1, "diamond_num", 40, "add_diamond", 0));
            Push("BattleZone", "worldbossmethod", Obj("method", "addbuff", "buff", Obj("buffid", Might, "bufflv", 1, "buffremaintime", 60f)));
            Assert.True(RunUntil(() => buffs.transform.Find("hasBuff").gameObject.activeSelf, 100));
            Assert.Equal(40, Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond());
            Assert.Equal("state_" + Might, buffs.transform.Find("hasBuff/icon").GetComponent<UISprite>().spriteName);
            Assert.False(buffs.transform.Find("list").gameObject.activeSelf);

            // The damage ranking: Ace first, the hero second (its row marked).
            SFSObject ranking = Ranking(me);
            ranking.PutUtfString("method", "ranklist");
            Push("BattleZone", "worldbossmethod", ranking);
            Transform ranks = hud.transform.Find("rank/grid");
            Assert.Equal(new[] { "50.0%", "25.0%" }, Enumerable.Range(0, 2).Select(i => ranks.GetChild(i).Find("rate").GetComponent<UILabel>().text));
            Assert.True(ranks.GetChild(1).Find("frame").gameObject.activeSelf);
            Assert.False(ranks.GetChild(2).gameObject.activeSelf);

            // The end: the boss killed by Ace, the hero second of two, its rank's reward (3 horns, 500 gold).
            Push("BattleZone", "worldbossmethod", Obj("method", "handleReciveWorldBossEndInfo", "myrank", 2, "isBossDie", true, "dam", 2500L,
                "challengeTime", 125, "totalplayer", 2, "lastAtkName", "Ace", "addedItem", Arr(0),
                "worldBossReward", Arr(1, me, "r1", 2, 2500L, Horn + ";3", "1;500", ""), "ranklist", Ranking(me)));
            UI_Window_SettleAccount_WorldBoss end = UnityEngine.Object.FindObjectOfType<UI_Window_SettleAccount_WorldBoss>();
            Assert.Equal("挑战成功", end.label_title.text);
            Assert.Equal("第2名", end.label_rank.text);
            Assert.Equal("500", end.label_gold.text);
            Assert.Contains("2:5", end.label_challengeTime.text);
            Assert.Equal(2, end.transform.Find("rank/grid").Cast<Transform>().Count(t => t.gameObject.activeSelf));
            Assert.Equal(1, end.transform.Find("rankReward/grid").childCount);
            Assert.False(hud.gameObject.activeSelf);
        }

        [Fact]
        public void ABandGivingOnlyGoldIsShownInTheRoomAndPaidAtTheSettlement()
        {
            // The Ox King's room already open; ranks 2 to 10 get 100 gold and no item.
            BossList(oxStatus: 2, band2Items: "");
            string me = Z_Player_Manager.getInstants().getU_id();
            Click(UI_Lobby_DayActive_WordBoss_BriefInfoList.Instance.transform.Find("grid").GetChild(0).Find("enterBtn"));
            Transform detail = UI_Lobby_DayActive_WordBoss_DetailInfo.Instance.transform;
            Assert.Equal(2, detail.Find("rank/grid").childCount);
            Assert.Equal("100", detail.Find("rank/grid").GetChild(1).GetComponentInChildren<UI_Control_Currency>().transform.Find("num").GetComponent<UILabel>().text);
            Assert.True(detail.Find("gos_opening0").gameObject.activeSelf);

            ServeBossRoom("");
            Click(detail.Find("Button_Challenge/CanChallenge/Button"));
            Assert.True(RunUntil(() => Application.loadedLevelName == "Fight" && G_GameDataCentre.isCompleteEnterScene && Z_Player_Manager.getInstants().actor_control != null, 2000));
            Push("BattleZone", "worldbossmethod", Obj("method", "handleReciveWorldBossEndInfo", "myrank", 2, "isBossDie", true, "dam", 2500L,
                "challengeTime", 125, "totalplayer", 2, "lastAtkName", "Ace", "addedItem", Arr(0),
                "worldBossReward", Arr(1, me, "r1", 2, 2500L, "", "1;100", ""), "ranklist", Ranking(me)));
            UI_Window_SettleAccount_WorldBoss end = UnityEngine.Object.FindObjectOfType<UI_Window_SettleAccount_WorldBoss>();
            Assert.Equal("100", end.label_gold.text);
            Assert.Equal(0, end.transform.Find("rankReward/grid").childCount);
        }

        [Fact]
        public void AnOpeningTheServerRefusesForWantOfDiamondsChargesNothing()
        {
            BossList();
            Transform grid = UI_Lobby_DayActive_WordBoss_BriefInfoList.Instance.transform.Find("grid");
            Click(grid.GetChild(0).Find("enterBtn"));
            Transform detail = UI_Lobby_DayActive_WordBoss_DetailInfo.Instance.transform;
            Click(detail.Find("openBtn"));
            Click(UnityEngine.Object.FindObjectOfType<UI_General_TipPanel>().transform.Find("okBtn"));
            Answer(Sent("worldBoss", "openWorldBoss"), Obj("method", "openWorldBoss", "result", 4, "actorDiamond", 0));
            Assert.Equal(100, Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond());
            Assert.False(detail.Find("gos_opening0").gameObject.activeSelf);
        }

        void Answer(Sfs2X.StandIn.ReceivedRequest q, SFSObject reply)
        {
            Reply(q, reply);
            RunUntil(() => false, 3);
        }

        void Click(Transform t)
        {
            Assert.True(t != null);
            UICamera.Click(t.gameObject);
            RunUntil(() => false, 3);
        }
    }
}
