/*
 * Show takes a score and an index but, like Start and Update, does nothing.
 */
using UnityEngine;

public class Z_Tip_LvZhandouli : MonoBehaviour {
    // Use this for initialization
    void Start ()
    {

    }

    public void Show(int up_score,int i = 0)
    {

    }

    void Update()
    {

    }
}
