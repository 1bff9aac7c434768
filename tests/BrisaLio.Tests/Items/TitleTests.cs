/*
 * Boots with two titles of one category and one slot, opens the title screen from the character
 * panel, then wears, claims and drops titles through the description's buttons. Each action's
 * request is checked before a hand-made reply is fed back, and the held and worn state is then
 * read from the player's title manager. A wear that would exceed the single slot is refused,
 * whether it is pressed while the slot is full or answered after another title has taken the slot.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace BrisaLio.Tests.Items
{
    // Job 37 TITLE: the character panel's title button -> UI/ChengHao (Z_ChengHao_UIManager); Z_ChengHao_UIDes wears,
    // claims (GetBtn) and drops (RemoveBtn) titles -> ext chenghao -> HandleChenghao.
    [Collection("UnityEngine")]
    public class TitleTests : GrowthHost
    {
        void Titles(Sfs2X.StandIn.SfsBootData b, int held)
        {
            // Two titles of one category; the character holds the first (or both); one slot (the boot's clientConst).
            b.SetTable("chenghao", Table(new object[] { 1, "", 1, "99", "Hero", "0;10", "0;20", 0, "Win a fight", 1, "", "1" },
                new object[] { 2, "", 1, "99", "Sage", "0;5", "0;15", 0, "Read a book", 1, "", "2" }));
            // For each title the last value is 1 when the character holds it: title 1 always,
            // title 2 only when held > 1.
            PlayerInfo(b).PutSFSArray("chenghaoInfo", Arr(Arr(2, Arr(1, 0, 0, 1), Arr(2, 0, 0, held > 1 ? 1 : 0)), Arr(0), Arr(0)));
            Opened(b, 7);
        }

        /// <summary>The title screen, opened from the character panel.</summary>
        Z_ChengHao_UIManager Screen() => CharacterScreen<Z_ChengHao_UIManager>("UI/DownFuncBtns/Chenghao_btn", "ChengHao");

        [Fact]
        public void ATitleIsWornAnotherClaimedAndDroppedAndNoSecondOneFitsTheSingleSlot()
        {
            BootWith = b => Titles(b, 1);
            City();
            Z_ChengHao_UIManager titles = Screen();
            Z_ChengHaoManager held = Z_Player_Manager.getInstants().GetChengHaoManager();
            // The count reads held/all: one of two titles.
            Assert.Equal("1/2 held", titles.chenghao_get_num_label.text);
            Transform hero = titles.mingcheng_table.transform.Find("00_mingcheng01"), sage = titles.mingcheng_table.transform.Find("mingcheng02");
            Assert.Equal("Sage", sage.GetComponent<Z_ChengHao_MingChengBtn>().mingcheng_name_label.text);

            // The description starts on the first title, so this wears title 1.
            Click(titles, "Main/Des/Btn");
            Assert.Equal(1, Sent("chenghao", "equipChengHao").Params.GetInt("changhao_id"));
            Reply("chenghao", Obj("method", "equipChengHao", "result", 1, "changhao_id", 1));
            Assert.True(held.IsChengHaoEquip(1));
            Assert.True(hero.GetComponent<Z_ChengHao_MingChengBtn>().state_sp.enabled);

            // UICamera.Click is used directly and then given three steps, so the description can
            // switch to Sage.
            UICamera.Click(sage.gameObject);
            RunUntil(() => false, 3);
            // A title that is not held has no wear button.
            Assert.False(titles.des.btn_go.activeSelf);   // not held: nothing to wear
            Click(titles, "Main/Des/GetBtn");
            Assert.Equal(2, Sent("chenghao", "getChengHao").Params.GetInt("changhao_id"));
            Reply("chenghao", Obj("method", "getChengHao", "result", 1, "changhao_id", 2, "getTime", 0));
            Assert.True(held.IsChengHaoGet(2));
            Assert.True(titles.des.btn_go.activeSelf);

            // The one slot holds the first title: the second is refused before anything is sent.
            Click(titles, "Main/Des/Btn");
            Assert.Equal("All title slots are taken", Z_Tip_Manager.getInstants().ShowTipLabelText);
            // Only the first wear was sent; the second was stopped on the client.
            Assert.Single(Server.Requests.FindAll(r => r.Command == "chenghao" && r.Params.GetUtfString("method") == "equipChengHao"));

            Click(titles, "Main/Des/RemoveBtn");
            // The request lists the pids to drop; here that is only title 2.
            Assert.Equal(2, Sent("chenghao", "removeChengHaoArray").Params.GetSFSArray("changhao_remove").GetInt(0));
            Reply("chenghao", Obj("method", "removeChengHaoArray", "result", 1, "changhao_id", 0, "changhao_remove", Arr(2)));
            Assert.False(held.IsChengHaoGet(2));
            Assert.False(titles.des.btn_go.activeSelf);
            Assert.True(held.IsChengHaoEquip(1));
        }

        [Fact]
        public void NeitherAFailedReplyNorOneBeyondTheSlotsWearsATitle()
        {
            BootWith = b => Titles(b, 2);
            City();
            Z_ChengHao_UIManager titles = Screen();
            Z_ChengHaoManager held = Z_Player_Manager.getInstants().GetChengHaoManager();
            Click(titles, "Main/Des/Btn");
            Assert.Equal(1, Sent("chenghao", "equipChengHao").Params.GetInt("changhao_id"));
            // A result of 0 leaves the title unworn and its worn sprite off.
            Reply("chenghao", Obj("method", "equipChengHao", "result", 0, "changhao_id", 1));
            Assert.False(held.IsChengHaoEquip(1));
            Assert.False(titles.mingcheng_table.transform.Find("00_mingcheng01").GetComponent<Z_ChengHao_MingChengBtn>().state_sp.enabled);

            // Both worn before the first answer: the second answer finds the one slot taken.
            Click(titles, "Main/Des/Btn");
            Click(titles.mingcheng_table.GetComponentsInChildren<Z_ChengHao_MingChengBtn>().First(n => n.mingcheng_name_label.text == "Sage"));
            Click(titles, "Main/Des/Btn");
            Reply("chenghao", Obj("method", "equipChengHao", "result", 1, "changhao_id", 1));
            // The wear for title 2 is sent only after the answer for title 1, so the test waits up
            // to 50 steps for that request.
            Assert.True(RunUntil(() => Sent("chenghao", "equipChengHao").Params.GetInt("changhao_id") == 2, 50));
            Reply("chenghao", Obj("method", "equipChengHao", "result", 1, "changhao_id", 2));
            Assert.True(held.IsChengHaoEquip(1));
            // The server accepts title 2, but the client keeps it off because title 1 fills the
            // only slot.
            Assert.False(held.IsChengHaoEquip(2));
        }
    }
}
