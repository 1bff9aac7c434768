/*
 * Plays a finish stamp. startfinish enlarges the object tenfold and shows the sprite, then enables
 * a scale tween after 0.1 s. It polls until the tween switches itself off, waits one more second
 * and runs the callback. init hides the stamp and setshow shows it at normal scale without
 * animating.
 */
using UnityEngine;
using System.Collections;

public class C_FinishAnimal : MonoBehaviour {
	
	public Transform m_finishParent;
	public UISprite m_showsprite;
	public TweenScale m_tweenscale;
	bool m_isstart;
	float  m_scaleCut;
	System.Action m_finishaction;
	
	public void init(){
		m_showsprite.enabled=false;
	}
	
	public void startfinish(System.Action finishaction){
		m_finishaction=finishaction;
		gameObject.transform.localScale=new Vector3(10,10,1f);
		
		m_showsprite.enabled=true;
		StartCoroutine("WaiteFinis");
		
	}
	
	
	IEnumerator WaiteFinis(){
		yield return new WaitForSeconds(0.1f);
		m_tweenscale.enabled=true;
		m_isstart=true;
		while(m_isstart){
			if(m_tweenscale.enabled){
			}else{
				m_isstart=false;
				StartCoroutine("finishaction");
			}
			yield return new WaitForSeconds(0.02f);
		}
	}
	
	public void setshow(){
		gameObject.transform.localScale=new Vector3(1,1,1);
		m_showsprite.enabled=true;
		
	}
	
	public IEnumerator finishaction(){
		yield return new WaitForSeconds(1f);
		if(m_finishaction!=null){
			m_finishaction();
		}
	}
}
