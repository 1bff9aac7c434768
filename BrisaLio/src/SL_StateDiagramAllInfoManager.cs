/// <summary>
/// Holds the player's crafting-skill state and sends material synthesis requests to the server. The
/// manager owns one SL_StateDiagramGongFang_Info, which keeps a level, a current skill amount and a
/// list of SL_StateDiagramGongFangProduction_Info recipes. SaveData and GetData pass one ISFSArray
/// down through these objects in a fixed order, so the read side must take exactly the slots the
/// write side appended. HeChengCaiLiao wraps a recipe request in a message queued on
/// ServerSendList, and RecvServerCallBack routes a successful "hechengcailiao" reply to
/// HeChengCaiLiaoCallBack. That handler adds the returned items to the package, deducts gold and
/// sets static flags on the synthesis animation managers, while AddCurSkill can raise the level,
/// which unlocks recipes whose required level has been reached.
/// </summary>
public class SL_StateDiagramAllInfoManager
{
	public SL_StateDiagramAllInfoManager ()
	{
		// The child is created here, so it exists before any SaveData or GetData call, and it gets
		// a back reference to this manager.
		m_cGongFang = new SL_StateDiagramGongFang_Info(this);
	}
    //gongfang
    public static int FEEDCOSTTIME = 30;
    private SL_StateDiagramGongFang_Info m_cGongFang;

    public SL_StateDiagramGongFang_Info getM_cGongFang()
    {
        return m_cGongFang;
    }

    /// <summary>
    /// Only replaces the child; the new child's back reference is not set to this manager here.
    /// </summary>
    public void setM_cGongFang(SL_StateDiagramGongFang_Info m_cGongFang)
    {
        this.m_cGongFang = m_cGongFang;
    }
    /*****************************************/
    //save to data
    /*****************************************/
    public bool SaveData(Sfs2X.Entities.Data.ISFSArray sfsa)
    {
        m_cGongFang.SaveData(sfsa);
        // Returns true whatever the child wrote, since the child's result is not checked.
        return true;
    }
    /*****************************************/
    //get from data
    /*****************************************/
    public int GetData(Sfs2X.Entities.Data.ISFSArray sfsa,int index)
    {       
        index = m_cGongFang.GetData(sfsa, index);
        // The index returned is just past the last slot the child read, so a caller can go on
        // reading later records from the same array.
        return index;
    }
    public itemObject GetPetSkillLevelUpJuanTalnetiaItemObject(System.Collections.Generic.List<itemObject>listGameObject,int rank)
    {
        // Returns the first item whose basicID modulo 250000 equals rank, or null when nothing
        // matches or the list is empty; e.g. basicID 250003 gives 3 and matches rank 3, but 500003
        // also gives 3, so list order decides which one is returned.
        foreach (itemObject o in listGameObject)
        {
            if ((o.basicID%250000) == rank)
            {
                return o;
            }
        }
        return null;
    }
    /*****************************************/
    //about protocol
    /*****************************************/
    public void SendToServerMessage(string strMethod,Sfs2X.Entities.Data.SFSObject objData)
    {
        // The envelope carries the user id, the method name and the payload, and is queued under
        // the "PlayerStateDiagram" key; RecvServerCallBack reads Method from replies to choose a
        // handler.
        Sfs2X.Entities.Data.ISFSObject dataObject = new Sfs2X.Entities.Data.SFSObject();
        string u_id = Z_Player_Manager.getInstants().getU_id();
        dataObject.PutUtfString("u_id", u_id);
        dataObject.PutUtfString("Method", strMethod);
        dataObject.PutSFSObject("Data",objData);
        ServerSendList.getInstants().addANewMessage("PlayerStateDiagram",dataObject);
    }
    public void RecvServerCallBack(Sfs2X.Entities.Data.ISFSObject dt)
    {
        string strMethod = dt.GetUtfString("Method");
        bool bSuccess = dt.GetBool("bSuccess");
        // Only successful synthesis replies are handled, and failed replies or other methods are
        // dropped without any action; Method must be present, because Equals is called on it.
        if (strMethod.Equals ("hechengcailiao") && bSuccess)
        {
            this.HeChengCaiLiaoCallBack(dt);
        }
    }
    public void HeChengCaiLiao(SL_StateDiagramGongFangProduction_Info sdgfi,Z_Item_data itemrongji)
    {        
        Sfs2X.Entities.Data.SFSObject data = new Sfs2X.Entities.Data.SFSObject();
        data.PutInt("id", sdgfi.getM_nID());
        // A missing catalyst item is sent as id 0, so the payload always carries the idrongji key.
        if (itemrongji != null)
        {
            data.PutInt("idrongji", itemrongji.getID());
        }
        else
        {
            data.PutInt("idrongji", 0);
        }
        this.SendToServerMessage("hechengcailiao",data);       
    }
    public void HeChengCaiLiaoCallBack(Sfs2X.Entities.Data.ISFSObject dt)
    {
        //itemObject
        int id = dt.GetInt("id");
        int star = dt.GetInt("star");
        int rongji = dt.GetInt("idrongji");
        // The ItemObject array holds the main product first, then an int count, then that many
        // extra items, all read with one running index.
        Sfs2X.Entities.Data.ISFSArray itemObjectList = dt.GetSFSArray("ItemObject");
        int index = 0;
        itemObject io = new itemObject();
        index = io.GetData(itemObjectList, index);
        //add to packageStack
        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(io, Z_Player_Manager.getInstants(), true);
        // The main product's propID goes into a static field on the star animation manager.
        SL_StateDiagram_GongFangStarAnimationManager.s_strHeChengGoodsPid = io.propID;
        // index now points just past the main item, so this reads the extra-item count; e.g. if
        // io.GetData returned 5, the count is read from slot 5 and the first extra item starts at
        // slot 6.
        int len = itemObjectList.GetInt(index++);
        for(int i=0;i<len;i++)
        {
            itemObject io2 = new itemObject();
            index = io2.GetData(itemObjectList, index);
            Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(io2, Z_Player_Manager.getInstants(), true);
        }
        //cost gold
        SL_JobProduction_Data data = SL_JobProduction_Data_Control.GetInstance().GetProductionByProductID(id);
        Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(-data.getJobpro_price());
        //set accout star
        if (SL_StateDiagram_GongFangHeChengManager.s_bPlayHechengProcess)
        {
            SL_StateDiagram_GongFangHeChengManager.s_bHeChengResultFlag = true;
            SL_StateDiagram_GongFangHeChengManager.s_nHeChengStarLv = star+1;
        }
    }
}
/// <summary>
/// One craftable recipe, holding its production id and whether it is unlocked, stored as an int
/// followed by a bool.
/// </summary>
public class SL_StateDiagramGongFangProduction_Info
{
    private int m_nID;
    private bool m_bUnLock;

    public SL_StateDiagramGongFangProduction_Info()
    {
    }

    /*****************************************/
    //save to data
    /*****************************************/
    public bool SaveData(Sfs2X.Entities.Data.ISFSArray sfsa)
    {
        sfsa.AddInt(m_nID);
        sfsa.AddBool(this.isM_bUnLock());
        return true;
    }
    /*****************************************/
    //get from data
    /*****************************************/
    public int GetData(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
    {
        // Reads the two slots SaveData writes, in the same order, and returns the index after
        // them; e.g. index 4 returns 6.
        m_nID = sfsa.GetInt(index++);
        m_bUnLock = sfsa.GetBool(index++);
        return index;
    }

    /****************************
     * GET & SET
     * *************************/
    public int getM_nID()
    {
        return m_nID;
    }

    public void setM_nID(int m_nID)
    {
        this.m_nID = m_nID;
    }


    public bool isM_bUnLock()
    {
        return m_bUnLock;
    }

    public void setM_bUnLock(bool m_bUnLock)
    {
        this.m_bUnLock = m_bUnLock;
    }
    /***********************
     * function
     * ********************/
    public System.Collections.Generic.Dictionary<int,int> GetCaiLiaoInfo()
    {
        // Builds a material map from the recipe's jobpro_level string, read as alternating basic
        // id and count separated by ';'; e.g. "101;2;205;1" gives {101:2, 205:1}. The string needs
        // an even number of numeric fields, and a repeated basic id makes Dictionary.Add throw.
        SL_JobProduction_Data data = SL_JobProduction_Data_Control.GetInstance().GetProductionByProductID(m_nID);
        string[] strInfo = data.getJobpro_level().Split(';');
        System.Collections.Generic.Dictionary<int,int> dic = new System.Collections.Generic.Dictionary<int, int>();
        for (int i = 0; i < strInfo.Length; i += 2)
        {
            int basicid = int.Parse(strInfo[i]);
            int num = int.Parse(strInfo[i + 1]);
            dic.Add(basicid, num);
        }
        return dic;
    }

    public void UnLockProduction()
    {
        // Unlocking here is one-way; only setM_bUnLock or GetData can set the flag back to false.
        this.m_bUnLock = true;
    }
}
/// <summary>
/// Crafting skill state, made up of a level, the skill gathered toward the next level and the known
/// recipes, with a back reference to the owning manager.
/// </summary>
public class SL_StateDiagramGongFang_Info
{
    private SL_StateDiagramAllInfoManager m_cInstance;
    //技能等级
    private int m_nLevel;
    private int m_nCurSkill;
    //可制造的特殊材料
    private System.Collections.Generic.List<SL_StateDiagramGongFangProduction_Info> m_listProductionInfo;

    public SL_StateDiagramGongFang_Info(SL_StateDiagramAllInfoManager sdaim)
    {
        this.m_cInstance = sdaim;
        m_listProductionInfo = new System.Collections.Generic.List<SL_StateDiagramGongFangProduction_Info>();
    }

    /*****************************************/
    //save to data
    /*****************************************/
    public bool SaveData(Sfs2X.Entities.Data.ISFSArray sfsa)
    {
        //store
        sfsa.AddInt(m_nLevel);
        sfsa.AddInt(m_nCurSkill);
        // The recipe count is written after level and experience, matching the layout GetData
        // reads back.
        sfsa.AddInt(m_listProductionInfo.Count);
        for (int i = 0; i < m_listProductionInfo.Count; i++)
        {
            SL_StateDiagramGongFangProduction_Info sdgfpi = m_listProductionInfo[i];
            sdgfpi.SaveData(sfsa); 
        }
        return true;
    }
    /*****************************************/
    //get from data
    /*****************************************/
    public int GetData(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
    {
        m_nLevel = sfsa.GetInt(index++);
        m_nCurSkill = sfsa.GetInt(index++);
        // The list is cleared first, so loading twice does not duplicate recipes; loaded recipes
        // keep their saved unlock flag and are not checked against the level again.
        m_listProductionInfo.Clear();
        int num = sfsa.GetInt(index++);
        for (int i = 0; i < num; i++)
        {
            SL_StateDiagramGongFangProduction_Info info = new SL_StateDiagramGongFangProduction_Info();
            index = info.GetData(sfsa, index);
            this.AddGongFangProductionInfo(info);
        }
        return index;
    }

    /************************
     * GET & SET
     * *********************/
    public SL_StateDiagramAllInfoManager getM_cInstance()
    {
        return m_cInstance;
    }

    public void setM_cInstance(SL_StateDiagramAllInfoManager m_cInstance)
    {
        this.m_cInstance = m_cInstance;
    }

    public int getM_nLevel()
    {
        return m_nLevel;
    }

    public void setM_nLevel(int m_nLevel)
    {
        this.m_nLevel = m_nLevel;
    }

    public int getM_nCurSkill()
    {
        return m_nCurSkill;
    }

    public void setM_nCurSkill(int m_nCurSkill)
    {
        this.m_nCurSkill = m_nCurSkill;
    }

    public System.Collections.Generic.List<SL_StateDiagramGongFangProduction_Info> getM_listProductionInfo()
    {
        return m_listProductionInfo;
    }


    public void setM_listProductionInfo(System.Collections.Generic.List<SL_StateDiagramGongFangProduction_Info> m_listProductionInfo)
    {
        this.m_listProductionInfo = m_listProductionInfo;
    }

    /*********************
     * function
     * *******************/
    public void AddGongFangProductionInfo(SL_StateDiagramGongFangProduction_Info sdgfpi)
    {
        m_listProductionInfo.Add(sdgfpi);
    }
    /// <summary>
    /// Adds skill points and turns overflow into levels: while the amount reaches the current
    /// level's threshold, one level is added and that threshold is subtracted. E.g. with a
    /// threshold of 100, 80 plus 50 makes 130, one level up leaves 30, and 30 is then checked
    /// against the next level's threshold. jobid must resolve to job data, because jjd is
    /// dereferenced.
    /// </summary>
    public void AddCurSkill(int jobid,int data)
    {
        SL_JobInfo_Data jjd = SL_JobInfo_Data_Control.GetInstance().GetJobInfoByJobID(jobid);
        this.m_nCurSkill += data;
        int maxSkill = jjd.GetMaxSkillByLevel(m_nLevel);
        
        while(this.m_nCurSkill >= maxSkill)
        {
            bool bAdd = this.AddLevel(jobid,1);
            if (bAdd)
            {
                this.m_nCurSkill -= maxSkill;
                maxSkill = jjd.GetMaxSkillByLevel(m_nLevel);
            }
            else
            {
                // At max level AddLevel has already clamped the level back, and the skill amount
                // is held at the full threshold instead of being reduced.
                this.m_nCurSkill = maxSkill;
                break;
            }
        }
    }
    /// <summary>
    /// Adds data levels and returns true, unlocking recipes, while the job's max level is not
    /// passed. Past it, the level is clamped and false is returned without the unlock pass; e.g.
    /// max 10, level 9, data 2 gives 11, clamped to 10, false. An unknown jobid changes nothing and
    /// returns false.
    /// </summary>
    public bool AddLevel(int jobid,int data)
    {
        SL_JobInfo_Data jjd = SL_JobInfo_Data_Control.GetInstance().GetJobInfoByJobID(jobid);
        if(jjd != null)
        {
            m_nLevel += data;
            if (m_nLevel > jjd.getM_strMaxLevel())
            {
                m_nLevel = jjd.getM_strMaxLevel();
                return false;
            }
            this.UnlockProductionByLevel();
            return true;
        }
        return false;
    }
    public void UnlockProductionByLevel()
    {
        // Unlocks each listed recipe whose required level is at or below the current level;
        // recipes already unlocked stay unlocked, and recipes not yet in the list are not added.
        foreach (SL_StateDiagramGongFangProduction_Info sdgfpi in m_listProductionInfo)
        {
            SL_JobProduction_Data data = SL_JobProduction_Data_Control.GetInstance().GetProductionByProductID(sdgfpi.getM_nID());
            if (m_nLevel >= data.getNeedlv())
            {
                sdgfpi.UnLockProduction();
            }
        }

    }
}  
