/*
 * Shows or hides the timed-event countdown object, changing the active state only when it differs.
 */
using UnityEngine;

//整点活动使用，快要结束倒计时结束
public class Z_FightUI_TimeOver : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	    
	}

    public void show()
    {
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }
    }

    public void hide()
    {
        if (this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(false);
        }
    }

}
