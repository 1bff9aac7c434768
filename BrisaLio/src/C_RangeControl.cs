/*
 * Shows a bar whose width follows a value, and on stop moves a marker to the bar's end and hides
 * everything three seconds later. SetStop sets m_isshow, so SetRange ignores calls until the
 * coroutine clears it.
 */
using UnityEngine;
using System.Collections;

public class C_RangeControl : MonoBehaviour
{
	public UISprite m_nowvalue;
	public TweenPosition m_rangedian;

	bool m_isshow;
	void Start () {	
	}

	void Update () {
	
	}
	
	public void SetRange(float sizex){
		if (m_isshow) {
			return;
		}
		m_rangedian.enabled = true;
		// A width of zero hides the object. Larger widths are capped at 145.
		if (sizex == 0) {
			this.gameObject.SetActive (false);
		} else {
			this.gameObject.SetActive (true);
			
			if (sizex > 145f){
				sizex = 145;
			}
			
			this.m_nowvalue.transform.localScale = new Vector3 (sizex, 24f, 1f);
			
		}
	}

	public void SetStop(bool isjinjie){
		m_isshow = true;
		m_rangedian.enabled = false;
		if (isjinjie) {
			// For a width of 100, this branch gives x = 68 - (50 - 2) = 20, and the other branch
			// gives 60 - 50 = 10.
			m_rangedian.transform.localPosition = new Vector3 (68 - (m_nowvalue.transform.localScale.x / 2f - 2), m_rangedian.transform.localPosition.y, m_rangedian.transform.localPosition.z);	
		} else {
			m_rangedian.transform.localPosition = new Vector3 (60 - m_nowvalue.transform.localScale.x / 2f, m_rangedian.transform.localPosition.y, m_rangedian.transform.localPosition.z);	
		}
		StartCoroutine (bofanganima ());
	}

	IEnumerator bofanganima () {

		yield return new WaitForSeconds(3f);
		m_isshow = false;
		this.gameObject.SetActive (false);
	}
}
