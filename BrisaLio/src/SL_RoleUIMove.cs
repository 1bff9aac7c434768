/*
 * Moves UI objects on and off screen by setting local positions. SetZhanDouLiNumber toggles a
 * number object between a visible spot and a far-off one, and ResetUI parks this object off to the
 * right.
 */
using System;

using UnityEngine;

public class SL_RoleUIMove : MonoBehaviour
{

    public GameObject m_objZhanDouLiNumber;
    /// <summary>
    /// Starts false, so the first SetZhanDouLiNumber call shows the number.
    /// </summary>
    private bool m_bShow;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetZhanDouLiNumber()
    {
        // Only the object named "ZhanDouLiUI" toggles; calls on any other object do nothing.
        if (gameObject.name.Equals("ZhanDouLiUI"))
        {
            if (m_bShow)
            {
                m_objZhanDouLiNumber.transform.localPosition = new Vector3(1000.0f, 1000.0f, 0.0f);
                m_bShow = false;
            }
            else
            {
                m_objZhanDouLiNumber.transform.localPosition = new Vector3(5.761612f, -210.0f, -2.0f);            
                m_bShow = true;
            }

        }
    }

    public void ResetUI()
    {
        this.transform.localPosition = new Vector3(1000, 0, 0);
    }
} 
