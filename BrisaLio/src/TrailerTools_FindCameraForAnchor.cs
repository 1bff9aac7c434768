/*
 * At start, points the NGUI UIAnchor on this object at the camera of the nearest UICamera in its
 * parents. It does nothing if no anchor is found; time is not read here.
 */
using UnityEngine;

/// <summary>
/// 本tools只能用于NGUI的UIanchor组件
/// </summary>
public class TrailerTools_FindCameraForAnchor : MonoBehaviour {
    public UIAnchor anchor;
    public float time = 1f;
    void Start()
    {
        if (anchor == null)
        {
            anchor = GetComponent<UIAnchor>();
        }
        if (anchor == null) return;
        anchor.uiCamera = gameObject.GetComponentInParent<UICamera>().camera;
    }
}
