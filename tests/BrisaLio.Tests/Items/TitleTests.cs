using Sfs2X.Entities.Data;
using Xunit;

namespace BrisaLio.Tests.Items
{
    // Job 37 TITLE: Z_ChengHaoManager.Equip/Get (Z_ChengHao_UIDes buttons) -> ext chenghao -> HandleChenghao.
    [Collection("UnityEngine")]
    public class TitleTests : ItemsHost
    {
        Z_ChengHaoManager Titles(int slots, params int[] ids)
        {
            ClientConst.getInstants().setChenghao_max_equip_num(slots);
            Z_ChengHaoManager m = Z_Player_Manager.getInstants().GetChengHaoManager();
            foreach (int id in ids)
            {
                Z_ChengHaoInfo info = new Z_ChengHaoInfo();
                info.setChenghao_id(id);
                info.setState(1);
                m.chenghao_infos.Add(info);
            }
            return m;
        }

        SFSObject Ok(string method, int id)
        {
            SFSObject r = Obj(method);
            r.PutInt("result", 1);
            r.PutInt("changhao_id", id);
            return r;
        }

        [Fact]
        public void EquippingATitleIsRequestedAndTheReplyEquipsIt()
        {
            BootMainZone();
            Z_ChengHaoManager titles = Titles(1, 7);

            titles.Equip(7);
            var req = Sent("chenghao", "equipChengHao");
            Assert.NotNull(req);
            Assert.Equal(7, req.Params.GetInt("changhao_id"));

            Reply("chenghao", Ok("equipChengHao", 7));
            Assert.True(titles.IsChengHaoEquip(7));
            Assert.Equal(new[] { 7 }, titles.equip_chenghao_list.ToArray());
        }

        [Fact]
        public void NoTitleIsEquippedBeyondTheSlotCount()
        {
            BootMainZone();
            Z_ChengHaoManager titles = Titles(1, 7, 8);
            Reply("chenghao", Ok("equipChengHao", 7));

            Reply("chenghao", Ok("equipChengHao", 8));
            Assert.False(titles.IsChengHaoEquip(8));
            Assert.False(titles.IsCanEquip());
        }

        [Fact]
        public void AFailedReplyChangesNothingAndRemovalResetsTheTitle()
        {
            BootMainZone();
            Z_ChengHaoManager titles = Titles(2, 7);
            SFSObject failed = Ok("equipChengHao", 7);
            failed.PutInt("result", 0);
            Reply("chenghao", failed);
            Assert.False(titles.IsChengHaoEquip(7));

            titles.Remove(7);
            var req = Sent("chenghao", "removeChengHaoArray");
            Assert.Equal(7, req.Params.GetSFSArray("changhao_remove").GetInt(0));
            SFSObject removed = Ok("removeChengHaoArray", 0);
            SFSArray list = new SFSArray();
            list.AddInt(7);
            removed.PutSFSArray("changhao_remove", list);
            Reply("chenghao", removed);
            Assert.False(titles.IsChengHaoGet(7));
        }
    }
}
