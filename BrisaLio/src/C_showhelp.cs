/*
 * Shows or hides its own GameObject; show ignores the id passed in.
 */
using UnityEngine;

public class C_showhelp : MonoBehaviour
{
    public void show(int id)
    {
        base.gameObject.SetActive(true);
    }

    public void hide()
    {
        base.gameObject.SetActive(false);
    }
}
