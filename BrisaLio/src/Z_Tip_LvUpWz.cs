/*
 * Level-up effect panel. Show makes the panel opaque and plays the animation, and Update fades it
 * while the animation plays, destroying the object at zero alpha. Hide only sets alpha to 0.
 */
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class Z_Tip_LvUpWz : MonoBehaviour {
    public Animation anim;
    private UIPanel panel;
    private bool isShow;
    // Use this for initialization
    void Start ()
    {

    }

    public void Hide()
    {
        if(null == panel)
        {
            panel = transform.GetComponent<UIPanel>();
        }
        panel.alpha = 0;
        isShow = false;
    }

    public void Show(int up_score = 0)
    {
        if (null == panel)
        {
            panel = transform.GetComponent<UIPanel>();
        }
        panel.alpha = 1;
        anim.Play();
        isShow = true;
    }

    void Update()
    {
        if(anim.isPlaying && null != panel && isShow)
        {
            // At 0.2 per second, a fade from 1 takes 5 seconds. MoveTowards lands exactly on 0, so
            // the equality check is reached. The fade pauses if the animation stops first.
            panel.alpha = Mathf.MoveTowards(panel.alpha, 0, 0.2f * Time.deltaTime);
            if (panel.alpha==0)
            {
                Destroy(gameObject);
            }
        }
    }
}
