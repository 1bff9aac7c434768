using UnityEngine;
using Sfs2X.Entities.Data;

/// <summary>
/// 协议 
/// 查看公会信息								1001  （自己的 公会信息 ， 成员信息，入会申请）
/// 申请加入公会								1002 
/// 创建公会										1006
/// 查看公会列表								1007
/// 操作入会申请									1003 (批准或拒绝TPI,ISA[true])
/// 提升目标成员								1004 (\成员职位)
/// 降低目标成员									1005 (\成员职位)
/// 转让目标成员									1008 (\成员职位)
/// 清空入会列表									1009
/// 编辑宣言										1010(string DESC)
/// 编辑入会权限									1011(Boolean ISA)
/// 扩充活动申请人数								1012
/// 踢出公会成员									1013 (string TPI)
/// 公会里推荐(推荐等级高的，公会没有可推荐)		1014(Int I)
/// PN Int 公会作为PageNo 玩家作为页码
/// 
/// 膜拜成员										1015
/// 上交系统发送给 handle 的参数名中,不要使用保留字,保留字列表:
/// SFSObject
 // "address","active",
 // "band","class",
 // "data",
 // "for","function","finally",
 // "header",
 // "in",
 // "new",
 // "owner",
 // "params",
 // "session",
 // "this","type",
 // "var",
 // "while","with"
/// 
/// 退出公会										1016
/// 
/// 取消申请公会									1017
/// 领取公会宝箱									1018
/// 
/// 捐献											1020
/// </summary>
public class GuildMessageSender
{
	/// <summary>
	/// Method codes must match the server's guild handler; the numbers follow the protocol table
	/// above, and 1019 is unused.
	/// </summary>
	private const int GUILD_PANEL_INFO = 1001;//发送联盟面板信息
	private const int GUILD_APPLY_ENTRY = 1002;
	private const int GUILD_OPERATE_APPLY = 1003;
	private const int GUILD_PROMOTE = 1004;
	private const int GUILD_DEMOTION = 1005;
	private const int GUILD_CREATE = 1006;
	private const int GUILD_LIST = 1007;
	private const int GUILD_TRANSFORM = 1008;
	private const int GUILD_CLEAR_APPLY_LIST = 1009;
	private const int GUILD_EDIT_DESC = 1010;
	private const int GUILD_EDIT_APPLY_SWITCH = 1011;
	private const int GUILD_APPEND_PEOPLE_NUM = 1012;
	private const int GUILD_KICK_MEMBER = 1013;
	private const int GUILD_RECOMMEND = 1014;
	private const int GUILD_WORSHIP = 1015;
	private const int GUILD_QUIT = 1016;
	private const int GUILD_CANCEL_APPLY = 1017;
	private const int GUILD_GIVE_REWARD = 1018;
	
	private const int GUILD_GIVE_CONTRIBUTION = 1020;

	private const int GUILD_TEST_CMD = 1099;//内部测试协议
	
	/// <summary>
	/// 公会名称
	/// </summary>
	private const string GUILD_NAME = "G_N";//公会名称
	/// <summary>
	/// 公会主人id
	/// </summary>
	private const string TARGET_PLAYER_ID = "T_P_I";
	/// <summary>
	/// 用于判别批文 和清空列表
	/// </summary>
	private const string BOOLEAN_OPERATE = "ISA";
	/// <summary>
	/// 用于搜索
	/// </summary>
	private const string KEYWORD = "KV";
	/// <summary>
	/// 页码
	/// </summary>
	private const string PAGENO = "PN";
	/// <summary>
	/// 宣言
	/// </summary>
	private const string DESC = "DESC";
	
	private const string INDEX = "I";
	/// <summary>
	/// Every guild request goes to this server-side handler name.
	/// </summary>
	private const string HANDLER = "guildMessageHandler";
	
	private static GuildMessageSender instance;
	public GuildMessageSender()
	{
		
	}
	
	public static GuildMessageSender Instance()
	{
		if(instance == null)
		{
			instance = new GuildMessageSender();
		}
		return instance;
	}
	 
	/// <summary>
	/// 发送联盟列表信息
	/// </summary>
	public void guildListInfo(string keyword,int pageNo)
	{
	
	    Z_Player_Manager playerdata = Z_Player_Manager.getInstants();	   
		   SFSObject req = new SFSObject();
		   // The method code goes in as an int, while replies carry "method" as a string.
		   req.PutInt("method",GUILD_LIST);
		   req.PutInt(PAGENO,pageNo);
		   req.PutUtfString(KEYWORD,keyword);
			ChatManager.getInstance().sendMessage(HANDLER,req);
		
	}
	/// <summary>
	/// 发送工会面板信息
	/// 相当于 获取用户的最后一次进入的联盟的id
	/// </summary>
    /// pm 是否第一次打开
    public void guildPanelInfo(int pm)
    {

        SFSObject req = new SFSObject();
        req.PutInt("method",GUILD_PANEL_INFO);
        // Sent under the page-number key; the server echoes it back as PN, and 1 makes the reply
        // open the panel.
        req.PutInt(PAGENO,pm);
        ChatManager.getInstance().sendMessage(HANDLER,req);
       
      
    }
	
	/// <summary>
	/// 创建公会
	/// </summary>
	/// <param name="guildName">Guild name.</param>
	public void createGuild(string guildName)
	{
	    Z_Player_Manager playerdata = Z_Player_Manager.getInstants();
		   SFSObject req = new SFSObject();
		   req.PutInt("method",GUILD_CREATE);
           req.PutUtfString(GUILD_NAME,guildName);
			ChatManager.getInstance().sendMessage(HANDLER,req);
	}
	
	/// <summary>
	/// 入会申请
	/// </summary>
	/// <param name="targetGuildId">Target guild identifier.</param>
	public void applyEntryGuild(string targetGuildId)
	{
		Z_Player_Manager playerdata = Z_Player_Manager.getInstants();
	    
		   SFSObject req = new SFSObject();
		   req.PutInt("method",GUILD_APPLY_ENTRY);
           // The guild id is sent under the target-player key; this is the key the server reads
           // for the entry request.
           req.PutUtfString(TARGET_PLAYER_ID,targetGuildId);
			ChatManager.getInstance().sendMessage(HANDLER,req);
		
	}
	
	/// <summary>
	/// 操作入会申请
	/// </summary>
	/// <param name="targetPlayerId">Target player identifier.</param>
	/// <param name="isAllow">If set to <c>true</c> is allow.</param>
	public void operateGuildApply(string targetPlayerId, bool isAllow)
	{	    Z_Player_Manager playerdata = Z_Player_Manager.getInstants();
		
		   SFSObject req = new SFSObject();
		   req.PutInt("method",GUILD_OPERATE_APPLY);
           req.PutUtfString(TARGET_PLAYER_ID,targetPlayerId);
		   req.PutBool(BOOLEAN_OPERATE,isAllow);
			ChatManager.getInstance().sendMessage(HANDLER,req);
		
	}
	
	/// <summary>
	/// 提升会员
	/// </summary>
	/// <param name="targetPlayerId">Target player identifier.</param>
	public void promoteGuildMember(string targetPlayerId)
	{
	    Z_Player_Manager playerdata = Z_Player_Manager.getInstants();
        
		   SFSObject req = new SFSObject();
		   req.PutInt("method",GUILD_PROMOTE);
           req.PutUtfString(TARGET_PLAYER_ID,targetPlayerId);
			ChatManager.getInstance().sendMessage(HANDLER,req);
		
	}
	
	/// <summary>
	/// 降低会员
	/// </summary>
	/// <param name="targetPlayerId">Target player identifier.</param>
	public void demotionGuildMember(string targetPlayerId)
	{
		Z_Player_Manager playerdata = Z_Player_Manager.getInstants();
        
		   SFSObject req = new SFSObject();
		   req.PutInt("method",GUILD_DEMOTION);
           req.PutUtfString(TARGET_PLAYER_ID,targetPlayerId);
			ChatManager.getInstance().sendMessage(HANDLER,req);
		
	}
	
	/// <summary>
	/// 转让会长
	/// </summary>
	/// <param name="targetPlayerId">Target player identifier.</param>
	public void guildTransform(string targetPlayerId)
	{
		Z_Player_Manager playerdata = Z_Player_Manager.getInstants();
        
		   SFSObject req = new SFSObject();
		   req.PutInt("method",GUILD_TRANSFORM);
           req.PutUtfString(TARGET_PLAYER_ID,targetPlayerId);
			ChatManager.getInstance().sendMessage(HANDLER,req);
		
	}
	
	/// <summary>
	/// 清空申请列表
	/// </summary>
	public void clearGuildApplyList()
	{
		
		   SFSObject req = new SFSObject();
		   req.PutInt("method",GUILD_CLEAR_APPLY_LIST);
			ChatManager.getInstance().sendMessage(HANDLER,req);
		
	}
	
	/// <summary>
	/// 编辑公告
	/// </summary>
	public void editDescription(string desc)
	{
		   SFSObject req = new SFSObject();
		   req.PutInt("method",GUILD_EDIT_DESC);
		   req.PutUtfString(DESC,desc);
			ChatManager.getInstance().sendMessage(HANDLER,req);
		
	}
	
	/// <summary>
	/// 编辑入会申请开关
	/// </summary>
	/// <param name="sias">If set to <c>true</c> sias.</param>
	public void editApplySwitch(bool sias)
	{
		   SFSObject req = new SFSObject();
		   req.PutInt("method",GUILD_EDIT_APPLY_SWITCH);
		   req.PutBool(BOOLEAN_OPERATE,sias);
			ChatManager.getInstance().sendMessage(HANDLER,req);
		
	}
	
	/// <summary>
	/// 增加公会人数上限
	/// </summary>
	public void appendPeopleNum()
	{
		   SFSObject req = new SFSObject();
		   req.PutInt("method",GUILD_APPEND_PEOPLE_NUM);
			ChatManager.getInstance().sendMessage(HANDLER,req);
		
	}
	
	/// <summary>
	/// 踢出成员
	/// </summary>
	/// <param name="targetPlayerId">Target player identifier.</param>
	public void kickTargetMember(string targetPlayerId)
	{
		   SFSObject req = new SFSObject();
		   req.PutInt("method",GUILD_KICK_MEMBER);
		   req.PutUtfString(TARGET_PLAYER_ID,targetPlayerId);
			ChatManager.getInstance().sendMessage(HANDLER,req);
		
	}
	
	/// <summary>
	/// 膜拜
	/// </summary>
	/// <param name="targetPlayerId">Target player identifier.</param>
	public void worshipMember(string targetPlayerId)
	{
		   SFSObject req = new SFSObject();
		   req.PutInt("method",GUILD_WORSHIP);
		   req.PutUtfString(TARGET_PLAYER_ID,targetPlayerId);
			ChatManager.getInstance().sendMessage(HANDLER,req);
		
	}
	
	
	/// <summary>
	/// 推荐
	/// </summary>
    public void recommendMember(int index)
    {
		   SFSObject req = new SFSObject();
		   req.PutInt("method",GUILD_RECOMMEND);
		   // Literal "I" is the same key as the INDEX constant.
		   req.PutInt("I",index);
			ChatManager.getInstance().sendMessage(HANDLER,req);
		
    }
	
	
	/// <summary>
	/// 退出公会
	/// </summary>
	public void quitGuild()
	{

		   SFSObject req = new SFSObject();
		   req.PutInt("method",GUILD_QUIT);
			ChatManager.getInstance().sendMessage(HANDLER,req);
		
	}
	
	
	/// <summary>
	/// 取消申请公会
	/// </summary>
	/// <param name="guildid"></param>
	public void cancelApply(string guildid)
	{
		   SFSObject req = new SFSObject();
		   req.PutInt("method",GUILD_CANCEL_APPLY);
		   // The guildid argument is not sent; the request carries only the method code.
		   ChatManager.getInstance().sendMessage(HANDLER,req);
	}
	
	/// <summary>
	/// 公会礼物的领取
	/// </summary>
	/// <param name="boxNdContribution"></param>
	public void gvieReward(int boxNdContribution)
	{
	   SFSObject req = new SFSObject();
	   req.PutInt("method",GUILD_GIVE_REWARD);
	   // The box value is sent under the page-number key, which the server reads for this request.
	   req.PutInt(PAGENO,boxNdContribution);
	   ChatManager.getInstance().sendMessage(HANDLER,req);
		
	}
	
	public void giveContribution(int targetIndex)
	{
	   SFSObject req = new SFSObject();
	   req.PutInt("method",GUILD_GIVE_CONTRIBUTION);
	   // The donation index also travels under the page-number key.
	   req.PutInt(PAGENO,targetIndex);
	   ChatManager.getInstance().sendMessage(HANDLER,req);
	}
	
	
	
	public void testCmd(string cmd)
	{
	   SFSObject req = new SFSObject();
	   req.PutInt("method",GUILD_TEST_CMD);
		req.PutUtfString(TARGET_PLAYER_ID,cmd);
	   ChatManager.getInstance().sendMessage(HANDLER,req);
	}
	
	
	
}
