/*
 * BackButton restores actor control and hides the menu by moving it to local x 10000; Start must
 * run first to cache the transform.
 */
using UnityEngine;

public class Z_Npc_FuncMenu_Manager : MonoBehaviour
{
   private Transform myTransform;
	// Use this for initialization
	void Start ()
	{
        myTransform = transform;
	    
	}

    public void BackButton()
    {
        Const.setGameActorControl(true);
        myTransform.localPosition = new Vector3(10000, myTransform.localPosition.y, myTransform.localPosition.z);
    }

}
