/*
 * Plays or clears child particle effects when the static flags isShow and isHide are set, and
 * Update consumes each flag. isHide starts true, so the first frame clears the particles and hides
 * eff_go.
 */
using UnityEngine;

public class Z_ZhenHunOpenGuang : MonoBehaviour {
	public static bool isShow = false;
	public static bool isHide = true;
	public GameObject eff_go;
	ParticleSystem[] pss=null;
	void Start () {
	
	}
	
	void Update () {
		if (pss == null)
		{
			pss = gameObject.GetComponentsInChildren<ParticleSystem>();
		}
		if (isShow)
		{
			for (int i = 0; i < pss.Length; i++)
			{
				pss[i].Play();
			}

			eff_go.SetActive(true);
			isShow = false;
		}
		if (isHide)
		{
			for (int i = 0; i < pss.Length; i++)
			{
				pss[i].Clear();
			}
			eff_go.SetActive(false);
			isHide = false;
		}
	}
}
