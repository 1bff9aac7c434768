using System.Collections.Generic;

public class SL_DataStatistics {

	public const string TALKINGGAME_DATA_APPID = "YOUR_TALKINGGAME_APP_ID";
	public const string DATAEYE_DATA_APPID = "YOUR_DATAEYE_APP_ID";
	public static void Init()
	{
		
	}
	
	public static void Destroy()
	{
	}
	
	public static void logOutPlayer()
	{
	}
	
	public static void SendPlayerData(string accoundid,string accountname,int level,int age,string gameserver,int totalCharge)
	{
	}
	
	public static void SendPlayerLevelUp(int lv)
	{
	}
	
	public static void SendChargeRequestData(string orderid,string iapid,double money,string moneytype,double virtualamount,string paytype)
	{

	}
	
	//after sucess
	public static void SendChargeSuccess(string orderid,string productid,float price)
	{

	}
	
	//send when any infomation you want to uploaded.
	public static void SendGameData(string eventid,Dictionary<string,string> gamedata)
	{
		
	}
	
	//when loged in
	public static void SendGameDataWhenLoginIN(string eventid,Dictionary<string,string> gamedata)
	{
		
	}
	
	//on player use things
	public static void SendOnUse(string item,int count)
	{

	}
	
	//get new thing that can use
	public static void GetItem(string item,int count)
	{

	}
	
	public static void onLevelBegin(string levelName)
	{

	}
	
	//send if level end.
	public static void onLevelEnd(string levelName, bool pass)
	{
		
	}
	
	//for event 
	public static void OnMissionBegin(string missionid)
	{
		
	}
	
	//a mission done 
	public static void OnMissionCompleted(string missionid)
	{
		
	}
	
	//a mission fail,last reason
	public static void OnMissionFailed(string missionid, string cause)
	{
		
	}

	public static void enterPage(string Systemname,string modeName = ""){
		// isNew is true once the player has charged any amount.
		bool isNew = Z_Player_Manager.getInstants().getPlayeInfo().getTotalChargeRMB()>0;
		Dictionary<string, string> properties = new Dictionary<string, string>();
		// Dictionary.Add throws ArgumentNullException when Systemname is null.
		properties.Add( Systemname, modeName);
	}

	//玩家等级分段
	public static string getPlayerLevelZone(){
		int level = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv();
		// Bands of five starting at 1. Level 7 gives (7-1)/5 = 1, which is "6~10", and level 1
		// gives "1~5". Integer division truncates toward zero, so level 0 also lands in "1~5".
		level = (level-1)/5;
		return (level*5+1)+"~"+((level+1)*5);
	}
	
	//玩家金币分段
	public static string getPlayerGlodZone(){
		int zone = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold();
		// Splits the player's gold into bands of 10000. For example, 23456 gives
		// "20000~29999".
		zone = zone/10000;
		return (zone*10000)+"~"+((zone+1)*10000-1);
	}
	
	//玩家钻石分段
	public static string getPlayerDiamondZone(){
		int zone = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond();
		// Bands of 100, so 250 gives "200~299". Because division truncates toward zero, every
		// value from -99 to 99 falls in "0~99".
		zone = zone/100;
		return (zone*100)+"~"+((zone+1)*100-1);
	}

}
