/*
 * Scales the object by 100 once at Start when isNeed100 is set.
 */
using UnityEngine;

public class Z_Need100Scale : MonoBehaviour {

    public bool isNeed100 = false;

    void Start()
    {
        if (isNeed100)
        {
            transform.localScale = new Vector3(100, 100, 100);
        }
    }
}
