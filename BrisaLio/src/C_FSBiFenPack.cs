/*
 * Shows the score label as "left : right" when the match has started, so 3 and 1 give "3 : 1".
 * Otherwise it hides the object.
 */
using UnityEngine;

public class C_FSBiFenPack : MonoBehaviour {
    //标签
    public UILabel m_bifen;


    public void show(bool isstart,int leftfen, int rightfen)
    {
        if (isstart)
        {
            m_bifen.text = leftfen + " : " + rightfen;
            gameObject.SetActive(true);
        }
        else
        {
            hide();
        }
    }
    public void hide()
    {
        gameObject.SetActive(false);
    }
}
