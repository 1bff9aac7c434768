/*
 * show and hide only activate or deactivate this object; the two sprite fields are not used by
 * this code.
 */
using UnityEngine;
//左边的指引
public class C_LeftGuide : MonoBehaviour
{
    public UISprite m_rightbg;
    public UISprite m_leftbg;

    void Start()
    {

    }
    public void show()
    {
        this.gameObject.SetActive(true);
    }
    public void hide()
    {
        this.gameObject.SetActive(false);
    }
}
