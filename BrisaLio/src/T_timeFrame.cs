/*
 * Drives one keyframe of a cutscene track. loadFromXml reads the frame's duration, target
 * position, flip, rotation, animation and effect settings. The owning timeline then calls update
 * once per Unity frame until it returns 1. The first update, made while curTime is still 0, runs
 * init, which branches on the actor name: the camera actor starts slow motion, a pause or a screen
 * effect; "Effect_Sound" plays a sound; "BulletEffect" actors get a bullet object; any other actor
 * is oriented and its animation started. Later updates interpolate position (and, for animated
 * actors, Y rotation) from the start values toward the targets and fire the timed skill-act
 * effects.
 */
using UnityEngine;
using System.Collections;
using System.Xml;

/**
 * 每帧的控制参数*/
public class T_timeFrame
{
	public AnimatorStateInfo currentStateInfo;
	string anim_str;
	string subAction_name;
	string aloop;
	/// <summary>
	/// Duration in seconds, and its sign picks how update ends the frame: a positive value is a
	/// timer, a negative value waits for the animation to stop playing, and its absolute value is
	/// always the interpolation span.
	/// </summary>
	float time=0f;
	/// <summary>
	/// Captured in init or allocbulletEffect; updataAnimPos and updataAnimRotation interpolate from
	/// these values.
	/// </summary>
	Vector3 startPos,startRotation;
	public float anim_time= 0f;
	Vector3 pos_vector = new Vector3 ();
	/// <summary>
	/// Seconds elapsed in this frame. While it is still 0, update calls init, so it also marks the
	/// frame as not yet started.
	/// </summary>
	float curTime= 0f;
	public Animator Body_Animator;
	public float current_ani_speed = 1f;
	float rotation;
	public bool animPlaying= false;
	bool loop;
	bool flipX = false;
	public Z_SelfEff_Controller selfeff_controller;
	string status;
	public string effect_type;
	public int effect_act_id;
	public int effect_act_id1;
	string soundEffect;
	Z_Skill_bullet_data_Info effect_skill_bullet;
	/// <summary>
	/// Skill acts built by init for effect_act_id. updataEffect sets isAct on each one after it has
	/// acted and skips it from then on.
	/// </summary>
	ArrayList current_act_list = new ArrayList ();
	public DaoGuangController dao_guang_controller;
	Z_FXManager fx_manager;
	/// <summary>
	/// Fetched once from the trail effect data and reused by later init calls.
	/// </summary>
	ArrayList act_data_list;

	public T_timeFrame ()
	{
	}

	//从Xml中读取数据
	public void loadFromXml (XmlNode xn)
	{
		// The raw string is kept because allocbulletEffect parses it as an int. Values other than
		// "0" or "1" leave loop unchanged.
		aloop = xn.Attributes ["aloop"].Value;
		if (aloop.Equals ("0")) {
			loop = false;
		} else if (aloop.Equals ("1")) {
			loop = true;
		}
		// These attributes are read without a null check, so a keyframe missing any of them
		// throws.
		status = xn.Attributes ["status"].Value;
		anim_str = xn.Attributes ["action_index"].Value;
		subAction_name = xn.Attributes ["subAction"].Value;
		string time_str = xn.Attributes ["time"].Value;
		time = float.Parse (time_str);
		string pos = xn.Attributes ["pos_vector"].Value;
		string[] pos_s = pos.Split (',');
		// Parsed as "x,y,z". For example, "1.5,0,-2" gives (1.5, 0, -2).
		pos_vector.Set (float.Parse (pos_s [0]), float.Parse (pos_s [1]), float.Parse (pos_s [2]));
		// Optional attributes keep their defaults (0 or null) when absent.
		if (xn.Attributes ["effect_act_id"] != null) {
			string act_id_str = xn.Attributes ["effect_act_id"].Value;
			effect_act_id = int.Parse (act_id_str);
		}
		if (xn.Attributes ["effect_act_id1"] != null) {
			string act_id1_str = xn.Attributes ["effect_act_id1"].Value;
			effect_act_id1 = int.Parse (act_id1_str);
		}
		
		if (xn.Attributes ["soundEffect"] != null) {
			soundEffect = xn.Attributes ["soundEffect"].Value;
		}
		string flipx_str = xn.Attributes ["flipX"].Value;
		// Any value other than "1" means no flip.
		if (flipx_str.Equals ("1")) {
			flipX = true;
		} else {
			flipX = false;
		}
		if (xn.Attributes ["rotation"] != null) {
			string rotation_str = xn.Attributes ["rotation"].Value;
			rotation = float.Parse (rotation_str);
		}
	}

	//播放音效
	public void playSoundEffect (string name)
	{
		//播放音效
		G_MusicManager.playEffectMusic (name, true, false, 0, 0);
	}

	//更新
	public int update (T_trailerRes actor, string actor_name)
	{
		if (curTime == 0) {
			init (actor, actor_name);
		}
		// Computed for every actor kind before branching, so the camera and bullet branches can
		// use the same interpolated position.
		Vector3 pos = updataAnimPos (actor_name);
		if (actor_name.Equals ("trailerCamera")) {
			moveCamera (pos);
		} else if (actor_name.Equals("Effect_Sound")) {
			
		
		} else if (actor_name.Contains ("BulletEffect")) {
		
			// Bullet effects report completion through their own timer and skip the timing logic
			// below.
			return updatabullectEffect (pos, actor);
		} else {
			// The cached state info must be refreshed before updataEffect, because IsPlayAnim,
			// IsPlayAnimByAniName and GetCurrentTotalFrame all read this copy.
			currentStateInfo = Body_Animator.GetCurrentAnimatorStateInfo (0);
			anim_time = currentStateInfo.normalizedTime;
			updataAnim (actor.ob, pos);
			float rotation_y = updataAnimRotation (actor_name);
			// Only the Y angle is replaced; X and Z are kept.
			Body_Animator.transform.localEulerAngles = new Vector3 (Body_Animator.transform.localEulerAngles.x, rotation_y, Body_Animator.transform.localEulerAngles.z);
			updataEffect (pos);
		}
		// Sound frames end purely on elapsed time, with curTime clamped to the duration.
		if (actor_name.Equals("Effect_Sound")) {
			curTime += Time.deltaTime;
			if (curTime >= time) {
				curTime = time;
				return 1;
			}
			return 0;
		}
		if (actor_name.Contains("BulletEffect")) {
			
		} else {
			// Negative duration: after a 0.01 s grace period so the animator can switch states,
			// the frame ends once IsPlayAnim turns false, but only if the animation was earlier
			// seen playing (animPlaying).
			if (time < 0) {
				if (curTime > 0.01f) {
					if (!IsPlayAnim (anim_str)) {
						if (animPlaying) {
							if (selfeff_controller != null) {
								if (effect_act_id > 0)
									selfeff_controller.EndEffs ();
								selfeff_controller = null;
							}
							return 1;
						}
					} else if (IsPlayAnim (anim_str)) {
						animPlaying = true;
					}
				}
				curTime += Time.deltaTime;
			} else if (time > 0) {
				// Positive duration: the first update that finds curTime at the duration applies
				// the appear or disappear status, ends self effects and finishes. Example: with
				// time 0.5, curTime is clamped to 0.5 on one update and the next update returns 1.
				if (curTime >= time) {
					if (status.Equals ("appear")) {
						actor.ob.SetActive (true);
					} else if (status.Equals ("disAppear")) {
						actor.ob.SetActive (false);
					}
					if (selfeff_controller != null) {
						if (effect_act_id > 0)
							selfeff_controller.EndEffs ();
						selfeff_controller = null;
					}
					return 1;
				}
				curTime += Time.deltaTime;
				// The clamp makes the last interpolated position land exactly on pos_vector.
				if (curTime >= time) {
					curTime = time;
				}
			}
		}
		return 0;
	}
	
	//初始化
	public void init (T_trailerRes actor, string actor_name)
	{
		if (actor_name.Equals ("trailerCamera")) {
			// Camera moves interpolate from wherever the camera currently is.
			startPos = G_CameraController.instance.getCurrentPosition ();
			if (subAction_name.Contains ("SLOW")) {
				try {
					// Skips "SLOW" plus one separator character. For example, "SLOW:0.2,1" passes
					// 0.2 and 1 to startSlowMotion together with time. Parse errors are logged
					// rather than thrown.
					string param1 = subAction_name.Substring ("SLOW".Length + 1);
					string[] param1_strs = param1.Split (',');
					float[] paramters1 = new float[param1_strs.Length];
					paramters1 [0] = float.Parse (param1_strs [0]);
					paramters1 [1] = float.Parse (param1_strs [1]);
					if (paramters1 != null && paramters1.Length == 2) {
						//慢动作效果
						G_CameraController.instance.startSlowMotion (time, paramters1 [0], paramters1 [1]);
					}else{
						//慢动作效果
						G_CameraController.instance.startSlowMotion (time, 0.01f, 1f);
					}
				} catch (System.Exception e) {
					Z_Tools.DebugLogError ("T_timeFrame handling response: " + e.Message + " >>> " + e.StackTrace, null);
					LogSender.getInstants ().sendLogError ("Excption", "T_timeFrame handling response: " + e.Message + " >>> " + e.StackTrace);
				}
			} else if (subAction_name.Contains ("PAUSE")) {
				
				//慢动作效果
				G_CameraController.instance.startSlowMotion (time, 0, 0);
			} else if (subAction_name.Contains ("SCREEN_EFFECT")) {
				// Uses the same layout: the effect name follows "SCREEN_EFFECT" and one separator
				// character.
				string effect_str = subAction_name.Substring ("SCREEN_EFFECT".Length + 1);
				if (effect_str.Contains ("TOBLACK")) {
					G_LevelManager.instance.showTrailerFadeIn ();
				} else if (effect_str.Contains ("TOWHITE")) {
					G_LevelManager.instance.showTrailerFadeOut ();
				} else if (effect_str.Contains ("SHARK")) {
					G_LevelManager.instance.showTrailerWaverAnime ();
				}
			}
		} else if (actor_name.Equals ("Effect_Sound")) {
			if (effect_act_id > 0 || soundEffect != null) {
				// playSoundAndEffect plays only the sound.
				playSoundAndEffect (effect_act_id, soundEffect, pos_vector, flipX, null);
			}
		} else if (actor_name.Contains ("BulletEffect")) {
			allocbulletEffect (actor);
		} else if (actor != null && actor.ob != null) {
			startPos = actor.ob.transform.localPosition;
			//flipX
			Z_Collider_Manager controll = actor.ob.GetComponent<Z_Collider_Manager> ();
			// With no rotation, a flip mirrors the object by making all three scale axes negative
			// and setting Y and Z to 180; otherwise the scale is forced positive and Y and Z are
			// zeroed. With a rotation set, only my_direction is recorded, and updataAnimRotation
			// drives the angle.
			if (rotation == 0) {
				if (flipX) {
					if (controll != null) {
						controll.my_direction = 1;
					}
					actor.ob.transform.localScale = new Vector3 (-1 * Mathf.Abs (actor.ob.transform.localScale.x), -1 * Mathf.Abs (actor.ob.transform.localScale.y), -1 * Mathf.Abs (actor.ob.transform.localScale.z));
					//根据反转调整角度
					actor.ob.transform.localEulerAngles = new Vector3 (actor.ob.transform.localEulerAngles.x, 180, 180);
				} else {
					if (controll != null) {
						controll.my_direction = 0;
					}
					actor.ob.transform.localScale = new Vector3 (Mathf.Abs (actor.ob.transform.localScale.x), Mathf.Abs (actor.ob.transform.localScale.y), Mathf.Abs (actor.ob.transform.localScale.z));
					actor.ob.transform.localEulerAngles = new Vector3 (actor.ob.transform.localEulerAngles.x, 0, 0);
				}
			} else if (flipX) {
				if (controll != null) {
					controll.my_direction = 1;
				}
			} else if (controll != null) {
				controll.my_direction = 0;
			}
			// The actor needs a child named "MainBone" that carries the Animator used by every
			// animation call below.
			Body_Animator = actor.ob.transform.FindChild ("MainBone").GetComponent<Animator> ();
			startRotation = Body_Animator.transform.localEulerAngles;
			selfeff_controller = actor.ob.transform.GetComponent<Z_SelfEff_Controller> ();
			// The existing controller is reused unless the actor object itself is named
			// BulletManager, in which case a separate controller is added.
			if (selfeff_controller == null || selfeff_controller.transform.name.Equals ("BulletManager")) {
				selfeff_controller = actor.ob.gameObject.AddComponent<Z_SelfEff_Controller> ();
			}
			// Resets the speed so a speed change made by a previous frame's acts does not carry
			// into this animation.
			SetPlayerAnimSpeed (1);
			SetAnimation (anim_str);
			if (soundEffect != null) {
				playSoundEffect (soundEffect);
			}
			if (effect_act_id > 0) {
				if (act_data_list == null) {
					act_data_list = Z_Skill_act_data_control.getInstants ().GetTrailEffectData ();
				}
				Z_Skill_act_data_Info data = null;
				// Every data entry whose act id matches adds its own Z_Skill_Act.
				foreach (Z_Skill_act_data_Info a in act_data_list) {
					if (a.getActid () == effect_act_id) {
						data = a;
						if (data == null) {
							return;
						}
						
						Z_Skill_Act skill_act = new Z_Skill_Act ();
						skill_act.Init (data);
						current_act_list.Add (skill_act);
					}
				}
				// Ids 10 to 50 also play a hit effect chosen by the ones digit; a ones digit of 0
				// uses the player's profession instead. For example, 12 maps to texture 23, 20
				// with profession 1 maps to 13, and 33 keeps 33.
				if (effect_act_id >= 10 && effect_act_id <= 50) {
					int tex_id = 0;
					int select_id = effect_act_id % 10;
					if (select_id == 0) {
						select_id = Z_Player_Manager.getInstants ().getPlayeInfo ().getProfession ();
					} else {
						tex_id = effect_act_id;
					}
					if (select_id == 1) {
						tex_id = 13;
					} else if (select_id == 2) {
						tex_id = 23;
					} else if (select_id == 3) {
					} else if (select_id == 4) {
						tex_id = 43;
					}
					playHitEffect (tex_id, soundEffect, pos_vector, flipX, actor.ob.transform);
				}
			}
			if (subAction_name.Contains ("dialog")) {
				// The text after "dialog" and one separator character is the dialog key; the popup
				// lasts time seconds.
				string pram = subAction_name.Substring ("dialog".Length + 1);
				string info = Z_Tools.dialog_text_get (pram);
				Z_Collider_Manager collider = actor.ob.GetComponent<Z_Collider_Manager> ();
				collider.SetPopTalk (info, time, 16);
			}
		}
		
	}

	//播放命中效果
	public void playHitEffect (int tx_type, string soundname, Vector3 point, bool flipx, Transform target_tran)
	{
		if (target_tran != null) {
			int flipx_int = flipx ? 1 : 0;
			// The FXManager object is looked up by name once and cached.
			if (fx_manager == null) {
				GameObject fx_object = GameObject.Find ("FXManager");
				if (fx_object != null) {
					fx_manager = fx_object.GetComponent<Z_FXManager> ();
				}
			}
			// Only positive types up to 10000 activate a hit effect attached to target_tran.
			if (fx_manager != null&&tx_type>=0&&tx_type!=0) {
				if (tx_type > 10000) {
				} else {
					fx_manager.Activate (Z_FX.FX_TYPE.FX_HIT_EFFECT, null, flipx_int, 0, 0, tx_type, target_tran);
				}
			}
		}
	}

	//播放音效或特效
	public void playSoundAndEffect (int tx_type, string soundname, Vector3 point, bool flipx, Transform target_tran)
	{
		//播放音效
		G_MusicManager.playEffectMusic (soundname, true, false, 0, 0);
	}

	//更新刀光轨迹
	public void updataEffect (Vector3 tran_pos)
	{
		// The blade trail is shown while effect_act_id1 is positive and hidden otherwise.
		if (effect_act_id1 > 0) {
			if (dao_guang_controller != null) {
				dao_guang_controller.ShowTrail ();
			}
		} else {
			if (dao_guang_controller != null) {
				dao_guang_controller.HideTrail ();
			}
		}
		if (selfeff_controller != null && effect_act_id > 0) {
			// Acts fire only while the state named by anim_str is current.
			if (!IsPlayAnimByAniName (anim_str)) {
				return;
			} 
			//当前动作帧ID
			int current_ani_frame_id = 0;
			// Looping clips report normalized time above 1, so only the fractional part is used.
			// For example, 2.25 with 40 total frames gives frame 10.
			if (anim_time <= 1f) {
				current_ani_frame_id = (int)(anim_time * GetCurrentTotalFrame ());
			} else {
				current_ani_frame_id = (int)((anim_time - (int)anim_time) * GetCurrentTotalFrame ());
			}
			foreach (Z_Skill_Act skill_act in current_act_list) {
				foreach (int frame_action in skill_act.frame_action_list) {
					if (skill_act.isAct) {
						
					} else if (frame_action == 8) {
						//跑轨迹特效
						if (current_ani_frame_id >= (int)skill_act.frame_id_list [0]) {
							int flipx_int = flipX ? 1 : 0;
							selfeff_controller.TrailBulletEff (flipx_int, tran_pos, skill_act, null);
							skill_act.isAct = true;
						}
					} else if (frame_action == 11) {
						//速率变换
						int speed_type = (int)skill_act.frame_params_list [0];
						// Values above 1000 count as a slowdown. For example, 1030 gives -30 and a
						// speed of 0.7, and 50 gives 1.5. The speed is reapplied on each update
						// until frame_id_list[1] is reached.
						float speed_num_float = (int)skill_act.frame_params_list [1];
						float speed_num = 0;
						if (speed_num_float / 1000f > 1f) {
							speed_num = -speed_num_float % 1000f;
						} else {
							speed_num = speed_num_float;
						}
						float per = 1f;
						if (speed_type == 0) {
							per = 1f + speed_num / 100f;
						} else if (speed_type == 1) {
							per = 1f + speed_num / 100f;
						}
						SetPlayerAnimSpeed (per);
						if (current_ani_frame_id >= (int)skill_act.frame_id_list [1]) {
							skill_act.isAct = true;
						}
					} else if (frame_action == 12) { // 播放音效
						// Plays the act's parameter string as a sound, once, when its frame is
						// reached.
						if (current_ani_frame_id >= (int)skill_act.frame_id_list [0]) {
							string sound = skill_act.data.getFrame_params ();
							G_MusicManager.playEffectMusic (sound, true, false, 0, 0);
							skill_act.isAct = true;
						}
					}
				}
			}
		}
	}
	
	//获取当前动作总帧数
	public int GetCurrentTotalFrame ()
	{
		AnimationInfo[] mCurAniInfos = Body_Animator.GetCurrentAnimationClipState (0);
		if (mCurAniInfos.Length > 0) {
			// The total is the clip frame rate times the state length, truncated. For example, 30
			// fps × 1.2 s = 36. With no clip the result is 0, so the computed frame id is 0.
			float frame_rate = mCurAniInfos [0].clip.frameRate;
			float time = currentStateInfo.length;
			int frame_index = (int)(frame_rate * time);
			return frame_index;
		}
		return 0;
	}
	
	//移动镜头
	public void moveCamera (Vector3 pos)
	{
		// An "appear" frame snaps the camera to the target; any other status follows the
		// interpolated position.
		if (status.Equals ("appear")) {
			G_CameraController.instance.setPosition (pos_vector, G_CameraController.cameraType.Free, 0, 0);
		} else {
			G_CameraController.instance.setPosition (pos, G_CameraController.cameraType.Free, 0, 0);
		}
	}
	
	//更新动画方向
	public float updataAnimRotation (string actor_name)
	{
		if (rotation != 0) {
			if (curTime < Mathf.Abs (time)) {
				// Linear over |time|. For example, start 0, rotation 90, time -2 and curTime 1
				// give 45.
				float pos_rotation = startRotation.y + (rotation) * (curTime / Mathf.Abs (time));
				return pos_rotation;
			} else {
				
				return startRotation.y + rotation;
			}
		}
		// With no rotation set, the current Y angle is kept.
		return Body_Animator.transform.localEulerAngles.y;
	}
	
	//更新主角位置动画
	public Vector3 updataAnimPos (string actor_name)
	{
		if (curTime < Mathf.Abs (time)) {
			// Linear interpolation. For example, start (0,0,0), target (4,0,0), time 2 and curTime
			// 0.5 give (1,0,0).
			Vector3 pos = startPos + (pos_vector - startPos) * (curTime / Mathf.Abs (time));
			return pos;
		} else {
			Vector3 result = pos_vector;
			return result;
		}
	}
	
	//更新动画帧
	public void updataAnim (GameObject ob, Vector3 pos)
	{
		ob.transform.localPosition = new Vector3 (pos.x, pos.y, pos.z);
	}
	
	//初始化技能特效数据
	public void allocbulletEffect (T_trailerRes actor)
	{
		string bullet_alias_str = anim_str;
		// For bullet frames, action_index holds the bullet alias and subAction holds an integer
		// speed; both this value and aloop must parse.
		int speed = int.Parse (subAction_name);
		int aloop_int = int.Parse (aloop);
		// Built once per frame object and reused if init runs again.
		if (effect_skill_bullet == null) {
			effect_skill_bullet = new Z_Skill_bullet_data_Info (bullet_alias_str, speed, aloop_int);
		}
		// A bullet is spawned through the BulletManager's controller only when the actor has no
		// object. It starts hidden until a frame with "appear" status shows it.
		if (actor.ob == null) {
			
			if (selfeff_controller == null || (!selfeff_controller.transform.name.Equals ("BulletManager"))) {
				selfeff_controller = GameObject.Find ("BulletManager").GetComponent<Z_SelfEff_Controller> ();
			}
			if (actor.ob == null) {
				actor.ob = selfeff_controller.TrailBulletEff02 (flipX ? 1 : 0, pos_vector, effect_skill_bullet);
			} else {
				actor.ob = selfeff_controller.TrailBulletEff02 (flipX ? 1 : 0, actor.ob.transform.localPosition, effect_skill_bullet);
				
			}
			if (actor.ob != null) {
				actor.ob.SetActive (false);
			}
		}
		if (actor.ob != null) {
			// Later movement interpolates from the bullet's current location.
			startPos = actor.ob.transform.localPosition;
		}
	}
	
	//更新特效资源
	public int updatabullectEffect (Vector3 postion, T_trailerRes actor)
	{
		// Without an object, curTime does not advance and the frame never completes.
		if (actor.ob != null) {
			if (status.Equals ("appear")) {
				actor.ob.transform.localPosition = pos_vector;
			} else {
				actor.ob.transform.localPosition = postion;
			}
			// Unlike update's timed branch, this finishes without clamping, and a duration of 0 or
			// less finishes on the first update.
			if (curTime >= time) {
				if (status.Equals ("appear")) {
					actor.ob.SetActive (true);
				} else if (status.Equals ("disAppear")) {
					actor.ob.SetActive (false);
				}
				
				return 1;
			}
			curTime += Time.deltaTime;
		}
		return 0;
	}
	
	//设置动画
	public void SetAnimation (string m_ani_str)
	{
		int param1 = -1;
		// Lowercase names for the aerial, bedown and down states are mapped to their capitalized
		// state names; all others pass through unchanged.
		switch (m_ani_str) {
		case "stand01":
			break;
		case "walk01":
			break;
		case "stun":
			break;
		case "dead":
			break;
		case "hit01":
			break;
		case "hit02":
			break;
		case "hit03":
			break;
		case "hit04":
			break;
		case "aerialup":
			m_ani_str = "AerialUp";
			break;
		case "aerialuphit":
			m_ani_str = "AerialUpHit";
			break;
		case "aerialdown":
			m_ani_str = "AerialDown";
			break;
		case "aerialdownhit":
			m_ani_str = "AerialDownHit";
			break;
		case "bedown":
			m_ani_str = "beDown";
			break;
		case "attack01":
			break;
		case "attack02":
			break;
		case "attack03":
			break;
		case "attack04":
			break;
		case "attack05":
			break;
		case "attack06":
			break;
		case "attack07":
			break;
		case "attack08":
			break;
		case "attack09":
			break;
		case "attack10":
			break;
		case "skill01":
			break;
		case "skill02":
			break;
		case "skill03":
			break;
		case "skill04":
			break;
		case "skill05":
			break;
		case "skill06":
			break;
		case "skill07":
			break;
		case "skill08":
			break;
		case "skill09":
			break;
		case "skill10":
			break;
		case "down":
			m_ani_str = "Down";
			break;
		}
		// The keyframe's checks of what is playing look for the state that is played.
		anim_str = m_ani_str;
		
		SetCurrentAniSpeed (1);
		Body_Animator.SetInteger ("state", 9999);
		try {
			Body_Animator.Play (m_ani_str);
		} catch (System.Exception e) {
				LogSender.getInstants ().sendLogError ("Excption", "T_timeFrame: " + e.Message + " >>> " + e.StackTrace);
				Z_Tools.DebugLogError (string.Empty + e.Message + ">>>" + e.StackTrace);
			}
		
		
	}
	
	//播放对应动画
	public void SetPlayerAnimState (int state, int substate)
	{
		SetCurrentAniSpeed (1);
		Body_Animator.SetInteger ("state", state);
		Body_Animator.SetInteger ("substate", substate);
	}
	
	//播放动画速度
	public void SetPlayerAnimSpeed (float speed)
	{
		Body_Animator.speed = speed;
	}
	
	
	//获取动画播放速度
	public float GetPlayerAnimSpeed ()
	{
		return Body_Animator.speed;
		
	}
	
	//通过动画播放名字判断动画是否播放
	public bool IsPlayAnimByAniName (string ani_name)
	{
		// Matches the bare name without the sub-state prefix that IsPlayAnim adds.
		if (currentStateInfo.IsName (ani_name)) {
			return true;
		}
		return false;
	}
	
	//判断动画是否播放
	public bool IsPlayAnim (string nameHash)
	{
		// Adds the sub-state machine path; for example, "attack03" becomes "AttackStates.attack03"
		// and "hit01" becomes "hit.hit01".
		if (nameHash.Contains ("hit")) {
			nameHash = "hit." + nameHash;
		} else if (nameHash.Contains ("attack")) {
			nameHash = "AttackStates." + nameHash;
		} else if (nameHash.Contains ("skill")) {
			nameHash = "SkillStates." + nameHash;
		}
		// Reports false from 95% normalized time on, so negative-duration frames end just before
		// the clip finishes.
		if (currentStateInfo.IsName (nameHash) && anim_time < 0.95f) {
			return true;
		}
		return false;
	}
	
	//设置动画速度
	public void SetCurrentAniSpeed (float speed)
	{
		// Only records the value; SetPlayerAnimSpeed is what changes the Animator.
		current_ani_speed = speed;
	}
}
