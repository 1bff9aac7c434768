using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Modes
{
    /// <summary>67 GIFT: the gift packs of the welfare hub (Z_Hall_MonoManager.HuoYueLingJiangButton -> C_JiangsManager, its
    /// packs tab C_LiBaomonomanager / C_LiBaoPack: ext playerGetAward getAwardDataByType -> handlegetlibao, a pack's claim
    /// getAwardByType -> the rewards in the bag and the reward pop-up Z_BaoHeTip).</summary>
    [Collection("UnityEngine")]
    public class GiftTests : EventsHost
    {
        // C_LiBaoDataManager.getData1..5: claimable, (the timed pack's refresh time, the month card's days left), item count,
        // id / count pairs (, the month card's first-claim flag).
        static SFSObject Packs(bool daily)
        {
            return Obj("method", "getAwardDataByType", "qiandao_type", Arr(daily, 2, 250001, 2, 1, 100),
                "zaixian_type", Arr(false, 300, 1, 250002, 1), "jingjichang_type", Arr(false, 0), "vip_type", Arr(false, 0), "yueka_type", Arr(false, 0, 0, 0));
        }

        [Fact]
        public void TheDailyPackIsClaimedFromItsCardAndPaysItsItemsWhileTheTimedOneWaits()
        {
            BootWith = d =>
            {
                Items(d, 250001, 250002);
                EmptyBag(d, 5);
                SignInMonth(d);
                // The arena pack names the level the arena opens at (func table, EM_Jingji).
                d.AddRow("func", 1, "1;10", (int)EM_Function.EM_Jingji, "", "", 0, "");
            };
            ConnectMainZone();
            Click(Hall, "HuoYueLingJiangBtn");
            Assert.True(RunUntil(() => Server.Requests.Count(r => r.Command == "playerGetAward") == 2));
            ReplyTo("playerGetAward", "playerGetAward", Packs(true));
            C_JiangsManager hub = Hall.ComMainBg_tran.GetComponentInChildren<C_JiangsManager>();
            C_LiBaomonomanager packs = hub.m_libao;
            Assert.True(packs.gameObject.activeSelf);
            C_LiBaoPack daily = packs.m_libaopacks[0], timed = packs.m_libaopacks[1];
            Assert.Equal("wz_lingqu", daily.m_ling_label.spriteName);
            Assert.Equal(new[] { "x2", "x100" }, daily.m_jianglis.Where(j => j.gameObject.activeSelf).Select(j => j.m_number.text));
            Assert.Equal("10 to unlock", packs.m_libaopacks[2].m_jiesuolabel.text);

            // The timed pack is not claimable yet: nothing is asked.
            Click(timed, "m_lingbtn");
            Assert.Null(Sent("playerGetAward", "getAwardByType"));

            Click(daily, "m_lingbtn");
            Assert.Equal(1, Sent("playerGetAward", "getAwardByType").Params.GetInt("type"));
            ReplyTo("playerGetAward", "playerGetAward", Obj("method", "getAwardByType", "isSuccess", true, "type", 1, "addActorGold", 100,
                "addActorDiamond", 0, "sfarry", Arr(1, Prop(250001, "g1", 2)), "ionum", Arr(1, 250001, 2)));
            Assert.Equal(100, Player.getActorgold());
            Assert.True(Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasItem(250001, 2, Z_Player_Manager.getInstants()));
            Assert.Equal("You got Gold x100/[3caefe]Item 250001[-]x2", Tip());
            Z_BaoHeTip shown = G_PanelRoot.instance.promptRoot.Find("BaoHeTip").GetComponent<Z_BaoHeTip>();
            Assert.Equal(new[] { "2", "100" }, shown.item_table.GetComponentsInChildren<Z_BaoHeTip_Item>().Select(i => i.item_num_label.text));

            // Nothing left to claim: the hub asks for the packs again and turns to today's sign-in.
            Assert.True(RunUntil(() => Server.Requests.Count(r => r.Command == "playerGetAward" && r.Params.GetUtfString("method") == "getAwardDataByType") == 3));
            ReplyTo("playerGetAward", "playerGetAward", Packs(false));
            Assert.False(C_LiBaoDataManager.getInstants().m_canling[0]);
            Assert.True(hub.m_qiandaomanager.gameObject.activeSelf);
            Assert.False(packs.gameObject.activeSelf);
            Click(shown, "okBtn");
            Assert.Null(G_PanelRoot.instance.promptRoot.Find("BaoHeTip"));
        }
    }
}
