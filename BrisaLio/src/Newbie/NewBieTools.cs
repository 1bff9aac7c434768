/*
 * Building blocks for scripted tutorial steps. NewBieCheck_Base subclasses answer a yes-or-no
 * condition, and NewBieDo_Base subclasses act on Do and tidy up on OnFinish; each receives a
 * target object. The actions pause or resume AI, kill every enemy, walk in a monster, place or
 * hide a touch hint, open a dialogue popup, switch an object on, or play a "good job" animation.
 * Several defer their work with Invoke, a coroutine or Update, so the effect lands after Do
 * returns.
 */
using UnityEngine;
using BrisaLio;
using System;
using System.Collections.Generic;
using System.Collections;

namespace Newbie
{
	/// <summary>
	/// Check.
	/// </summary>
	public abstract class NewBieCheck_Base : MonoBehaviour
	{
		public abstract bool Check();
	}

	public class NewBieCheck_StayInArea : NewBieCheck_Base
	{
		public Color color = Color.white;
		public Bounds bound;
		public override bool Check()
		{
			
			if ( G_GameDataCentre.mainPlayer != null )
			{
				// The bounds are re-centred on this object at every check, so only their inspector
				// size matters; with no main player the check returns false.
				bound.center = transform.position;
				if ( bound.Contains( G_GameDataCentre.mainPlayer.transform.position ) )
				{
					return true;
				}
			}
			return false;
		}
		
		public void OnDrawGizmos()
		{
			Gizmos.color = color;
			Gizmos.DrawWireCube(transform.position , bound.extents);
		}
	}


	/// <summary>
	/// Do something.
	/// </summary>
	public abstract class NewBieDo_Base : MonoBehaviour
	{
		public abstract void Do(GameObject _go);
		public abstract void OnFinish(GameObject _go);
	}

	public class NewBieDo_ClickTarget : NewBieDo_Base
	{
		public override void Do(GameObject _go)
		{

		}
		public override void OnFinish(GameObject _go)
		{

		}
	}

	public class NewBieDo_ResumeAI : NewBieDo_Base
	{
		public override void Do(GameObject _go)
		{
			RENLETEC_WorldManager.getInstance().setPauseAiOnOff(false);
		}
		public override void OnFinish(GameObject _go)
		{
						
		}
	}
	
	public class NewBieDo_PauseAI : NewBieDo_Base
	{
		public override void Do(GameObject _go)
		{
			// AI is paused 0.1 s after Do rather than at once.
			Invoke("Setit" , 0.1f);
		}
		private void Setit()
		{
			RENLETEC_WorldManager.getInstance().setPauseAiOnOff(true);
		}
		public override void OnFinish(GameObject _go)
		{
			
		}
	}
	
	/// <summary>
	/// 杀everything.
	/// </summary>
	public class NewBieDo_KillAll : NewBieDo_Base
	{
		public override void Do(GameObject _go)
		{
			
			// For ActorKind 4, 2 or 1 every enemy is killed 0.8 s later; any other kind does
			// nothing.
			if (RENLETEC_WorldManager.getInstance().playerSelf.ActorKind == 4) {
				Invoke( "KillAll" , 0.8f );
			}
			else if (RENLETEC_WorldManager.getInstance().playerSelf.ActorKind == 2) {
				Invoke( "KillAll" , 0.8f );
			}
			else if (RENLETEC_WorldManager.getInstance().playerSelf.ActorKind == 1) {
				Invoke( "KillAll" , 0.8f );
			}
		}
		
		private void KillAll()
		{
			G_LevelManager.instance.seckillAllEnemy(false,0);
		}
		
		public override void OnFinish(GameObject _go)
		{
			
		}
	}
	
	/// <summary>
	/// create yingmo.
	/// </summary>
	public class NewBieDo_CreateYingmo : NewBieDo_Base
	{
		public  GameObject prefab;
		private float startTime;
		private RENLETEC_ActorControl actor;
		private GameObject go;
		
		[NonSerialized]
		[HideInInspector]
		public GameObject sceneGo;
		
		public override void Do(GameObject _go)
		{
			if (prefab == null) {
				return;	
			}
			
			// Returns early without a prefab but spawns monster 1100003 through TrailerTools,
			// which fills go and actor by reference.
			TrailerTools.CreateEnemyForTrailerByMonsterID( 1100003 , G_LevelManager.instance.transform, RENLETEC_WorldManager.getInstance().createPid(), ref go, ref actor ,false);
			
			actor.changeState("walk01");
			go.transform.parent = G_LevelManager.instance.transform;
			go.transform.localScale = Vector3.one;
			
			// Moves x from 2000 to 2500 over 3 s; the curve reaches 0.75 at half time, so x is
			// about 2375 at 1.5 s.
			TweenPosition tween = TweenPosition.Begin(go , 3 , new Vector3(2500 , 0, 500));
			tween.from = new Vector3( 2000 , 0 , 500 );
			tween.ignoreTimeScale = false;
			tween.animationCurve = new AnimationCurve(
				new Keyframe( 0f , 0f )  , 
				new Keyframe( 0.5f , 0.75f ) ,
				new Keyframe( 1f , 1f )
				) ;
			startTime = Time.time;
			sceneGo = G_LevelManager.instance.gameObject;
		}
		
		private void Update()
		{
			// Keeps the level object active and removes the monster as soon as a trailer starts
			// playing.
			if (sceneGo != null && sceneGo.gameObject.activeSelf == false){
				sceneGo.gameObject.SetActive(true);
			}
			
			if( G_GameDataCentre.Trailer_Data.IsPlaying && go ) 
			{
				Destroy( go );
			}
		}
		
		public override void OnFinish(GameObject _go)
		{
			// The actor is taken out of the world list, then the monster starts toward x 4000 over
			// 3.3333 s but is destroyed after 1 s, partway there.
			RENLETEC_WorldManager.getInstance().ActorList.Remove(actor);
			actor = null;
			if (go != null)
			{
				TweenPosition tween = TweenPosition.Begin(go , 3.3333f , new Vector3(4000 , 0, 500));
				Destroy(go , 1f);
			}
		}
		
		
		
	}

	/// <summary>
	/// Hide touch tip.
	/// </summary>
	public class NewBieDo_HideTouchTip : NewBieDo_Base
	{
		public NewBieTool_SetTouchTip touchTip;
		
		public override void Do(GameObject _go)
		{
			touchTip.Hide();
		}
		
		public override void OnFinish(GameObject _go)
		{
			
		}
	}

	/// <summary>
	/// 前置技能tip.
	/// </summary>
	public class NewBieDo_Tip : NewBieDo_Base
	{
		public bool showTip;
		private bool isdo;
		/// <summary>
		/// Popup and prefab are static, so all Tip instances share one popup, and any instance's
		/// OnDestroy clears both references.
		/// </summary>
		private static GameObject funcgo1;
		private static GameObject TextPanelprefab1;
		public  string npcname ="癸怡";
		string tipInfo = "test tip info";
		public float waittime = 0.11f;
		public string tipCode = string.Empty;
		public override void Do(GameObject _go)
		{
			StartCoroutine(Tip(waittime));
		}
		protected virtual void Start()
		{
			// tipCode is resolved in Start and "<player>" is replaced with the player's name; the
			// popup uses whatever tipInfo holds when Tip runs.
			tipInfo = Z_Tools.ui_chars_get(tipCode);
			if (tipInfo.Contains("<player>"))
			{
				tipInfo = tipInfo.Replace("<player>", RENLETEC_WorldManager.getInstance().playerSelf.getPlayerManager().getPlayeInfo().getName(true));
			}
			if (TextPanelprefab1 == null)
			{
				TextPanelprefab1 = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
			}
		}
	
		protected IEnumerator Tip(float _waittime)
		{

			// After the wait the shared popup is reused or created, parented under the first
			// C_NewbieGuideManager found, placed at x -1000 and slid in through
			// NewBieTool_SetXiaonvzi.
			yield return new WaitForSeconds(_waittime);
			if (TextPanelprefab1 == null)
			{
				TextPanelprefab1 = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
			}
			if (funcgo1 == null)
			{
				funcgo1 = Instantiate(TextPanelprefab1, Vector3.zero, Quaternion.identity) as GameObject;
			}
			funcgo1.SetActive(true);
			funcgo1.name = "guideframemove";
			funcgo1.transform.parent = FindObjectOfType<C_NewbieGuideManager>().gameObject.transform;
			funcgo1.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
			funcgo1.transform.localPosition = new Vector3(-1000, -100, -50);
			// Adds NewBieTool_SetXiaonvzi only when the popup lacks it, and reuses it otherwise.
			if (funcgo1.GetComponent<NewBieTool_SetXiaonvzi>() == null)
			{
				funcgo1.AddComponent<NewBieTool_SetXiaonvzi>().MoveIn();
			}
			else
			{
				funcgo1.GetComponent<NewBieTool_SetXiaonvzi>().MoveIn();
			}
			C_FuncDetail showfunc1 = funcgo1.GetComponent<C_FuncDetail>();
			showfunc1.m_npcname.text = "癸怡";
			showfunc1.m_showlabel.text = tipInfo;
			//加一个boxcollider
			showfunc1.m_heibg.gameObject.AddComponent<BoxCollider>();
			showfunc1.m_heibg.transform.localScale = new Vector3(50000, 3000, 1f);
		}

		public override void OnFinish(GameObject _go)
		{

			if (funcgo1 != null)
			{
				funcgo1.SetActive(false);

			}
		}

		protected virtual void OnDestroy()
		{
			funcgo1 = null;

			TextPanelprefab1 = null;
		}
	}

	public class NewBieDo_SkillTip : NewBieDo_Tip
	{

	}

	/// <summary>
	/// Touch pos.
	/// </summary>
	public class NewBieDo_TouchPos : NewBieDo_Base
	{
		public NewBieTool_SetTouchTip touchTip;
		
		public override void Do(GameObject _go)
		{	
			ShowTip(_go);
		}
		
		static Dictionary<string, int> jn;
		
		public virtual   void ShowTip(GameObject _go)
		{
			// Maps the target's name to a hint position. Missing controls give (10000, -10000,
			// -10000), outside the view, and unknown names give the origin. Item_Skill1 picks
			// skill03 for ActorKind 4 or 2 and skill02 otherwise, and stays at the origin when no
			// button matches.
			string thegoname = _go.name;
			Vector3 pos = Vector3.zero;
			switch (thegoname)
			{
			case "Item_Attack":
				if (Const.InputBtns.IsAttackTouchPadActive)
				{
					pos = Const.InputBtns.AttackTouchPadTransformPosition + new Vector3(0f, 0f, -50);
				}
				else
				{
					pos = new Vector3(10000f, -10000f, -10000f);
				}
				break;
			case "Item_Move":
				if (Const.InputBtns.IsMoveJoystickActive)
				{
					pos = Const.InputBtns.MoveJoystickTransformPosition + new Vector3(0f, -3f, -50);
				}
				else
				{
					pos = new Vector3(10000f, -10000f, -10000f);
				}
				break;
			case "Item_BigSkill":
				int count = Const.InputBtns.skillBtns.Count;
				bool flag = false;
				for (int i = 0; i < count; i++)
				{
					if (Const.InputBtns.skillBtns[i] != null && Const.InputBtns.skillBtns[i].gameObject.name.Equals("skill10"))
					{
						pos = Const.InputBtns.skillBtns[i].transform.position + new Vector3(0f, -10f, -50);
						flag = true;
						break;
					}
					
				}
				if (!flag)
				{
					pos = new Vector3(10000f, -10000f, -10000f);
				}
				break;
			case "Item_Skill1":
				string skillObjName = string.Empty;
				if (RENLETEC_WorldManager.getInstance().playerSelf != null)
				{
					if (RENLETEC_WorldManager.getInstance().playerSelf.ActorKind == 4 || RENLETEC_WorldManager.getInstance().playerSelf.ActorKind == 2)
					{
						skillObjName = "skill03";
					}
					else
					{
						skillObjName = "skill02";
					}
				}
				else
				{
					skillObjName = "skill02";
				}
				for (int i = 0; i < Const.InputBtns.skillBtns.Count; i++)
				{
					if (Const.InputBtns.skillBtns[i] != null && Const.InputBtns.skillBtns[i].name == skillObjName)
					{
						pos = Const.InputBtns.skillBtns[i].transform.position + new Vector3(0f, 0f, -50);
						break;
					}
				}
				break;
			default:
				pos = Vector3.zero;
				break;
			}
			touchTip.Set(pos, false);
		}
		public override void OnFinish(GameObject _go)
		{
			// Finishing parks the hint at the same off-view point, passing true as the second
			// argument.
			touchTip.Set( new Vector3(10000,-10000,-10000) , true );
		}
	}

	/// <summary>
	/// Set active.
	/// </summary>
	public class NewBieDo_SetActive : NewBieDo_Base
	{
		public GameObject go;
		public bool isActive ;
		
		private int count = 0;
		
		public override void Do(GameObject _go)
		{
			if( go == null ) return;
			
			isActive = true;
			count = 0 ;
		}
		
		private void Update()
		{
			// Waits while the loading manager exists or the entry animation runs; after that
			// count++ lets the switch happen on the first eligible frame only.
			if ( G_LevelLoadingManager.instance != null ) {
				return;
			}
			if ( G_LevelManager.instance != null && G_LevelManager.instance.enterAnimSprite != null && G_LevelManager.instance.enterAnimSprite.activeSelf ) {
				return;
			}
			
			if ( count++ > 0 ) return;
			
			if (isActive && go.activeSelf != isActive) {
				go.SetActive(isActive);
			}
		}
		
		public override void OnFinish(GameObject _go)
		{
			isActive = false;
			go.SetActive(false);
		}
	}

	/// <summary>
	/// 此接口暂时用不到.
	/// </summary>
	public class NewBieDo_SetUIPlayerContorl : NewBieDo_Base
	{
		public bool isShowMoveJoystick = true;
		public bool isShowAttackButton = true;
		public bool isShowSkillButtons = true;
		
		public override void Do(GameObject _go)
		{

		}
		
		/// <summary>
		/// Applies the three visibility choices after the wait; skill buttons are hidden when
		/// isShowSkillButtons is false.
		/// </summary>
		private IEnumerator WaitThenSet(float _waitTime)
		{
			yield return new WaitForSeconds(_waitTime);
			Z_FightUI_Manager.ishideAllDownBtns = !isShowSkillButtons;
			Const.InputBtns.IsShowMoveJoystick = isShowMoveJoystick;
			Const.InputBtns.IsShowAttackTouchPad = isShowAttackButton;
		}
		
		public override void OnFinish(GameObject _go)
		{

		}
	}

	public class NewBieDo_ShowGreatJob : NewBieDo_Base
	{
		
		public GameObject prefab_goodJob;
		private GameObject clone_goodJob;
		private NewBieTool_Anim anim;
		public float waitTime;
		
		private void Start()
		{
			// The "good job" clone is created once, under the parent of the panel root; TipGoodJob
			// makes it again if it has been lost.
			if (clone_goodJob == null) {
				clone_goodJob = Instantiate(prefab_goodJob) as GameObject; 
				clone_goodJob.transform.parent = G_PanelRoot.instance.transform.parent;
				clone_goodJob.transform.localPosition = Vector3.zero;
				anim = clone_goodJob.GetComponent<NewBieTool_Anim>();
			}
		}
		
		public override void Do(GameObject _go)
		{
			
			if (waitTime <= 0)
			{
				TipGoodJob();
			}
			
			Invoke("TipGoodJob", waitTime);
		}
		
		private void TipGoodJob()
		{
			// A destroyed component compares equal to null in Unity, so a pending Invoke after
			// destruction does nothing.
			if (this == null) return;
			
			if (clone_goodJob == null) {
				clone_goodJob = Instantiate(prefab_goodJob) as GameObject;
				clone_goodJob.transform.parent = G_PanelRoot.instance.transform.parent;
				clone_goodJob.transform.localPosition = Vector3.zero;
				anim = clone_goodJob.GetComponent<NewBieTool_Anim>();
			}
			anim.Play();
		}
		
		public override void OnFinish(GameObject _go)
		{
			
		}
	}
}
