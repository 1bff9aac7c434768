/*
 * Fades a label out by lowering its alpha with elapsed time. piaofeiOver resets the timer,
 * position, scale and alpha, then deactivates the object.
 */
using UnityEngine;


public class GL_UIAnimator : MonoBehaviour
{
    public UILabel label;
    
    private float m_ftime;
    void Start()
    {
    }

    void Update()
    {
        m_ftime += Time.deltaTime;

        // Alpha is 1 minus elapsed seconds, e.g. 0.75 after 0.25 s.
        label.color = new Color(label.color.r, label.color.g, label.color.b, 1 - m_ftime);
    }

    public void piaofeiOver()
    {
        m_ftime = 0;
    transform.position = new Vector3(160, 80, -10);

    transform.localScale = Vector3.one;
    label.color = new Color(label.color.r, label.color.g, label.color.b, 1);

        gameObject.SetActive(false);
    }

  
}
