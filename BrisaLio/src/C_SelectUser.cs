/*
 * Shows and hides its own GameObject; the button handlers change no state and call nothing else.
 */
using UnityEngine;

public class C_SelectUser : MonoBehaviour
{
    public UIInput m_input;

    public void show()
    {
        gameObject.SetActive(true);
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void SearchBtn()
    {

    }

    public void AlliaBtn()
    {

        Vector3 p = new Vector3(115f, 0f, -15f);
    }

    public void UserBtn()
    {
        Vector3 p = new Vector3(115f, 0f, -15f);
    }
}
