/*
 * Moves an object between its starting local position and a point hight units above it, at speed
 * units per second. In up-and-down mode the target switches when the object reaches either end. In
 * the other two modes the object snaps back to the start on reaching the top and rises again.
 */
using UnityEngine;

    public class Z_SceneAni_StonePiao : MonoBehaviour
    {
        public enum PIAO_TYPE
        {
            PIAO_TYPE_UP_AND_DOWN = 0,
            PIAO_TYPE_UP = 1,
            PIAO_TYPE_DOWN = 2,
        }
        public PIAO_TYPE piao_type;

        Transform myTransform;
        Vector3 base_pos;
        Vector3 other_pos;

        Vector3 end_pos;

        public float speed = 10f;

        public float hight = 10f;

        void Start()
        {
            myTransform = this.transform;
            base_pos = myTransform.localPosition;
            other_pos = new Vector3(myTransform.localPosition.x, myTransform.localPosition.y + hight,myTransform.localPosition.z);
            end_pos = other_pos;
        }
        void Update()
        {
            if (piao_type == PIAO_TYPE.PIAO_TYPE_UP_AND_DOWN)
            {
                // Exact float equality works here because MoveTowards returns the target itself
                // once the remaining distance fits within one step.
                if (myTransform.localPosition.y == other_pos.y)
                {
                    end_pos = base_pos;
                }
                if (myTransform.localPosition.y == base_pos.y)
                {
                    end_pos = other_pos;
                }
            }
            else if (piao_type == PIAO_TYPE.PIAO_TYPE_UP)
            {
                if (myTransform.localPosition.y == other_pos.y)
                {
                    myTransform.localPosition = base_pos;
                }
            }
            else if (piao_type == PIAO_TYPE.PIAO_TYPE_DOWN)
            {
                if (myTransform.localPosition.y == other_pos.y)
                {
                    myTransform.localPosition =  base_pos ;
                }
            }


            myTransform.localPosition = Vector3.MoveTowards(myTransform.localPosition, end_pos, speed * Time.deltaTime);

        }

    }
