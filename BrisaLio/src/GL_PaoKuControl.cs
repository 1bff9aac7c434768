/*
 * Drives a runner-mode actor each frame. stateUpdata first advances the state from manager flags.
 * Only while the game stage is Doing does the rest run: input is read, UI and buffs update, and
 * the actor moves in states 300 or 310. Animation then advances, and skills and colliders update.
 * Collision feedback goes to the manager only while its spirit value is zero and the level is the
 * runner type.
 */
using UnityEngine;

//功能：泡咕角色控制
public class GL_PaoKuControl : RENLETEC_ActorControl
{
	/// <summary>
	/// Sideways velocity persists between frames and is recomputed only when the command changes,
	/// so a held command keeps its earlier Z speed.
	/// </summary>
	private Vector3 dirZ = Vector3.zero;

	public override void reciveCollider(RENLETEC_ColliderBox hitterBox, RENLETEC_ColliderBox attackBox)
	{
		if(GL_PaoKu_Manager.GetInstance().m_fReceiveSpirit!=0)
			return;
		if(Const.LEVEL_STATUS_TYPE_PAOKU == G_GameDataCentre.currentStatusLevelType)
		{
			GL_PaoKu_Manager.GetInstance().ReceiveFeedback(this.enemy_id, attackBox.actor_basic,
			                                               hitterBox.actor_basic.myGameObject);
			return;	
		}
	}

	public override void updataLogic()
	{
		if(myTransform == null) return;
		if(!myGameObject.activeSelf) return;
		// 状态刷新
		stateUpdata();

		if(GL_PaoKu_Manager.GetInstance().m_eGameStage != GL_PaoKu_Manager.EGameStage.EGameStage_Doing)
		{
			// 如果游戏没有开始或者结束，不下面的逻辑
			return;
		}

		if(controlMode == 1)
		{
			// 玩家本人
			controlCommand = RENLETEC_GameController.getInstance().convertToCommand();
		}

		if(actor_control_ui != null){
			actor_control_ui.UpdateLogic();
		}
		// buffManager
		if(buffManager != null)
		{
			buffManager.updataBuff();
		}
		
		if(currentState == 300 || currentState == 310)
		{
			// 奔跑状态，或者落地
			if(GL_PaoKu_Manager.GetInstance().m_bBegin && Const.GameActorControl)
			{
				// 正在受控状态，可以响应移动等操作
				move(controlCommand);
			}
		}
		// 动画刷新
		int lastFrame = animaControll.getCurrentFrame();
		animaControll.updataAnimation();
		
		if(!string.IsNullOrEmpty(lastStateName) && !lastStateName.Equals(currentStateName))
		{
			// 发生了状态切换
			clearPlayerSateInfo();
		}
		
		if(skillController != null)
		{
			// 此处做技能控制器
			skillController.UpdateSkillController(lastFrame);
		}
		
		// Skills and colliders use the frame captured before the animation advanced.
		updataColliderInfo(lastFrame, this);
		
		lastStateName = currentStateName;
		StateContinueTime += Time.deltaTime;
	}
	
	public void move(int dir)
	{
		float runSpeed = getMoveSpeed() * 1.5f;

		float speedX = GL_PaoKu_Farm.GetInstance().GetPaoKuSpeed() * 100;
		Vector3 speedZ = new Vector3(speedX, 0, 0);
		if(speedX == 0)
		{
			// With no forward speed, sideways motion is cleared too, so the actor stops.
			dirZ = Vector3.zero;
		}
		else if(dir != lastControlCommand && speedX != 0)
		{
			// 和上次命令不一样，并且需要移动
			if((dir & 1) != 0)
			{
				// Bit 1 is tested before bit 2, so dir 3 moves toward positive Z.
				dirZ = new Vector3(0, 0, runSpeed);
			}
			else if((dir & 2) != 0)
			{
				dirZ = new Vector3(0, 0, -runSpeed);
			}
			else
			{
				dirZ = Vector3.zero;
			}
		}
		// Example: a farm speed of 0.05 gives X of 5, plus Z of ±runSpeed, scaled by deltaTime
		// below.
		currentMoveSpeed = speedZ + dirZ;
		myTransform.localPosition = TeamManager.getInstants().moveToPosition(myTransform.localPosition, currentMoveSpeed * Time.deltaTime, false);
		
		lastControlCommand = dir;
		
		if(controlMode == 1)
		{
			// 如果是主角色移动
			C_NewbieGuideManager.yidongjinxing();
		}
	}

	public void stateUpdata()
	{
		int lastState = currentState;
		if(currentState == 300)
		{
			if(GL_PaoKu_Manager.GetInstance().m_bBeiJi)
			{
				// The flag is cleared here, so each setting triggers the hit state once.
				GL_PaoKu_Manager.GetInstance().m_bBeiJi = false;
				changeState("PaoKuBeiJi");
				animaControll.setAnimSpeed(0.667f);
			}

			if(GL_PaoKu_Manager.GetInstance().m_eGameStage == GL_PaoKu_Manager.EGameStage.EGameStage_End)
			{
				// 下马，表示游戏结束
				changeState("PaoKuXiaMa");
			}
		}
		else if(currentState == 310)
		{
			if(animaControll.isAnimationPlayOver())
			{
				// 落地动作播放完毕，可以转换为默认状态
				changeState("PaoKuZou");
			}
		}
		else if(currentState == 320)
		{
			// State 320 lasts a single update and returns straight to PaoKuZou.
			this.collider_manager.ShowPaoKuJian();
			changeState("PaoKuZou");
		}
		else if(currentState == 321)
		{
		}
		
	}

	

}
