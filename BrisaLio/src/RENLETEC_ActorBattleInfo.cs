/*
 * Holds an actor's battle numbers: both init methods pass the level and source data straight to
 * the battle value manager, which the actor then reads for hp, sp and speed.
 */
using RENLETEC;

public class RENLETEC_ActorBattleInfo {

	public float netWorkMaxhp;
	public float netWorkMaxMp;
	public RENLETEC_BattleValue_Manager battleValue=new RENLETEC_BattleValue_Manager();//battle info
	public RENLETEC_ActorBattleInfo(){
	}
	
	public void initPlayerBattleValue(int lv,RENLETEC_ActorBasic actorbasic,Z_Player_Manager player_manager=null){
		battleValue.initPlayerBattleValue(lv,actorbasic,player_manager);
	}
	
	public void initEnemyBattleValue(int lv,RENLETEC_ActorBasic actorbasic,Monster_Attribute_Data attribute_data){
		battleValue.initEnemyBattleValue(lv,actorbasic,attribute_data);
	}
	
}
