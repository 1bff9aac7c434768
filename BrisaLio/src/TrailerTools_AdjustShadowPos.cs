/*
 * Keeps a shadow object under this transform, copying its world x and z each frame at a fixed
 * height of 0.02, and destroys the shadow along with this component. Init must be called first,
 * because Update returns early while myTr is unset.
 */
using UnityEngine;

public class TrailerTools_AdjustShadowPos : MonoBehaviour
{
    public Transform shadowTr;

    private Transform myTr;

    Vector3 targetPos;

    public void Init(Transform _sTr)
    {
        myTr = transform;
        shadowTr = _sTr;
    }

    void OnDestroy()
    {
        if (shadowTr != null)
        {
            GameObject.Destroy(shadowTr.gameObject);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (myTr == null || shadowTr == null)
        {
            return;
        }
        targetPos = myTr.position;
        targetPos.y = 0.02f;
        shadowTr.position = targetPos;
    }
}
