/*
 * Holds one channel halo row: an int haloID, followed by channelID, channellv and channelname,
 * then five display slots, each a triple of prefabs, around and resource strings. Every value
 * except haloID is stored as the raw UTF string from the server, so no number or list inside them
 * is parsed here. init copies nineteen consecutive ISFSArray slots into the fields and returns the
 * next unread index, which lets Z_ChannelHalo_data_Control read rows back to back. The fields are
 * public and also wrapped by getters and setters, so callers may use either.
 */
using Sfs2X.Entities.Data;
using UnityEngine;

public class Z_ChannelHalo_data
{
    /// <summary>
    /// haloID is the key that getChannelHaloDataByID matches, and it is the only numeric field.
    /// </summary>
    public int haloID;
    /// <summary>
    /// channelID, channellv and channelname are read right after haloID, as slots 2 to 4 of each
    /// row.
    /// </summary>
    public string channelID;
    public string channellv;
    public string channelname;
    /// <summary>
    /// prefabs1, around1 and resource1 form the first of five triples; init fills triples 1 through
    /// 5 in order, each as prefabs, then around, then resource.
    /// </summary>
    public string prefabs1;
    public string around1;
    public string resource1;
    public string prefabs2;
    public string around2;
    public string resource2;
    public string prefabs3;
    public string around3;
    public string resource3;
    public string prefabs4;
    public string around4;
    public string resource4;
    public string prefabs5;
    public string around5;
    public string resource5;

    /// <summary>
    /// A new row holds 0 in haloID and null in every string until init runs.
    /// </summary>
    public Z_ChannelHalo_data() { }

    public int getHaloID() {
        return haloID;
    }

    public void setHaloID(int haloID) {
        this.haloID = haloID;
    }

    public string getChannelID() {
        return channelID;
    }

    public void setChannelID(string channelID) {
        this.channelID = channelID;
    }

    public string getChannellv() {
        return channellv;
    }

    public void setChannellv(string channellv) {
        this.channellv = channellv;
    }

    public string getChannelname() {
        return channelname;
    }

    public void setChannelname(string channelname) {
        this.channelname = channelname;
    }

    /// <summary>
    /// The getters return the stored string itself with no default applied, so a field that init
    /// never reached yields null.
    /// </summary>
    public string getPrefabs1() {
        return prefabs1;
    }

    public void setPrefabs1(string prefabs1) {
        this.prefabs1 = prefabs1;
    }

    public string getAround1() {
        return around1;
    }

    public void setAround1(string around1) {
        this.around1 = around1;
    }

    public string getResource1() {
        return resource1;
    }

    public void setResource1(string resource1) {
        this.resource1 = resource1;
    }

    public string getPrefabs2() {
        return prefabs2;
    }

    public void setPrefabs2(string prefabs2) {
        this.prefabs2 = prefabs2;
    }

    public string getAround2() {
        return around2;
    }

    public void setAround2(string around2) {
        this.around2 = around2;
    }

    public string getResource2() {
        return resource2;
    }

    public void setResource2(string resource2) {
        this.resource2 = resource2;
    }

    public string getPrefabs3()
    {
        return prefabs3;
    }

    public void setPrefabs3(string prefabs3)
    {
        this.prefabs3 = prefabs3;
    }

    public string getAround3() {
        return around3;
    }

    public void setAround3(string around3) {
        this.around3 = around3;
    }

    public string getResource3() {
        return resource3;
    }

    public void setResource3(string resource3) {
        this.resource3 = resource3;
    }

    public string getPrefabs4() {
        return prefabs4;
    }

    public void setPrefabs4(string prefabs4) {
        this.prefabs4 = prefabs4;
    }

    public string getAround4() {
        return around4;
    }

    public void setAround4(string around4) {
        this.around4 = around4;
    }

    public string getResource4() {
        return resource4;
    }

    public void setResource4(string resource4) {
        this.resource4 = resource4;
    }

    public string getPrefabs5() {
        return prefabs5;
    }

    public void setPrefabs5(string prefabs5) {
        this.prefabs5 = prefabs5;
    }

    public string getAround5() {
        return around5;
    }

    public void setAround5(string around5) {
        this.around5 = around5;
    }

    public string getResource5() {
        return resource5;
    }

    public void setResource5(string resource5) {
        this.resource5 = resource5;
    }

    #region 数据

    /// <summary>
    /// 数据
    /// </summary>
    /// <param name="sfsa"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public int init(ISFSArray sfsa, int index)
    {
        //获得haloID
        this.setHaloID(sfsa.GetInt(index++));
        //获得你玩家等级区间
        this.setChannelID(sfsa.GetUtfString(index++));
        //获得道具等级
        this.setChannellv(sfsa.GetUtfString(index++));
        //获得Channel表格里面Name
        this.setChannelname(sfsa.GetUtfString(index++));
        /*------------------第一个光环icon-----------------------------*/
        //获得光环的预制体名字
        this.setPrefabs1(sfsa.GetUtfString(index++));
        //获得光环的预制体名字情况
        this.setAround1(sfsa.GetUtfString(index++));
        //获得光环的预制体名字资源名字
        this.setResource1(sfsa.GetUtfString(index++));
        /*------------------第二个光环icon-----------------------------*/
        //获得光环的预制体名字
        this.setPrefabs2(sfsa.GetUtfString(index++));
        //获得光环的预制体名字情况
        this.setAround2(sfsa.GetUtfString(index++));
        //获得光环的预制体名字资源名字
        this.setResource2(sfsa.GetUtfString(index++));
        /*------------------第三个光环icon-----------------------------*/
        //获得光环的预制体名字
        this.setPrefabs3(sfsa.GetUtfString(index++));
        //获得光环的预制体名字情况
        this.setAround3(sfsa.GetUtfString(index++));
        //获得光环的预制体名字资源名字
        this.setResource3(sfsa.GetUtfString(index++));
        /*------------------第四个光环icon-----------------------------*/
        //获得光环的预制体名字
        this.setPrefabs4(sfsa.GetUtfString(index++));
        //获得光环的预制体名字情况
        this.setAround4(sfsa.GetUtfString(index++));
        //获得光环的预制体名字资源名字
        this.setResource4(sfsa.GetUtfString(index++));
        /*------------------第五个光环icon-----------------------------*/
        //获得光环的预制体名字
        this.setPrefabs5(sfsa.GetUtfString(index++));
        //获得光环的预制体名字情况
        this.setAround5(sfsa.GetUtfString(index++));
        //获得光环的预制体名字资源名字
        this.setResource5(sfsa.GetUtfString(index++));

        // One int and eighteen strings make nineteen slots, so a row starting at slot 1 returns
        // 20. Moving any set call changes which field each slot lands in, and reading any count
        // other than nineteen shifts every later row.
        return index;
    }
    #endregion

}
