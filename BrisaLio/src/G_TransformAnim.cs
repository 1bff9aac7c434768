using UnityEngine;

public class G_TransformAnim : MonoBehaviour {

	/// <summary>
	/// 速度
	/// </summary>
	public  float  speed = 0;

	/// <summary>
	/// 距离
	/// </summary>
	public float distance = 0;

	/// <summary>
	/// 是否进行动画
	/// </summary>
	public  bool isMove = false;

	/// <summary>
	/// 动画方式 true代表向左动 false代表向右动
	/// </summary>
	public bool isLeft = false;

	private float minX;

	private float maxX;
	// Use this for initialization
	void Awake () {		
		//end位置
		if(isLeft)
		{
			maxX = transform.localPosition.x;
			// Travel range is fixed at Awake, so changing distance later has no effect.
			minX = maxX - distance;
		}else{
			minX = transform.localPosition.x;
			maxX = minX + distance;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (isMove) {
			Vector3 pos = transform.localPosition;
			float x;
			if(isLeft)
			{
				x = pos.x - speed * Time.deltaTime;
			}else{
				x = pos.x + speed * Time.deltaTime;
			}
			// Clamps to the edge and reverses direction, making the object bounce.
			if(x < minX)
			{
				x = minX;
				isLeft = false;
			}
			if(x > maxX)
			{
				x = maxX;
				isLeft = true;
			}
			transform.localPosition = new Vector3(x, pos.y , pos.z);
		}
	}
}
