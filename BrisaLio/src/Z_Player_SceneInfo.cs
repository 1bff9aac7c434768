/*
 * Holds the player's current scene ID; setting it first reports the change over the network, then
 * stores it locally.
 */
using UnityEngine;

public class Z_Player_SceneInfo {

    //当前场景ID
    public int Scene_ID;

    public Z_Player_SceneInfo(){
    
    }

    public int getScene_ID(){
        return Scene_ID;
    }

    public void setScene_ID(int id){
        NetworkManager.getInstants ().PlayerSceneInfo (Z_Player_Manager.getInstants ().getU_id (), id, "ChangeScene");
        
        Scene_ID = id;
    }
}
