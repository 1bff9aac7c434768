/*
 * Plays a short sweep animation. show builds the player model once and clears leftover effects.
 * PlayAnim spawns one random enemy and arms a skill press. Update fires a skill after half a
 * second, kills the enemy once the attack animation's time reaches 0.5, and calls the finish
 * callback when the enemy lies dead. The m_type set by PlayAnim decides which enemy pool InitEnemy
 * draws from, and skill_index can force one skill.
 */
using System.Collections;
using UnityEngine;

public class Z_SweepPlayerControl : MonoBehaviour
{
	public bool isPlaySkill;

	public Transform bullet_manager_tran;

	public Transform camera_tran;

	public Transform player_parent_tran;

	public Transform enemy_parent_tran;

	public Z_Player_Model_PressController press_controller;

	private GameObject player_model;

	/// <summary>
	/// Values 0 and 1 select fixed enemy ID lists; any other value uses the configured sweep list.
	/// </summary>
	private int m_type = -1;

	public float hide_time = 1f;

	private int level_id;

	private System.Action m_playfinishaction;

	private Z_Enemy_MonoManager enemyMonoManager;

	private RENLETEC_ActorControl enemy_control;

	/// <summary>
	/// Parallel to skill_states; only the first skill_count entries are filled and used.
	/// </summary>
	public Z_Skill_Main[] skill_mains = new Z_Skill_Main[10];

	private int[] skill_states = new int[10];

	private int skill_count;

	/// <summary>
	/// -1 picks a random skill; any other value forces that slot.
	/// </summary>
	private int skill_index = -1;

	/// <summary>
	/// Countdown before the armed skill fires.
	/// </summary>
	private float wait_time = 0.5f;

	private int player_parent_tran_x;

	private int current_skill_state;

	/// <summary>
	/// Set when this control kills the enemy, so the finish callback fires only for that kill, and
	/// only once.
	/// </summary>
	private bool isAddPack;

	/// <summary>
	/// Armed by PlayAnim and cleared when the skill starts.
	/// </summary>
	private bool isSkillPress;

	private void Start()
	{
	}

	public void show(System.Action playfinishaction, int m_level_id)
	{
		hide_time = 0.5f;
		level_id = m_level_id;
		m_playfinishaction = playfinishaction;
		InitPlayer();
		ClearBullet();
	}

	/// <summary>
	/// Clears cached skill resources and resets the player's effects, colour, state and idle
	/// animation. The player part is skipped when no press controller or collider manager exists
	/// yet.
	/// </summary>
	public void ClearBullet()
	{
		T_ResCache.getPlayerSkillResInstants().ClearSceneAllRes();
		if (press_controller != null && press_controller.collider_manager != null)
		{
			press_controller.collider_manager.ClearTempStateEff();
			press_controller.collider_manager.ClearAllMySpecialState();
			press_controller.collider_manager.SetMyColor(UnityEngine.Color.white, 10f);
			press_controller.collider_manager.UpdateMyColor();
			press_controller.ChangePlayerState(0, 0, string.Empty, -1);
			if (press_controller.animator_controller != null)
			{
				press_controller.animator_controller.SetPlayerAnimState(0, 0);
			}
			press_controller.count_skill_time = 0f;
		}
		G_CameraController.instance.EndVirbationCamera();
	}

	public void InitEnemy(string enemy_id)
	{
		// Object.Destroy takes effect at the end of the frame, so the old enemy is still a child
		// while the new one is added.
		for (int i = 0; i < enemy_parent_tran.childCount; i++)
		{
			Transform child = enemy_parent_tran.GetChild(i);
			Object.Destroy(child.gameObject);
		}
		IEnumerator enumerator = null;
		string s = string.Empty;
		if (m_type == 0)
		{
			s = "2600006";
		}
		else if (m_type == 1)
		{
			s = "2050701";
		}
		else
		{
			s = ClientConst.getInstants().getSweep_enemy_id_str();
		}
		int[] enemyIds = Z_Tools.SplitStringToIntArray(s);
		// Picks one ID uniformly from the chosen list.
		int index = Random.Range(0, enemyIds.Length);
		int monsterId = enemyIds[index];
		Monster_Info_Data dataByID = Monster_Info_Data_control.getInstants().GetDataByID(monsterId);
		enumerator = G_CreateEnemyTools.getInstance().getEnemyPrefab(dataByID);
		// Runs the loading enumerator to completion in this frame; its last Current is taken as
		// the prefab.
		while (enumerator.MoveNext())
		{
		}
		GameObject enemyObject = enumerator.Current as GameObject;
		// A null result spawns no enemy.
		if (enemyObject != null)
		{
			enemyObject = (GameObject)Object.Instantiate(enemyObject);
			enemyObject.transform.parent = enemy_parent_tran;
			enemyObject.transform.localPosition = Vector3.zero;
			enemyObject.transform.localScale = Vector3.one;
			enemyObject.transform.name = "enemy";
			int initial_camp = dataByID.getInitial_camp();
			enemy_control = RENLETEC_WorldManager.getInstance().createActor(enemyObject, 1, dataByID.getenemy_kind(), "stand1", 0, "temp", 6, G_GameDataCentre.animationAssetList[dataByID.getRelated_animation()] as RuntimeAnimatorController, 0);
			enemy_control.direction = 1;
			enemy_control.initEnemyControl(dataByID);
			enemy_control.collider_manager = enemyObject.GetComponent<Z_Collider_Manager>();
			// Links the collider manager back to its actor.
			enemy_control.collider_manager.Init_RENLETEC(enemy_control);
			enemyObject.SetActive(true);
		}
	}

	public void InitPlayer()
	{
		// The model is created only once, so later show calls reuse it along with its skills.
		if (!(player_model != null))
		{
			player_parent_tran_x = -96;
			switch (Const.PLAYER_KIND)
			{
			case Const.PLAYER_KIND_XSS:
				skill_states[0] = 103;
				skill_states[1] = 105;
				skill_states[2] = 108;
				skill_count = 3;
				player_parent_tran_x = -160;
				player_model = (GameObject)Object.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi"));
				break;
			case Const.PLAYER_KIND_CK:
				skill_states[0] = 107;
				skill_states[1] = 108;
				skill_states[2] = 109;
				skill_count = 3;
				player_model = (GameObject)Object.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang"));
				break;
			case Const.PLAYER_KIND_MX:
				skill_states[0] = 104;
				skill_states[1] = 109;
				skill_states[2] = 103;
				skill_count = 3;
				player_model = (GameObject)Object.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia"));
				break;
			case Const.PLAYER_KIND_WD:
				player_model = (GameObject)Object.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao"));
				break;
			}
			player_model.transform.parent = player_parent_tran;
			player_model.transform.name = "player";
			Z_Collider_Manager z_Collider_Manager = player_model.GetComponent<Z_Collider_Manager>();
			if (null == z_Collider_Manager)
			{
				z_Collider_Manager = player_model.AddComponent<Z_Collider_Manager>();
			}
			press_controller = player_model.GetComponent<Z_Player_Model_PressController>();
			if (null == press_controller)
			{
				press_controller = player_model.AddComponent<Z_Player_Model_PressController>();
			}
			press_controller.init(Z_Player_Manager.getInstants(), true);
			player_model.transform.FindChild("Name").gameObject.SetActive(false);
			player_model.transform.localPosition = Vector3.zero;
			player_model.transform.localScale = Vector3.one;
			for (int i = 0; i < skill_count; i++)
			{
				// Each skill key is class * 1000000 + state. For example, class 2 with state 107
				// gives 2000107; Update recovers 107 with % 1000.
				int acteditor = Const.PLAYER_KIND * 1000000 + skill_states[i];
				skill_mains[i] = getSkillMain(Const.PLAYER_KIND, 1, acteditor);
			}
		}
	}

	/// <summary>
	/// Scans the class's skill rows and returns a new Z_Skill_Main built from the first row
	/// matching both level and key, or null when none match.
	/// </summary>
	public static Z_Skill_Main getSkillMain(int profession, int skill_lv, int skill_acteditor)
	{
		ArrayList dataByActorID = Z_Skill_main_data_control.getInstants().GetDataByActorID(profession);
		Z_Skill_Main z_Skill_Main = new Z_Skill_Main();
		foreach (Z_Skill_main_data_Info item in dataByActorID)
		{
			int acteditor = item.getActeditor();
			int skilllv = item.getSkilllv();
			if (skilllv == skill_lv && skill_acteditor == acteditor)
			{
				z_Skill_Main.Init(item);
				return z_Skill_Main;
			}
		}
		return null;
	}

	/// <summary>
	/// Resets effects, spawns a fresh enemy and arms a skill press with a 0.5 s delay.
	/// </summary>
	public void PlayAnim(int type = -1, int mskill_index = -1)
	{
		m_type = type;
		ClearBullet();
		InitEnemy(string.Empty);
		isAddPack = false;
		isSkillPress = true;
		wait_time = 0.5f;
		skill_index = mskill_index;
	}

	private void Update()
	{
		if (!(press_controller != null))
		{
			return;
		}
		if (isSkillPress)
		{
			wait_time -= Time.deltaTime;
			if (wait_time <= 0f)
			{
				// Picks a random slot in [0, skill_count), replaced by skill_index when that is 0
				// or more.
				int index = Random.Range(0, skill_count);
				if (skill_index > -1)
				{
					index = skill_index;
				}
				Z_Skill_Main z_Skill_Main = skill_mains[index];
				current_skill_state = z_Skill_Main.data.getActeditor() % 1000;
				press_controller.ChangePlayerState(current_skill_state, 0, string.Empty, -1);
				press_controller.play_current_state_ani = true;
				isSkillPress = false;
			}
		}
		press_controller.isSkillScene = true;
		// On returning to stand01, the colour resets. isPlaySkill remembers whether a skill played
		// on the previous frame, so effects are cleared once per skill.
		if (press_controller.animator_controller.IsPlayAnimByAniName("stand01"))
		{
			press_controller.collider_manager.SetMyColor(Color.white, 10f);
			if (isPlaySkill)
			{
				ClearBullet();
			}
			isPlaySkill = false;
		}
		else
		{
			isPlaySkill = true;
		}
		if (enemy_control != null)
		{
			// Kills the enemy once the player is out of idle with anim_time at least 0.5. The
			// enemy drops nothing, and the player is sent back to idle.
			if (!press_controller.animator_controller.IsPlayAnimByAniName("stand01") && press_controller.animator_controller.anim_time >= 0.5f && !enemy_control.isDead())
			{
				isAddPack = true;
				enemy_control.dontDrop = true;
				enemy_control.direction = 1;
				enemy_control.SetActorDead(0, null);
				if (press_controller.animator_controller != null)
				{
					press_controller.animator_controller.SetPlayerAnimState(0, 0);
				}
			}
			// Finishes when the enemy reaches "Lying", or "dead" for sprite type 2014. Clearing
			// enemy_control stops the callback from firing again.
			if (enemy_control.isDead() && enemy_control.animaControll.currentAnimName.Equals("Lying") && isAddPack)
			{
				m_playfinishaction();
				enemy_control = null;
				isAddPack = false;
			}
			else if (enemy_control.isDead() && enemy_control.animaControll.currentAnimName.Equals("dead") && enemy_control.enemy_sprite_type == 2014 && isAddPack)
			{
				m_playfinishaction();
				enemy_control = null;
				isAddPack = false;
			}
		}
		// Keeps the model pinned at the parent's origin.
		if (player_model.transform.localPosition.y != 0f)
		{
			player_model.transform.localPosition = Vector3.zero;
		}
	}

	/// <summary>
	/// Hides the model and its bullet manager together; the model must already exist.
	/// </summary>
	public void hidePlayer()
	{
		player_model.SetActive(false);
		if (press_controller != null && press_controller.bullet_manager != null)
		{
			press_controller.bullet_manager.gameObject.SetActive(false);
		}
	}

	public void showPlayer()
	{
		player_model.SetActive(true);
		if (press_controller != null && press_controller.bullet_manager != null)
		{
			press_controller.bullet_manager.gameObject.SetActive(true);
		}
	}
}
