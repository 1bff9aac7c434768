/*
 * Moves eight buttons around an ellipse with half-axes longAxle (horizontal) and shortAxle
 * (vertical). rotation adds speed times the frame time to the angle rotationZ, and
 * refreshBtnPosition then places the eight buttons a quarter-pi apart, starting from that angle.
 * resetPostion puts the angle back to zero and places the buttons again. Each button's z is set to
 * half its y, so a button's depth follows its height on the ellipse.
 */
using UnityEngine;

public class G_RollingPanelManager : MonoBehaviour {
	
	public float  shortAxle;//短轴
	
	public float  longAxle;//长轴
	
	/// <summary>
	/// Current angle in radians, shared by rotation, resetPostion and refreshBtnPosition.
	/// </summary>
	private float rotationZ;
	
	public float speed=10f;//运动速度,也就是旋转速度，负值顺时针，正值逆时针旋转
	
	public Transform renMaiBtn;
	public Transform duMaiBtn;
	
	public Transform yinWeiBtn;
	public Transform yangWeiBtn;
	
	public Transform yinYueBtn;
	public Transform yangYueBtn;
	
	public Transform daiMaiBtn;
	public Transform chongMaiBtn;
	
	public bool isBtnClick = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// 让自身沿椭圆轨迹做匀速旋转运动
	/// </summary>
	void rotation () {
		
		rotationZ+=(speed*Time.deltaTime);
		// Once the angle goes past 2π it is set back to zero.
		if(rotationZ>2*Mathf.PI){
			rotationZ=0f;
		}
		refreshBtnPosition();
	}
	
	/// <summary>
	/// The offsets 0, 0.25π, up to 1.75π give eight evenly spaced slots, so the order of the
	/// buttons here fixes which slot each one takes.
	/// </summary>
	void refreshBtnPosition(){
		Vector2 temp = getPointAtEllipseForAngle(rotationZ);
		renMaiBtn.localPosition = new Vector3(temp.x,temp.y,temp.y/2f);
		
		temp = getPointAtEllipseForAngle(rotationZ + 0.25f*Mathf.PI);
		duMaiBtn.localPosition = new Vector3(temp.x,temp.y,temp.y/2f);
		
		temp = getPointAtEllipseForAngle(rotationZ + 0.5f*Mathf.PI);
		yinWeiBtn.localPosition = new Vector3(temp.x,temp.y,temp.y/2f);
		
		temp = getPointAtEllipseForAngle(rotationZ + 0.75f*Mathf.PI);
		yangWeiBtn.localPosition = new Vector3(temp.x,temp.y,temp.y/2f);
		
		temp = getPointAtEllipseForAngle(rotationZ + 1f*Mathf.PI);
		yinYueBtn.localPosition = new Vector3(temp.x,temp.y,temp.y/2f);
		
		temp = getPointAtEllipseForAngle(rotationZ + 1.25f*Mathf.PI);
		yangYueBtn.localPosition = new Vector3(temp.x,temp.y,temp.y/2f);
		
		temp = getPointAtEllipseForAngle(rotationZ + 1.5f*Mathf.PI);
		daiMaiBtn.localPosition = new Vector3(temp.x,temp.y,temp.y/2f);
		
		temp = getPointAtEllipseForAngle(rotationZ + 1.75f*Mathf.PI);
		chongMaiBtn.localPosition = new Vector3(temp.x,temp.y,temp.y/2f);
	}
	
	public void resetPostion(){
		rotationZ=0f;
		refreshBtnPosition();
	}
	
	
	/// <summary>
	/// 给定指定的角度,获得指定椭圆上的坐标
	/// </summary>
	/// <param name="angle">Angle.</param>
	public Vector2 getPointAtEllipseForAngle(float angle){
		// Folds a positive angle into the range 0 to 2π before the quadrant is chosen.
		angle %= (2*Mathf.PI);
		
		Vector2 targetPoint;
		
		float targetX;
		float targetY;
		int isPositiveX = 1;
		int isPositiveY = 1;
		
		// The quadrant sets the signs, so angle 0 lies on the left end of the ellipse and the
		// angle grows through the top, then the right, then the bottom.
		if (angle <= 0.5f*Mathf.PI){
			isPositiveX = -1;
			isPositiveY = 1;
		}else if(angle <= 1f*Mathf.PI){
			isPositiveX = 1;
			isPositiveY = 1;
		}else if(angle <= 1.5f*Mathf.PI){
			isPositiveX = 1;
			isPositiveY = -1;
		}else if(angle <= 2f*Mathf.PI){
			isPositiveX = -1;
			isPositiveY = -1;
		}
		float tan = Mathf.Tan(angle);
		// This is where the line y = x·tan(angle) meets the ellipse x²/long² + y²/short² = 1. At
		// angle 0, tan is 0, so x = longAxle, and the left sign gives (-longAxle, 0). Near π/2, x
		// tends to 0 and y tends to shortAxle.
		targetX = ((this.shortAxle*this.longAxle)/Mathf.Sqrt(this.shortAxle*this.shortAxle+tan*tan*this.longAxle*this.longAxle));
		// Only the size is kept here; the sign comes from the quadrant chosen above.
		targetY = Mathf.Abs(targetX*tan);
		targetPoint = new Vector2(targetX*isPositiveX,targetY*isPositiveY);
		return targetPoint;
	}
	
	
}
