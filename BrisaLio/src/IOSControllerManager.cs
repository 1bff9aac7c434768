/*
 * Polls for joystick presence and turns gamepad buttons and axes into static flags that other code
 * reads. Awake stores the instance, keeps its object across scene loads and starts a coroutine
 * that sets CONNECTED from Input.GetJoystickNames every five seconds. Update does nothing until
 * CONNECTED is true; after that, each frame it sets or clears down flags for A, B, X, Y, L1, R1,
 * PAUSE and the two axes. L1 and R1 act as modifiers: a face button pressed while one is held sets
 * a combination flag that stays set until that shoulder button is released.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IOSControllerManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so getInstants returns null until an instance has awoken, and a later instance
	/// replaces an earlier one.
	/// </summary>
	private static IOSControllerManager Instants = null;

	public static bool CONNECTED;

	public static bool IOSC_A_DOWN;

	public static bool IOSC_B_DOWN;

	public static bool IOSC_X_DOWN;

	public static bool IOSC_Y_DOWN;

	public static bool IOSC_L1_DOWN;

	/// <summary>
	/// Cleared when L1 goes down and set when A, B, X or Y is pressed while L1 is held; releasing
	/// L1 does not reset it.
	/// </summary>
	public static bool IOSC_L1_ONLY_DOWN_UP;

	public static bool IOSC_L1_DOWN_WITH_A;

	public static bool IOSC_L1_DOWN_WITH_B;

	public static bool IOSC_L1_DOWN_WITH_X;

	public static bool IOSC_L1_DOWN_WITH_Y;

	public static bool IOSC_R1_DOWN;

	public static bool IOSC_R1_ONLY_DOWN_UP;

	public static bool IOSC_R1_DOWN_WITH_A;

	public static bool IOSC_R1_DOWN_WITH_B;

	public static bool IOSC_R1_DOWN_WITH_X;

	public static bool IOSC_R1_DOWN_WITH_Y;

	public static bool IOSC_UP;

	public static bool IOSC_DOWN;

	public static bool IOSC_LEFT;

	public static bool IOSC_RIGHT;

	public static bool IOSC_PAUSE;

	public static int skill_page_index;

	/// <summary>
	/// Replaced with "connected" or "disconnected" on each change of connection state, with the
	/// name of each pressed button appended, so it grows until the next change.
	/// </summary>
	private string controller_label = string.Empty;

	private string x_label = string.Empty;

	private string y_label = string.Empty;

	private IEnumerator CheckForControllers()
	{
		// When player_dev_model is 4 or lower the coroutine ends at once, CONNECTED stays false
		// and Update never reads input.
		if (PlayerDevID.getInstants().player_dev_model > 4)
		{
			while (true)
			{
				string[] controllers = Input.GetJoystickNames();
				// Only a change of state is acted on, so the label is not rewritten every poll.
				if (!CONNECTED && controllers.Length > 0)
				{
					CONNECTED = true;
					this.controller_label = "connected";
				}
				else if (CONNECTED && controllers.Length == 0)
				{
					CONNECTED = false;
					this.controller_label = "disconnected";
				}
				// Connecting or unplugging a controller can take up to five seconds to show in
				// CONNECTED.
				yield return new WaitForSeconds(5f);
			}
		}
	}

	private void Awake()
	{
		IOSControllerManager.Instants = this;
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		// The coroutine runs on this component, and DontDestroyOnLoad keeps it polling across
		// scene changes.
		base.StartCoroutine(this.CheckForControllers());
	}

	public static IOSControllerManager getInstants()
	{
		return IOSControllerManager.Instants;
	}

	private void Update()
	{
		if (!IOSControllerManager.CONNECTED)
		{
			return;
		}
		if (Input.GetButtonDown("A"))
		{
			IOSControllerManager.IOSC_A_DOWN = true;
			// Order matters: holding L1 and then pressing A sets IOSC_L1_DOWN_WITH_A, but pressing
			// A first and then L1 sets no combination flag.
			if (IOSControllerManager.IOSC_L1_DOWN)
			{
				IOSControllerManager.IOSC_L1_ONLY_DOWN_UP = true;
				IOSControllerManager.IOSC_L1_DOWN_WITH_A = true;
			}
			if (IOSControllerManager.IOSC_R1_DOWN)
			{
				IOSControllerManager.IOSC_R1_ONLY_DOWN_UP = true;
				IOSControllerManager.IOSC_R1_DOWN_WITH_A = true;
			}
			this.controller_label += " A";
		}
		else if (Input.GetButtonUp("A"))
		{
			IOSControllerManager.IOSC_A_DOWN = false;
		}
		if (Input.GetButtonDown("B"))
		{
			IOSControllerManager.IOSC_B_DOWN = true;
			if (IOSControllerManager.IOSC_L1_DOWN)
			{
				IOSControllerManager.IOSC_L1_ONLY_DOWN_UP = true;
				IOSControllerManager.IOSC_L1_DOWN_WITH_B = true;
			}
			if (IOSControllerManager.IOSC_R1_DOWN)
			{
				IOSControllerManager.IOSC_R1_ONLY_DOWN_UP = true;
				IOSControllerManager.IOSC_R1_DOWN_WITH_B = true;
			}
			this.controller_label += " B";
		}
		else if (Input.GetButtonUp("B"))
		{
			IOSControllerManager.IOSC_B_DOWN = false;
		}
		if (Input.GetButtonDown("X"))
		{
			IOSControllerManager.IOSC_X_DOWN = true;
			if (IOSControllerManager.IOSC_L1_DOWN)
			{
				IOSControllerManager.IOSC_L1_ONLY_DOWN_UP = true;
				IOSControllerManager.IOSC_L1_DOWN_WITH_X = true;
			}
			if (IOSControllerManager.IOSC_R1_DOWN)
			{
				IOSControllerManager.IOSC_R1_ONLY_DOWN_UP = true;
				IOSControllerManager.IOSC_R1_DOWN_WITH_X = true;
			}
			this.controller_label += " X";
		}
		else if (Input.GetButtonUp("X"))
		{
			IOSControllerManager.IOSC_X_DOWN = false;
		}
		if (Input.GetButtonDown("Y"))
		{
			IOSControllerManager.IOSC_Y_DOWN = true;
			if (IOSControllerManager.IOSC_L1_DOWN)
			{
				IOSControllerManager.IOSC_L1_ONLY_DOWN_UP = true;
				IOSControllerManager.IOSC_L1_DOWN_WITH_Y = true;
			}
			if (IOSControllerManager.IOSC_R1_DOWN)
			{
				IOSControllerManager.IOSC_R1_ONLY_DOWN_UP = true;
				IOSControllerManager.IOSC_R1_DOWN_WITH_Y = true;
			}
			this.controller_label += " Y";
		}
		else if (Input.GetButtonUp("Y"))
		{
			IOSControllerManager.IOSC_Y_DOWN = false;
		}
		if (Input.GetButtonDown("L1"))
		{
			IOSControllerManager.IOSC_L1_DOWN = true;
			IOSControllerManager.IOSC_L1_ONLY_DOWN_UP = false;
			this.controller_label += " L1";
		}
		else if (Input.GetButtonUp("L1"))
		{
			// The four combination flags are cleared here, so isL1DownWithOther can only be true
			// while L1 is held.
			IOSControllerManager.IOSC_L1_DOWN = false;
			IOSControllerManager.IOSC_L1_DOWN_WITH_A = false;
			IOSControllerManager.IOSC_L1_DOWN_WITH_B = false;
			IOSControllerManager.IOSC_L1_DOWN_WITH_X = false;
			IOSControllerManager.IOSC_L1_DOWN_WITH_Y = false;
		}
		if (Input.GetButtonDown("R1"))
		{
			IOSControllerManager.IOSC_R1_DOWN = true;
			IOSControllerManager.IOSC_R1_ONLY_DOWN_UP = false;
			this.controller_label += " R1";
		}
		else if (Input.GetButtonUp("R1"))
		{
			IOSControllerManager.IOSC_R1_DOWN = false;
			IOSControllerManager.IOSC_R1_DOWN_WITH_A = false;
			IOSControllerManager.IOSC_R1_DOWN_WITH_B = false;
			IOSControllerManager.IOSC_R1_DOWN_WITH_X = false;
			IOSControllerManager.IOSC_R1_DOWN_WITH_Y = false;
		}
		if (Input.GetButtonDown("PAUSE"))
		{
			IOSControllerManager.IOSC_PAUSE = true;
			this.controller_label += " PAUSE";
		}
		else if (Input.GetButtonUp("PAUSE"))
		{
			IOSControllerManager.IOSC_PAUSE = false;
		}
		// A positive LEFT_RIGHT value sets IOSC_LEFT and a negative one sets IOSC_RIGHT; both
		// flags clear only on a frame where the raw value is exactly 0, so going from 1 to -1 with
		// no 0 between leaves both set.
		float axisRaw = Input.GetAxisRaw("LEFT_RIGHT");
		float axisRaw2 = Input.GetAxisRaw("UP_DOWN");
		if (axisRaw > 0f)
		{
			IOSControllerManager.IOSC_LEFT = true;
		}
		else if (axisRaw < 0f)
		{
			IOSControllerManager.IOSC_RIGHT = true;
		}
		else
		{
			IOSControllerManager.IOSC_LEFT = false;
			IOSControllerManager.IOSC_RIGHT = false;
		}
		// UP_DOWN works the same way: positive sets IOSC_UP, negative sets IOSC_DOWN, and only 0
		// clears both.
		if (axisRaw2 > 0f)
		{
			IOSControllerManager.IOSC_UP = true;
		}
		else if (axisRaw2 < 0f)
		{
			IOSControllerManager.IOSC_DOWN = true;
		}
		else
		{
			IOSControllerManager.IOSC_UP = false;
			IOSControllerManager.IOSC_DOWN = false;
		}
	}

	/// <summary>
	/// True once any face button has been pressed since L1 went down, until L1 is released.
	/// </summary>
	public bool isL1DownWithOther()
	{
		return IOSControllerManager.IOSC_L1_DOWN_WITH_A || IOSControllerManager.IOSC_L1_DOWN_WITH_B || IOSControllerManager.IOSC_L1_DOWN_WITH_X || IOSControllerManager.IOSC_L1_DOWN_WITH_Y;
	}

	public bool isR1DownWithOther()
	{
		return IOSControllerManager.IOSC_R1_DOWN_WITH_A || IOSControllerManager.IOSC_R1_DOWN_WITH_B || IOSControllerManager.IOSC_R1_DOWN_WITH_X || IOSControllerManager.IOSC_R1_DOWN_WITH_Y;
	}
}
