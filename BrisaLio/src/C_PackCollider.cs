/*
 * Keeps two callbacks handed in through Init and bumps a public counter once when the component
 * starts.
 */
using UnityEngine;
using System;

public class C_PackCollider : MonoBehaviour
{
    public int S_RoleDropCout = -1;

    private System.Action m_dropother;
    private System.Action m_dropremove;
    // Use this for initialization
    void Start ()
    {
        // From the default of -1 this leaves the counter at 0, unless the inspector gives another
        // start value.
        S_RoleDropCout += 1;
    }

    // Update is called once per frame
    void Update ()
    {
    }

    public void Init(System.Action dropother, System.Action dropremove)
    {
        m_dropother = dropother;
        m_dropremove = dropremove;
    }

    void OnClick()
    {
    }

    void OnDrop(GameObject drag)
    {
    }
}
