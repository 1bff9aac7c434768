/*
 * Moves the object sideways at a steady speed and wraps it around. Direction 0 moves left and
 * jumps to RightPosition after passing LeftPosition. Direction 1 does the reverse. Every wrap
 * resets y and z to the values captured in Start.
 */
using UnityEngine;

public class G_CloudManager : MonoBehaviour {

    private Vector3 StartPosition;//origi position  

    public  float LeftPosition;
    public  float RightPosition;     //两个点的位置

    private Transform tranformf;

    /// <summary>  
    /// speed  
    /// </summary>  
    public float MoveSpeed;
    public int fangxiang;

    void Start()
    {
        tranformf = transform;
        StartPosition = tranformf.localPosition;
    }

    void Update()
    {
        // Any other value of fangxiang leaves the object still.
        switch (fangxiang)
        {
            case 0:
                // Speed is scaled by 100 per second. With MoveSpeed 0.5 the object moves 50 units
                // left each second, since Vector3.left.x is -1.
                tranformf.localPosition += new Vector3(Vector3.left.x * Time.deltaTime * MoveSpeed *100, 0, 0);
                if (tranformf.localPosition.x < LeftPosition)
                {
                    tranformf.localPosition = new Vector3(RightPosition, StartPosition.y, StartPosition.z);
                }
                break;
            case 1:
                tranformf.localPosition += new Vector3(Vector3.right.x * Time.deltaTime * MoveSpeed *100, 0, 0);
                if (tranformf.localPosition.x > RightPosition)
                {
                    tranformf.localPosition = new Vector3(LeftPosition, StartPosition.y, StartPosition.z);
                }

                break;
        }
    }
}
