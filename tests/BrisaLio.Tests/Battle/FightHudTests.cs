using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Battle
{
    /// <summary>FIGHTHUD: the fight HUD's quick-item slot (Z_FightUI_EquipItemButton) holding the hero's inner-force
    /// potions: refused while the force is full, used once the skill has spent some (ext playerUseItem to the battle
    /// server in a fight), whose answer (playerUseBattleItem) gives the force back; the slot counts down its stock.
    /// And the revive prompt (C_RebornQueRen) of a hero who died, whose revive the battle server grants; the auto-battle
    /// button (GuaBtn), whose cost prompt's OK hands the hero to the AI and tells the battle server (ext AiSwitch).</summary>
    [Collection("UnityEngine")]
    public class FightHudTests : BattleHost
    {
        const int PotionID = 930002;

        [Fact]
        public void TheQuickItemSlotRefusesAFullForceAndItsUseGivesTheForceTheServerGrants()
        {
            BootWithStage(boot =>
            {
                // Two potions (effect 8: inner force, 20) in the bag and in the HUD's first quick slot (basicID;propID).
                boot.AddRow("item", Fields("1i3s8i1s3i1s1i1s1i2s", 0, PotionID, 1, "Force Potion", 3, "Atlas_items_1;potion", 12, "8;20", 13, 99));
                boot.Reply("PlayerInfo", "Key=getData.ALL").PutSFSArray("itemData", Arr(1, Arr(2, PotionID, 2, 99, "p1", 1, 0, 0, 0f, Arr(0))));
                boot.Reply("PlayerInfo", "Key=getData.ALL").PutSFSArray("PackageData", Arr(1, 1, "p1", 0, 0f, 0, 0));
                Replace(boot.Reply("PlayerInfo", "Key=getData.ALL"), "BasicData", 63, "[" + PotionID + ";p1,,]");
            });
            // The battle server's answer to the use: the potion spent (usedCailiao: count, then itemObject stacks).
            Server.SetExtensionHandler("playerUseItem", q => q.Session.SendExtensionResponse("playerUseBattleItem",
                Obj("result", true, "basicID", q.Params.GetInt("basicID"), "uid", q.Params.GetUtfString("u_id"),
                    "usedCailiao", Arr(1, Arr(2, PotionID, 1, 99, "p1", 1, 0, 0, 0f, Arr(0))))));
            EnterStage();
            Z_FightUI_EquipItemButton slot = Z_FightUI_Manager.instance.equip_item_manager.button_item_01;
            Z_Player_Manager hero = Z_Player_Manager.getInstants();
            Assert.Equal(2, slot.item_num);

            UICamera.Click(slot.gameObject);
            RunUntil(() => false, 3);
            Assert.Equal("Inner force is full", G_PanelRoot.instance.transform.GetComponentsInChildren<Z_Tip_TipLabel>().Last().label.text);
            Assert.Null(Sent("playerUseItem", frames: 5));

            UICamera.Click(Z_FightUI_Manager.instance.skill_buttons[2].gameObject);   // spends 30
            RunUntil(() => hero.GetCurrentSp() < hero.GetMaxSp(), 20);
            float sp = hero.GetCurrentSp();
            UICamera.Click(slot.gameObject);
            ISFSObject use = Sent("playerUseItem").Params;
            Assert.Same(Session("BattleZone"), Sent("playerUseItem").Session);
            Assert.Equal(PotionID, use.GetInt("basicID"));
            Assert.Equal("p1", use.GetUtfString("propID"));
            RunUntil(() => false, 5);
            Assert.Equal(sp + 20, hero.GetCurrentSp());
            Assert.Equal(1, slot.item_num);
            Assert.True(slot.isCD);
        }

        [Fact]
        public void TheRevivePromptOfADeadHeroSpendsAFreeReviveTheServerGrants()
        {
            DistrictEvents = "702";
            BootWithStage(boot =>
            {
                Replace(boot.Reply("loadDevID"), "clientConst", 29, 1);   // one free revive a day
                boot.AddRow("actorStateInfo", State(8, "Common", "reborn", 0));
                StageTimeRunsOut(boot);
            });
            Server.SetExtensionHandler("StageInfoHandler", q =>
            {
                if (q.Params.GetUtfString("method") == "Reborn")   // reborn_type 0: a free revive spent
                    Reply(q, Obj("method", "Reborn", "u_id", q.Params.GetUtfString("u_id"), "result", 1, "reborn_type", 0, "price", 0,
                        "reborn_pos_x", 0f, "reborn_pos_y", 0f, "reborn_pos_z", 0f, "aliveTime", 0));
            });
            EnterStage();
            RENLETEC_ActorControl hero = Z_Player_Manager.getInstants().actor_control;
            Z_Player_basicInfo player = Z_Player_Manager.getInstants().getPlayeInfo();

            Assert.True(RunUntil(() => G_PanelRoot.instance.promptRoot.Find("Reborn") != null, 300));
            C_RebornQueRen reborn = G_PanelRoot.instance.promptRoot.Find("Reborn").GetComponent<C_RebornQueRen>();
            Assert.True(hero.isDead());
            Assert.Equal("03", Z_FightUI_Manager.instance.time_number.numIcons[3].spriteName);   // the stage's clock at its 3 s
            Assert.Equal("Free revive", reborn.btn_label.text);
            Assert.Equal(1, player.getRealReliveCoin(Z_Player_Manager.getInstants()));

            UICamera.Click(reborn.transform.Find("okBtn").gameObject);
            Assert.Same(Session("BattleZone"), Sent("StageInfoHandler", "Reborn").Session);
            Assert.True(RunUntil(() => !hero.isDead(), 20));
            Assert.Equal(hero.getMaxHp(), hero.getMyHp());
            Assert.Equal(0, player.getRealReliveCoin(Z_Player_Manager.getInstants()));
            Assert.Null(G_PanelRoot.instance.promptRoot.Find("Reborn"));
        }

        [Fact]
        public void TheAutoBattleButtonAsksItsCostAndItsOkHandsTheHeroToTheAi()
        {
            BootWithStage();
            EnterStage();

            UICamera.Click(Z_FightUI_Manager.instance.gua_btn_sp.gameObject);
            RunUntil(() => false, 3);
            Z_BaseTip01 tip = G_PanelRoot.instance.promptRoot.Find("BaseTip01").GetComponent<Z_BaseTip01>();
            Assert.Equal("Auto-battle for 0 gold?", tip.des_label.text);
            Assert.False(Const.isAiControl);

            UICamera.Click(tip.ok_btn_go);
            Assert.True(Sent("StageInfoHandler", "AiSwitch").Params.GetBool("AiOn"));
            Assert.True(Const.isAiControl);
            Assert.Equal("ai_gua01", Z_FightUI_Manager.instance.gua_btn_sp.spriteName);
            Assert.False(tip.gameObject.activeSelf);
        }
    }
}
