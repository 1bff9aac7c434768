/*
 * Plays an occasional idle variation by setting the animator's state parameter to 1 after a random
 * wait in stand01.
 */
using UnityEngine;

public class Z_Scenery_sdm : MonoBehaviour {

	public Animator Body_Animator;
	public AnimatorStateInfo currentStateInfo; 
	private float count_time;
	private float max_time = 20;
	
	void Start () {
	}

	void Update () {
		currentStateInfo = Body_Animator.GetCurrentAnimatorStateInfo(0);
		//检查当前状态名称
		if(currentStateInfo.IsName("stand01"))
		{
			count_time += Time.deltaTime;	
			if(count_time >= max_time)
			{
				// The int overload excludes the upper bound, so the next wait is 20 to 39 seconds.
				max_time = Random.Range(20,40);
				count_time = 0;
				Body_Animator.SetInteger("state",1);
			}
		}else{
			// Clearing state once stand01 is left keeps the variation from firing again at once.
			if(Body_Animator.GetInteger("state")==1)
			{
				Body_Animator.SetInteger("state",0);
			}
		}
	}
}
