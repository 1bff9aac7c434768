/*
 * After waiting waitTime seconds, enables the NGUI UIAnchor and points it at the camera of a
 * UIRoot. bulletroot takes the root named BulletCurtain, and mainroot takes any other root. Roots
 * come from FindObjectsOfType in no set order, so with several other roots mainroot takes
 * whichever is listed first.
 */
using UnityEngine;
using System.Collections;

namespace GalvaTra
{
    /// <summary>
    /// 本tools只能用于NGUI的UIanchor组件
    /// </summary>
    public class TrailerTools_FindUIMainCamera : MonoBehaviour
    {
        public enum enum_type
        {
            mainroot,
            bulletroot
        }

        public UIAnchor anchor;

        public enum_type rootType;

        public float waitTime = 0.05f;
        IEnumerator Start()
        {
            // The search runs only after this delay, so roots created during it are found.
            yield return new WaitForSeconds(waitTime);
            if (anchor == null)
            {
                anchor = GetComponent<UIAnchor>();
            }
            anchor.enabled = true;

            //假设当前场景没有公屏弹幕相机，正常找相机
            UIRoot[] roots = FindObjectsOfType<UIRoot>();
            for (int i = 0; i < roots.Length; i++)
            {
                if (roots[i].name.Equals("BulletCurtain"))
                {
                    if (rootType == enum_type.bulletroot)
                    {
                        anchor.uiCamera = roots[i].gameObject.GetComponentInChildren<UICamera>().camera;
                        break;
                    }
                }
                else
                {
                    if (rootType == enum_type.mainroot)
                    {
                        anchor.uiCamera = roots[i].gameObject.GetComponentInChildren<UICamera>().camera;
                        break;
                    }
                }
            }
        }
    }

}
