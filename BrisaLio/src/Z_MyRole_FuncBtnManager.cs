/*
 * Marks the button at index as selected and all others as unselected. An index outside the array
 * leaves every button unselected.
 */
using UnityEngine;

public class Z_MyRole_FuncBtnManager : MonoBehaviour {

	public Z_MyRole_FuncBtn[] funcbtns;
	// Use this for initialization
	void Start () {
	
	}

	public void ClickFuncBtns(int index)
	{
		for (int i=0;i<funcbtns.Length;i++) 
		{
			if(i==index)
			{
				funcbtns[index].Init(true);
			}
			else
			{
				funcbtns[i].Init(false);
			}

		}
	}
}
