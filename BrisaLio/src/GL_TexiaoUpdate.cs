/*
 * Shows the first child only while this object's world x lies strictly between the two fixed
 * bounds, and hides it otherwise, checked every frame.
 */
using UnityEngine;

public class GL_TexiaoUpdate : MonoBehaviour
{
    void Update()
    {
        if ((-9824.012f < transform.position.x) && (transform.position.x < (-9632.012f)))
        {
            transform.GetChild(0).gameObject.SetActive(true);

        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
