/*
 * Lazily created singleton that keeps the current scene ID: initScene stores index as that ID and
 * GetCurrentSceneID returns it.
 */
using UnityEngine;

public class Z_Scene_Data_control
{

    private int CurrentSceneID;

    static public Z_Scene_Data_control Instants = null;
    static public Z_Scene_Data_control getInstants()
    {
        if (Instants == null)
        {
            Instants = new Z_Scene_Data_control();
        }
        return Instants;
    }

    public void initScene(int type, int index)
    {
        CurrentSceneID = index;

        return;
    }

    public int GetCurrentSceneID()
    {
        return CurrentSceneID;
    }

}
