/*
 * Puts the actor from GetTrailerRes(0) into a walk, attack or stand state and skips the change
 * when that resource or its actor_control is null; the NPC methods do nothing.
 */
using UnityEngine;

public class T_trailerPlayAnim_CG1 : TraillerPlayAnimBase {
	public void Player_1_Walk(){
		if(GetTrailerRes(0)!=null&&GetTrailerRes(0).actor_control!=null){
			GetTrailerRes(0).actor_control.changeState("walk");
		}
	}
	public void Player_1_Attack(){
		if(GetTrailerRes(0)!=null&&GetTrailerRes(0).actor_control!=null){
			GetTrailerRes(0).actor_control.changeState("attack01");
		}
	}
	public void Player_1_Stand(){
		if(GetTrailerRes(0)!=null&&GetTrailerRes(0).actor_control!=null){
			GetTrailerRes(0).actor_control.changeState("stand1");
		}
	}
	public void NPC_1_Stand(){
	}
	public void NPC_1_Die(){
	}
}
