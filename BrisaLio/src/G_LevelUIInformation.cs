/*
 * Holds one portal's UI data: the level IDs it leads to and its resource path, each kept as one
 * raw string, plus three further display strings. init reads the six fields from consecutive
 * ISFSArray slots and returns the next index, so G_LevelUIInformationControl can read records back
 * to back. The raw level-ID string is exposed both as text, used for substring checks, and as a
 * list parsed by Z_Tools.createStringListFromString.
 */
using System.Collections;
using Sfs2X.Entities.Data;
using UnityEngine;

public class G_LevelUIInformation
{
    private int portalID;
    private string levelID;
    private string resourcePath;

    //判定结果界面或关卡完成情况界面
    private string evaluateTrophy;

    public string getZhangname()
    {
        return zhangname;
    }

    public void setZhangname(string zhangname)
    {
        this.zhangname = zhangname;
    }
    private string zhangname;

    public string getZhuangshi()
    {
        return zhuangshi;
    }

    public void setZhuangshi(string zhuangshi)
    {
        this.zhuangshi = zhuangshi;
    }
    private string zhuangshi;

    /// <summary>
    /// 获取评比奖杯资源
    /// </summary>
    public string getEvaluateTrophy()
    {
        return evaluateTrophy;
    }

    /// <summary>
    /// 设置评比奖杯资源
    /// </summary>
    public void setEvaluateTrophy(string evaluateTrophy)
    {
        this.evaluateTrophy = evaluateTrophy;
    }

    public G_LevelUIInformation()
    {

    }

    public int getPortalID()
    {
        return this.portalID;
    }

    public void setPortalID(int portalID)
    {
        this.portalID = portalID;
    }

    public string getLevelIDStr()
    {
        return this.levelID;
    }
    public ArrayList getLevelID()
    {
        // Reparsed on every call, so each call returns a new list.
        return Z_Tools.createStringListFromString(this.levelID);
    }

    public void setLevelID(string levelID)
    {
        this.levelID = levelID;
    }

    public ArrayList getResourcePath()
    {
        return Z_Tools.createStringListFromString(this.resourcePath);
    }
    public string getResourcePathStr()
    {
        return this.resourcePath;
    }

    public void setResourcePath(string resourcePath)
    {
        this.resourcePath = resourcePath;
    }

    public int init(ISFSArray sfsa, int index)
    {
        // Slot order is portal ID, level IDs, resource path, evaluate trophy, then the two
        // remaining strings; six slots are consumed.
        this.setPortalID(sfsa.GetInt(index++));
        this.setLevelID(sfsa.GetUtfString(index++));
        this.setResourcePath(sfsa.GetUtfString(index++));
        this.setEvaluateTrophy(sfsa.GetUtfString(index++));
        this.setZhangname(sfsa.GetUtfString(index++));
        this.setZhuangshi(sfsa.GetUtfString(index++));
        return index;
    }
}
