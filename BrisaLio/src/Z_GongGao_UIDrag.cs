/*
 * Tracks swipe direction: a press resets dir to 0, and a drag step of more than 5 units sideways
 * sets it to 1 or -1.
 */
using UnityEngine;

public class Z_GongGao_UIDrag : MonoBehaviour
{
	public Z_GongGao_UIManager gonggao_uimanager;
	private int dir = 0;
	void Start ()
	{

		
	}
	
	
	void OnDrag(Vector2  drag_v2){
		if(Mathf.Abs(drag_v2.x)>5)
		{
		     if(drag_v2.x > 0){
				dir = 1;	
			 }else{
				dir = -1;
			 }			
		}
	}
	void OnPress(bool isPress){
		if(isPress){
			dir = 0;
		}
	}
}
