/*
 * Pins this transform each frame to a bone's world position and Euler rotation. Unless one is set
 * in the Inspector, the bone is the Spine1 bone under the sibling MainBone.
 */
using UnityEngine;

public class Z_TestChiBang : MonoBehaviour {
	private Transform MainBone_tran;
	public Transform same_tran;

	private Transform my_tran;
	
	// Use this for initialization
	void Start () {
		my_tran = transform;
		MainBone_tran = transform.parent.FindChild("MainBone");
		if(same_tran==null)
		{
			same_tran = MainBone_tran.FindChild("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1");		
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(same_tran==null)
			return;
		my_tran.position = same_tran.position;
		my_tran.eulerAngles = same_tran.eulerAngles;
	}
}
