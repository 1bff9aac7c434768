using UnityEngine;

//action curve finished then destroy gameobject
public class G_CurverAnimDestroy : MonoBehaviour {
	public float durationTime ;
	
	void Start(){
		// Destroys the object durationTime seconds after Start; 0 means the next frame.
		Invoke("autoDestroy",durationTime);
	}
	
	void autoDestroy(){
		Destroy(gameObject);
	}
}
