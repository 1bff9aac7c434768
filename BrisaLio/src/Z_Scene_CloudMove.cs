/*
 * Scrolls an object along x at a constant speed and wraps it to the opposite bound, keeping its
 * starting y and z, so it drifts in a loop.
 */
using UnityEngine;

public class Z_Scene_CloudMove : MonoBehaviour {
	private Vector3 StartPosition;
	public float LeftPosition;
	public float RightPosition;
	
	private Transform tranformf;

	public float MoveSpeed;
	public int fangxiang;

	public bool useLocalPostion;
	// Use this for initialization
	void Start () {
		tranformf = this.transform;
		if(useLocalPostion)
		{
			StartPosition = tranformf.localPosition;
		}else{
			StartPosition = tranformf.position;
		}
		// Inspector values are in hundredths. For example, LeftPosition -500 becomes -5, and
		// MoveSpeed 5 becomes 0.05, which Update scales by 1000 to 50 units per second.
		LeftPosition = LeftPosition/100;
		RightPosition = RightPosition/100;
		MoveSpeed = MoveSpeed/100;
	}
	
	// Update is called once per frame
	void Update () {
		// Direction 0 moves left and wraps to RightPosition, and 1 moves right and wraps to
		// LeftPosition. Any other value leaves the object still.
		switch(fangxiang)
		{
		case 0:
			tranformf.Translate(Vector3.left.x * Time.deltaTime * MoveSpeed * 1000, 0, 0);
			if(useLocalPostion)
			{
				if(tranformf.localPosition.x < LeftPosition)
				{
					tranformf.localPosition = new Vector3(RightPosition, StartPosition.y,StartPosition.z);
				}
			}
			else{
				if(tranformf.position.x < LeftPosition)
				{
					tranformf.position = new Vector3(RightPosition, StartPosition.y,StartPosition.z);
				}
			}
			break;
			
		case 1:
			tranformf.Translate(Vector3.right.x * Time.deltaTime * MoveSpeed * 1000, 0, 0);
			if(useLocalPostion)
			{
				if(tranformf.localPosition.x > RightPosition)
				{
					tranformf.localPosition = new Vector3(LeftPosition, StartPosition.y,StartPosition.z);
				}
			}
			else{
				if(tranformf.position.x > RightPosition)
				{
					tranformf.position = new Vector3(LeftPosition, StartPosition.y,StartPosition.z);
				}
			}
			break;
		}
        
	}
}
