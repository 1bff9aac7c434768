/*
 * Plays an animation that follows a target's local position at a fixed offset of (0, 100, -1000),
 * and destroys its own object once the animation stops. showAnim with a null target only stores it
 * and starts nothing.
 */
using UnityEngine;

public class G_VectoryEffect : MonoBehaviour {

	public Animation animation;
	public Transform target;
	private bool isCheckEnd;
	public void showAnim(Transform target){
		this.target = target;
		if (null != target) {
			transform.localScale = new Vector3(12, 12, 1);
			animation.Play();
			transform.localPosition = target.localPosition + new Vector3(0, 100, -1000);
			isCheckEnd = true;
		}
	}

	/// <summary>
	/// Runs every frame after showAnim; destruction waits until animation.isPlaying turns false.
	/// </summary>
	public void endHandler(){
		if (!animation.isPlaying)
		{
			isCheckEnd = false;
			Destroy(this.gameObject);
		}
	}

	// Update is called once per frame
	void Update () {
		if (null != target) {
			transform.localPosition = target.localPosition + new Vector3(0, 100, -1000);
		}
		if(isCheckEnd){
			endHandler();
		}
	}
}
