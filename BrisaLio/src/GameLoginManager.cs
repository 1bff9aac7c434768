using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LoginManage;

/// <summary>
/// Starts the game: the login state machine that the first scene holds. It is kept across scenes,
/// runs the current step's onEnter as a coroutine, asks IsFinish every frame and then moves on:
/// config -> loginzone -> loadtable -> (teachlevel for a new device | login -> notice -> game).
/// Logout (G_SceneManager.toMainMenu) calls reloadGame, which runs the machine again from config.
/// </summary>
public class GameLoginManager : MonoBehaviour
{
	public enum enum_statename
	{
		none,
		config,
		loginzone,
		loadtable,
		teachlevel,
		login,
		notice,
		game,
	}

	private static GameLoginManager instance;

	public static GameLoginManager getInstane()
	{
		return instance;
	}

	private enum_statename currentStateName = enum_statename.none;
	private LoginState currentState;
	// Steps are made once and reused, so a step keeps its own fields between runs.
	private Dictionary<enum_statename, LoginState> stateList = new Dictionary<enum_statename, LoginState>();
	private bool isReload = false;

	public enum_statename CurrentStateName
	{
		get
		{
			return currentStateName;
		}
	}

	void Awake()
	{
		// The first scene is loaded again on logout; the manager already kept wins and the copy that
		// comes with the scene removes itself.
		if (instance != null && instance != this)
		{
			Destroy(this);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		stateList.Add(enum_statename.config, new State_Config());
		stateList.Add(enum_statename.loginzone, new State_LoginZone());
		stateList.Add(enum_statename.loadtable, new State_LoadTable());
		stateList.Add(enum_statename.teachlevel, new State_TeachLevel());
		stateList.Add(enum_statename.login, new State_Login());
		stateList.Add(enum_statename.notice, new State_Notice());
		stateList.Add(enum_statename.game, new State_Game());
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	void Start()
	{
		if (instance != this)
		{
			return;
		}
		changeState(enum_statename.config);
	}

	void Update()
	{
		if (instance != this)
		{
			return;
		}
		if (isReload)
		{
			isReload = false;
			changeState(enum_statename.config);
			return;
		}
		if (currentState != null && currentState.IsFinish())
		{
			changeState(getNextState());
		}
	}

	private enum_statename getNextState()
	{
		switch (currentStateName)
		{
		case enum_statename.config:
			return enum_statename.loginzone;
		case enum_statename.loginzone:
			return enum_statename.loadtable;
		case enum_statename.loadtable:
			// fristStage comes with the loadDevID reply: a new device plays the teaching level first.
			if (PlayerDevID.getInstants().fristStage)
			{
				return enum_statename.teachlevel;
			}
			return enum_statename.login;
		case enum_statename.login:
			return enum_statename.notice;
		case enum_statename.notice:
			return enum_statename.game;
		}
		// After the teaching level its onExit goes back to the main menu, which reloads the game.
		return enum_statename.config;
	}

	private void changeState(enum_statename stateName)
	{
		LoginState lastState = currentState;
		currentState = null;
		StopAllCoroutines();
		if (lastState != null)
		{
			lastState.onExit();
			// onExit may have gone back to the main menu (State_TeachLevel); the reload then starts the
			// machine again on the next frame.
			if (isReload)
			{
				return;
			}
		}
		Debug.Log("GameLoginManager state:" + currentStateName + " -> " + stateName);
		currentStateName = stateName;
		currentState = stateList[stateName];
		StartCoroutine(currentState.onEnter());
	}

	/// <summary>
	/// Called when the teaching level is left (G_SceneManager.leaveFight) while it is the current step.
	/// </summary>
	public void onTeachLevelFinish()
	{
		State_TeachLevel teachLevel = currentState as State_TeachLevel;
		if (teachLevel != null)
		{
			teachLevel.OnFinishTeachLevel();
		}
	}

	/// <summary>
	/// Called on logout right after the main menu scene is asked for. The current step is dropped
	/// without its onExit and the machine starts again from config on the next frame, when the
	/// reloaded scene brings its LoginZoneManager and MainMenuManager.
	/// </summary>
	public void reloadGame()
	{
		StopAllCoroutines();
		currentState = null;
		currentStateName = enum_statename.none;
		isReload = true;
	}
}
