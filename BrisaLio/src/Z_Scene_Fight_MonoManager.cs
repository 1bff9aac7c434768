/*
 * When the fight scene starts, spawns the player prefab chosen by Const.PLAYER_KIND, starts its
 * network transform sending, names it "player" and adds a press controller.
 */
using UnityEngine;

public class Z_Scene_Fight_MonoManager : MonoBehaviour {
    Z_Player_Model_PressController player_press_control;
	void Start () {
		initPlayer();
	}
    /// <summary>
    /// Spawns the local player prefab based on Const.PLAYER_KIND.
    /// </summary>
    private void initPlayer()
    {
        GameObject go = null;

            if (Const.PLAYER_KIND == Const.PLAYER_KIND_XSS)
            {
                go = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Player_XS")) as GameObject;
                // The sender is added before SendMessage because StartSendTransform reaches only
                // components already on the object.
                go.AddComponent("NetworkTransformSender");
                go.SendMessage("StartSendTransform");
            }
            else if (Const.PLAYER_KIND == Const.PLAYER_KIND_CK)
            {
                go = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Player_Model_CK")) as GameObject;
                go.AddComponent("NetworkTransformSender");
                go.SendMessage("StartSendTransform");
            }
        // go stays null when PLAYER_KIND is neither 1 nor 2.
        go.name = "player";
        // The field is set only here, so the controller is added only on the first call.
        if (player_press_control == null)
        {
            player_press_control = go.AddComponent<Z_Player_Model_PressController>();
        }
    }
}
