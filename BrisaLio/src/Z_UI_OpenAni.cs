/*
 * Pops a UI object open. ShowUIAnim shrinks it to 0.1 scale and plays a sound, then Update grows
 * it toward scale 1 at 5 units per second, which takes about 0.18 seconds. When it arrives, the
 * scale is set to exactly one.
 */
using UnityEngine;

public class Z_UI_OpenAni : MonoBehaviour {


	// Use this for initialization
	void Start () 
	{
		
	}
	
	bool isShowUIAnim = false;
	
	public void ShowUIAnim()
	{
		isShowUIAnim = true;
		
		transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		
		G_MusicManager.playEffectMusic("sys104", true);
	}
	
    // Update is called once per frame
    void Update()
	{
		if(isShowUIAnim)
		{
			transform.localScale = Vector3.MoveTowards(transform.localScale,Vector3.one,5*Time.deltaTime);
			
			if(transform.localScale.x == 1)
			{
				isShowUIAnim = false;
				
				transform.localScale = Vector3.one;
			}
		}
    }
}
