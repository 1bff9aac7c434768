/*
 * Timed speech popup that sets its label, sizes its background from the text length, hides itself
 * after a set time, and copies a body transform's facing.
 */
using UnityEngine;

public class Z_PopManager : MonoBehaviour {

	public UILabel label;
	public UISprite bg_sp;
	private float last_time = 0;
	private Transform body_tran;
    private Transform myTransform;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Must run before the first Update, because Update reads myTransform and body_tran, which are
	/// set here.
	/// </summary>
	public void Init(string str,float time,int size,Transform m_body_tran)
	{
        myTransform = transform;
		last_time = time;
		label.text = str;
		label.transform.localScale = new Vector3(size,size,1);
		body_tran = m_body_tran;
		gameObject.SetActive(true);

		int bg_w=0,bg_h=0;
        
        // Width grows by 16 per character, so 5 characters give 34 + 80 = 114; text longer than 10
        // characters is capped at 192.
        if (str.Length > 10)
        {
            bg_w = 192;
        }
        else 
        {
            bg_w = 34 + 16 * str.Length;
        }

		// One background row for each 10 characters, plus one. For example, 25 characters give 3
		// rows and a height of 50 + 60 = 110.
		int bg_r = str.Length / 10 + 1;

		bg_h = 50 + 20 * (bg_r);

		bg_sp.transform.localScale = new Vector3(bg_w,bg_h,1);

	}

	public void hide()
	{
		gameObject.SetActive(false);
	}

	// Update is called once per frame
	void Update () {
		last_time -= Time.deltaTime;
		if(last_time <= 0)
		{
			hide();
		}

        // Copies the body's rotation and scale whenever the x scales differ, so the popup mirrors
        // along with the body when it flips.
        if (myTransform.localScale.x != body_tran.localScale.x)
        {
            myTransform.localEulerAngles = body_tran.localEulerAngles;
            myTransform.localScale = body_tran.localScale;
        }
	}
}
