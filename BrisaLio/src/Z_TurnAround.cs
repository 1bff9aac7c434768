/*
 * Spins its object about the local z axis at speed degrees per second, keeping the current x and y
 * rotation each frame.
 */
using UnityEngine;

public class Z_TurnAround : MonoBehaviour
{
	
	public float speed;

    private float z_angle = 0;

    private Transform myTransform;

    void Start()

    {

        myTransform = transform;

    }

	void Update ()
    {
        z_angle = z_angle + speed *Time.deltaTime;
        myTransform.localEulerAngles = new UnityEngine.Vector3(myTransform.localEulerAngles.x, myTransform.localEulerAngles.y, z_angle);
	}
}
