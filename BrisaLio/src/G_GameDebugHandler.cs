/*
 * Draws an IMGUI developer panel that stays alive across scene loads and offers different debug
 * tools depending on the loaded scene's name. Awake sizes a centred panel for the screen. Each
 * frame, OnGUI sets font sizes, draws the open/close toggle and hands off to the main menu, city
 * or fight drawer. The city and fight drawers both reuse the shared cityAndFightGUI block inside
 * their own scroll view. Many tools appear only when FileManager returns "1" for their config key.
 * Requests that must outlive a scene change, such as the debug level entry and the fight test, are
 * written to static fields just before the Loading scene is loaded.
 */
using UnityEngine;
using System.Collections;

public class G_GameDebugHandler : MonoBehaviour
{
	/// <summary>
	/// Scene names compared against Application.loadedLevelName in OnGUI to pick which panel to
	/// draw.
	/// </summary>
	private const string mainMenuScene = "MainMenu";
	private const string cityScene = "Level";
	private const string fightScene = "Fight";
	/// <summary>
	/// Set in Awake, so it refers to whichever handler woke last.
	/// </summary>
	public static G_GameDebugHandler instance;
	/// <summary>
	/// Static so the flag survives the load of the Loading scene started by the fight test button.
	/// </summary>
	public static bool isFightTest=false;
	/// <summary>
	/// Toggled by the small button drawn every frame; every scene panel and the fallback toggle
	/// check it before drawing.
	/// </summary>
	private bool isShowDebugPanel = false;
	private float panelMinX;
	private float panelMinY;
	private float panelWidth;
	private float panelHight;
	private string showDebugPanelButtonLabel = "show";

	private Vector2 scrollViewPosition = Vector2.zero;
	/// <summary>
	/// Text field contents, parsed with int.Parse only when an "in scene" button is pressed.
	/// </summary>
	private string levelID = "2000101";
	private string districtID = "200101";

	/// <summary>
	/// Multiplier for every GUI size and offset: 1 normally, 2 on screens wider than 1500 pixels.
	/// </summary>
	private int scaleRatio = 1;

	private string currentVersionStr = string.Empty;
	
	private string enemyBasicID = "1000001";

	/// <summary>
	/// Mirrors Time.timeScale so the +/- buttons step from the last value set here.
	/// </summary>
	private float currentTimeScale = 1.0f;
	
	private string percent = "1.5";
	private string inTime = "1";
	private string delay = "1";
	private string outTime = "1";
	
	private string trailerName = "trailer001";
	
	private string taskName = string.Empty;
	
	//music
	private string volumeBg = "100";
	private string volumeEffect = "100";

	private string netDebugInfo = string.Empty;

	/// <summary>
	/// Static request for a debug level entry, filled in from the main menu before the Loading
	/// scene is loaded.
	/// </summary>
	public static bool enterLevelDebug=false;
	public static int enterLevelID=9999999;
	public static int enterDistrictID = 999999;
	/// <summary>
	/// Starts as a one-element array so it is never null before refreshServerList runs.
	/// </summary>
	public static string[] serverNamelist = new string[]{string.Empty};

	void Awake()
	{
		instance = this;
		// Keeps the panel, and its text field values, alive across scene changes.
		GameObject.DontDestroyOnLoad(gameObject);

		if(Screen.width > 1500)
		{
			scaleRatio = 2;
		}
		// Centres the panel around the screen midpoint, e.g. width 1920 gives scale 2, x = 960 -
		// 400 = 560 and width 800, so it spans 560 to 1360.
		panelMinX = Screen.width/2 - 200*scaleRatio;
		panelMinY = Screen.height/2 - 150*scaleRatio;
		panelWidth = 400*scaleRatio;
		panelHight = 300*scaleRatio;
	}

	void OnGUI()
	{
		// Font sizes are assigned on the shared GUI.skin each frame, so they follow the same 1x/2x
		// scale as the panel rectangles.
		if(scaleRatio == 2)
		{
			GUI.skin.label.fontSize = 30;
			GUI.skin.button.fontSize = 30;
			GUI.skin.textArea.fontSize = 30;
			GUI.skin.textField.fontSize = 30;
		}
		else
		{
			GUI.skin.label.fontSize = 15;
			GUI.skin.button.fontSize = 15;
			GUI.skin.textArea.fontSize = 15;
			GUI.skin.textField.fontSize = 15;
		}

		// The toggle button is drawn in every scene, even where no panel exists for that scene.
		if(GUI.Button(new Rect(10*scaleRatio, Screen.height/2 + 80*scaleRatio, 50*scaleRatio, 40*scaleRatio), showDebugPanelButtonLabel))
		{
			isShowDebugPanel = !isShowDebugPanel;
			if(isShowDebugPanel)
			{
				showDebugPanelButtonLabel = "close";
			}
			else
			{
				showDebugPanelButtonLabel = "open";
			}
		}

		if(Application.loadedLevelName.Equals(G_GameDebugHandler.mainMenuScene))
		{
			mainMenuGUI();
		}
		else if(Application.loadedLevelName.Equals(G_GameDebugHandler.cityScene))
		{
			cityGUI();
		}
		else if(Application.loadedLevelName.Equals(G_GameDebugHandler.fightScene))
		{
			fightGUI();
		}
		else
		{
			// In any unlisted scene, the open panel shows only the bullet-curtain test toggle,
			// drawn with automatic layout outside any area.
			if (isShowDebugPanel) {
				gui_danmu ();
			}
		}
	}

	/// <summary>
	/// Main menu tools work on the player currently chosen in the selection menu, so a player must
	/// be selected before pressing them.
	/// </summary>
	private void mainMenuGUI()
	{
		if(isShowDebugPanel)
		{
			GUILayout.BeginArea(new Rect(panelMinX, panelMinY, panelWidth, panelHight));
			GUILayout.BeginVertical();

			// Each block is drawn only while its config key reads exactly "1"; any other value or
			// a missing key hides it.
			if("1".Equals(FileManager.getConfigInfoForKey("enterLevel")))
			{
				GUILayout.BeginHorizontal();
				levelID = GUILayout.TextField(levelID, 25, GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio));
				districtID = GUILayout.TextField(districtID, 25, GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio));
				if(GUILayout.Button("in scene", GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio)))
				{
					// Copies the selected player's id and kind into global state before leaving
					// the menu, since the level is entered without the normal selection flow.
					PlayerDevID.getInstants().u_id = MainMenuManager.getInstance().selectMenu.currentPlayer.getSmallPlayerInfo().u_id;
					Const.PLAYER_KIND = MainMenuManager.getInstance().selectMenu.currentPlayer.getSmallPlayerInfo().type;
					
					// int.Parse throws on non-numeric text, in which case enterLevelDebug is never
					// set and no scene is loaded.
					enterLevelID = int.Parse(levelID);
					enterDistrictID = int.Parse(districtID);
					G_GameDataCentre.isNewPlayer = true;


					// The flag and the two IDs are static, so they remain readable after the
					// Loading scene replaces this one.
					enterLevelDebug = true;
					Application.LoadLevel("Loading");
				}
				GUILayout.EndHorizontal();
			}

			if("1".Equals(FileManager.getConfigInfoForKey("fightTest")))
			{
				GUILayout.BeginHorizontal();

				if(GUILayout.Button("level fight 01", GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio)))
				{
					PlayerDevID.getInstants().u_id = MainMenuManager.getInstance().selectMenu.currentPlayer.getSmallPlayerInfo().u_id;

					// The fight test always uses this fixed level and district pair rather than
					// the text fields.
					G_GameDataCentre.currentLevelID = 2010301;
					G_GameDataCentre.currentDistrictID = 210302;
					G_GameDataCentre.isNewPlayer = true;
					isFightTest = true;

					Application.LoadLevel("Loading");
				}

				GUILayout.EndHorizontal();
			}
			
			if("1".Equals(FileManager.getConfigInfoForKey("createVersion")))
			{
				GUILayout.BeginHorizontal();
				if(GUILayout.Button("create version", GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio)))
				{
					// Resets the version info first, then reads it back so the label beside the
					// button shows the new value.
					FileManager.resetVersionInfo();
					currentVersionStr = FileManager.getVersion();
				}
				GUILayout.Label(currentVersionStr, GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio));
				GUILayout.EndHorizontal();
			}

			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}

	private void cityGUI()
	{
		if(isShowDebugPanel)
		{
			GUILayout.BeginArea(new Rect(panelMinX, panelMinY, panelWidth, panelHight));
			GUILayout.BeginVertical();

			// Scroll position is kept in a field so it persists between frames; the city and fight
			// panels share the same field.
			scrollViewPosition = GUILayout.BeginScrollView(scrollViewPosition, GUIStyle.none);

			GUILayout.BeginHorizontal();
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.EndHorizontal();

			if("1".Equals(FileManager.getConfigInfoForKey("enterLevel")))
			{
				GUILayout.BeginHorizontal();
				levelID = GUILayout.TextField(levelID, 25, GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio));
				districtID = GUILayout.TextField(districtID, 25, GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio));
				if(GUILayout.Button("in scene", GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio)))
				{
					// Opens all levels first, then loads the level typed into the two fields with
					// a final argument of 0.
					G_SceneManager.openAllLevel();

					G_SceneManager.loadLevel(int.Parse(levelID), int.Parse(districtID), 0);
				}
				GUILayout.EndHorizontal();
			}

			if("1".Equals(FileManager.getConfigInfoForKey("aKeyToOpenAllSkill")) )
			{
				GUILayout.BeginHorizontal();
				if(GUILayout.Button("open all skill", GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio)))
				{
					Z_Player_Manager.getInstants().getSkillManager().OpenSkill();
				}
				GUILayout.EndHorizontal();
			}

			if("1".Equals(FileManager.getConfigInfoForKey("aKeyToOpenAllLevel")))
			{
				GUILayout.BeginHorizontal();
				if(GUILayout.Button("open all level", GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio)))
				{
					G_SceneManager.openAllLevel();
				}
				GUILayout.EndHorizontal();
			}

			GUILayout.BeginHorizontal();
			if(GUILayout.Button("husong", GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio)))
			{
				Z_Hall_MonoManager.Instance.ShowHuSong();
			}
			GUILayout.EndHorizontal();

			// Must run between BeginScrollView and EndScrollView so the shared tools scroll with
			// the rest of the panel.
			cityAndFightGUI();

			GUILayout.EndScrollView();

			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}

	private void fightGUI()
	{
		if(isShowDebugPanel)
		{
			GUILayout.BeginArea(new Rect(panelMinX, panelMinY, panelWidth, panelHight));
			GUILayout.BeginVertical();

			// The fight panel follows the same area, vertical and scroll layout as the city panel,
			// with enemy creation added first.
			scrollViewPosition = GUILayout.BeginScrollView(scrollViewPosition, GUIStyle.none);

			GUILayout.BeginHorizontal();
			enemyBasicID = GUILayout.TextField(enemyBasicID, 25, GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio));
			if(GUILayout.Button("create enemy", GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio)))
			{
				// Seven-field descriptor for G_CreateEnemyTools; only the second entry comes from
				// user input.
				string[] dataArr = new string[7];
				dataArr[0] = "1";
				dataArr[1] = enemyBasicID;
				dataArr[2] = "1";
				dataArr[3] = "300";
				dataArr[4] = "300";
				dataArr[5] = "1";
				dataArr[6] = "1";

				// Looped enemy creation is switched off before either path spawns an enemy.
				G_CreateEnemyTools.getInstance().isLoopCreateEnemy = false;
				int id = int.Parse(enemyBasicID);
				// IDs below 100 go to createOpp instead of the enemy creation tool: 11 to 99 use
				// the tens digit with recycling on (25 becomes 2, recycle true), and 0 to 10 are
				// passed as typed with recycling off.
				if(id < 100)
				{
					bool isNeedRecycle = false;
					if(id > 10)
					{
						id = id / 10;
						isNeedRecycle = true;
					}
					G_FightManager.getInstance().createOpp(id, isNeedRecycle );
				}
				else
				{

					G_CreateEnemyTools.getInstance().startCreateEnemy(dataArr);
				}
			}
			GUILayout.EndHorizontal();

			cityAndFightGUI();
			
			GUILayout.EndScrollView();
			
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}

	/// <summary>
	/// Shared tool block for the city and fight panels; it assumes an open layout area and scroll
	/// view from the caller.
	/// </summary>
	private void cityAndFightGUI()
	{
		GUILayout.BeginHorizontal();
		if(GUILayout.Button("seckill", GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio)))
		{
			G_LevelManager.instance.seckillAllEnemy(false,0);
		}
		GUILayout.BeginHorizontal();
		if(GUILayout.Button("reloadAi", GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio)))
		{
			RENLETEC.RENLETEC_AIManager.getInstants().loadData();
			
		}
		if(GUILayout.Button("paoku", GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio)))
		{
			BattleZoneManager.getInstants().playerJoinBattle(0,2601011,261011,"xxxxx",1,0,0);
		}
		GUILayout.EndHorizontal();
		gui_danmu ();
		GUILayout.EndHorizontal();


		// Takes a snapshot of the server send list only when pressed; the label keeps showing that
		// text until the next press.
		if(GUILayout.Button("show message debug info", GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio)))
		{
			this.netDebugInfo = ServerSendList.getInstants().currentMessageInfo();
		}
		GUILayout.Label(netDebugInfo);

		if("1".Equals(FileManager.getConfigInfoForKey("frameRate")))
		{
			GUILayout.BeginHorizontal();
			if(GUILayout.Button("-", GUILayout.Width(60*scaleRatio), GUILayout.Height(50*scaleRatio)))
			{
				// Steps by 0.1 from the tracked value, e.g. 1.0 becomes 0.9 after one press; the
				// "0" and "1" buttons reset the tracked value as well as Time.timeScale.
				currentTimeScale -= 0.1f;
				Time.timeScale = currentTimeScale;
			}
			
			if(GUILayout.Button("0", GUILayout.Width(60*scaleRatio), GUILayout.Height(50*scaleRatio)))
			{
				currentTimeScale = 0.0f;
				Time.timeScale = 0.0f;
			}
			
			if(GUILayout.Button("1", GUILayout.Width(60*scaleRatio), GUILayout.Height(50*scaleRatio)))
			{
				currentTimeScale = 1.0f;
				Time.timeScale = 1.0f;
			}
			
			if(GUILayout.Button("+", GUILayout.Width(60*scaleRatio), GUILayout.Height(50*scaleRatio)))
			{
				currentTimeScale += 0.1f;
				Time.timeScale = currentTimeScale;
			}
			
			GUILayout.Label(""+currentTimeScale, GUILayout.Width(60*scaleRatio), GUILayout.Height(50*scaleRatio));
			GUILayout.EndHorizontal();
		}
		
		// The camera zoom takes four floats typed as text: percent, in time, delay and out time.
		if("1".Equals(FileManager.getConfigInfoForKey("blowUp")))
		{
			GUILayout.BeginHorizontal();
			percent = GUILayout.TextField(percent, 25, GUILayout.Width(60*scaleRatio), GUILayout.Height(50*scaleRatio));
			inTime = GUILayout.TextField(inTime, 25, GUILayout.Width(60*scaleRatio), GUILayout.Height(50*scaleRatio));
			delay = GUILayout.TextField(delay, 25, GUILayout.Width(60*scaleRatio), GUILayout.Height(50*scaleRatio));
			outTime = GUILayout.TextField(outTime, 25, GUILayout.Width(60*scaleRatio), GUILayout.Height(50*scaleRatio));
			if(GUILayout.Button("blow up", GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio)))
			{
				// A float.Parse failure on any field is caught here and reported both through
				// LogSender and to the local log, instead of breaking the GUI frame.
				try
				{
				G_CameraController.instance.blowUpCamera(float.Parse(percent), float.Parse(inTime), float.Parse(delay), float.Parse(outTime));
				}
				catch(System.Exception ex)
				{
				 	LogSender.getInstants().sendLogError("Excption","G_GameDebugHandler: "+ex.Message+" >>> "+ex.StackTrace);
					Z_Tools.DebugLogError(""+ex.Message+">>>"+ex.StackTrace);
				}
			}
			GUILayout.EndHorizontal();
		}

		if("1".Equals(FileManager.getConfigInfoForKey("playTrailer")))
		{
			GUILayout.BeginHorizontal();
			trailerName = GUILayout.TextField(trailerName, 25, GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio));
			if(GUILayout.Button("play trailer", GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio)))
			{
				Debug.LogError("");
			}
			GUILayout.EndHorizontal();
		}

		// Jumps quest progress to the typed task id.
		if("1".Equals(FileManager.getConfigInfoForKey("playTask")))
		{
			GUILayout.BeginHorizontal();

			taskName = GUILayout.TextField(taskName, 25, GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio));
			if(GUILayout.Button("play task", GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio)))
			{
				int id = System.Convert.ToInt32(taskName);
				// Clears all quest info before the chosen task is added, so earlier progress is
				// replaced rather than merged.
				Z_Player_Manager.getInstants().getPlayer_QuestInfo().clearAll();
				NetworkManager.getInstants().checkTaskInfo("debugTask",System.Convert.ToInt32(id), new int[0] );
				Z_Task task = Z_Scene_AtHome_Manager.getInstants().GetTaskById( id );
				Z_Player_Manager.getInstants().getPlayer_QuestInfo().PlayerAddTask( task,new int[2]{0,0});
				ArrayList taskArray = Z_Scene_AtHome_Manager.getInstants().taskInSceneList;
				// Every scene task with a smaller ID is marked finished, e.g. entering 1005
				// finishes 1001 to 1004 if they are in taskInSceneList.
				foreach(Z_Task t in taskArray)
				{
					if(t.task_data.ID < id)
					{
						Z_Player_Manager.getInstants().getPlayer_QuestInfo().PlayerAddFinishTask( t );
					}
				}

			}
			GUILayout.EndHorizontal();
		}

		if("1".Equals(FileManager.getConfigInfoForKey("adjustVolume")))
		{
			GUILayout.BeginHorizontal();
			// The text is parsed and clamped every frame, not only when the button is pressed.
			volumeBg = GUILayout.TextField(volumeBg, GUILayout.Width(60*scaleRatio), GUILayout.Height(50*scaleRatio));
			int volume_bg = int.Parse(volumeBg);
			if(volume_bg < 0)
			{
				volume_bg = 0;
			}
			else if(volume_bg > 100)
			{
				volume_bg = 100;
			}
			// Writes the clamped value back, so typing 150 shows 100 on the next frame.
			volumeBg = volume_bg+"";
			if(GUILayout.Button("music volume", GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio)))
			{
				// Maps 0 to 100 onto 0.0 to 1.0, e.g. 50 becomes 0.5.
				G_MusicManager.bgVolume(volume_bg*1.0f/100.0f);
			}
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			volumeEffect = GUILayout.TextField(volumeEffect, GUILayout.Width(60*scaleRatio), GUILayout.Height(50*scaleRatio));
			int volume_effect = int.Parse(volumeEffect);
			if(volume_effect < 0)
			{
				volume_effect = 0;
			}
			else if(volume_effect > 100)
			{
				volume_effect = 100;
			}
			volumeEffect = volume_effect+"";
			if(GUILayout.Button("effect volume", GUILayout.Width(100*scaleRatio), GUILayout.Height(50*scaleRatio)))
			{
				G_MusicManager.effectVolume(volume_effect*1.0f/100.0f);
			}
			GUILayout.EndHorizontal();
		}
	}

	/// <summary>
	/// Rebuilds the static name list from a zone list, reading each name through the Zone type.
	/// </summary>
	public static void refreshServerList(ArrayList zoneList)
	{
		int server_count = zoneList.Count;
		// An empty list leaves the previous names in place instead of clearing them.
		if(server_count > 0)
		{
			serverNamelist = new string[server_count];
			for(int i = 0; i < server_count; i ++)
			{
				serverNamelist[i] = (zoneList[i] as Zone).getName() ;
			}
		}
	}

	public int selectServerIndex;	

	/// <summary>
	/// Draws the bullet-curtain test toggle only while BulletCurtain has an instance; the label
	/// reflects the current isTestSend state and a press flips it.
	/// </summary>
	private void gui_danmu(){
		if (BulletCurtain.getInstance () != null) {
			if (GUILayout.Button (BulletCurtain.getInstance ().isTestSend ? "¹Ø±ÕµØÁÑ" : "¿ªÆôµØÁÑ")) {
				BulletCurtain.getInstance ().SetTestSend (!BulletCurtain.getInstance ().isTestSend);
			}
		}
	}

}
