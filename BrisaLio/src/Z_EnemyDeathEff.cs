/*
 * Plays every child particle system when ResetPss activates the object, then three seconds later
 * clears them and deactivates the object so it can be reused.
 */
using UnityEngine;

public class Z_EnemyDeathEff : MonoBehaviour
{
	private ParticleSystem[] pss = null;
	private float stime = 0f;

	// Use this for initialization
	void Start ()
	{
	}

	public void ResetPss()
	{
		if (pss == null)
		{
			// The particle systems are looked up only on the first call and reused after that.
			pss = gameObject.GetComponentsInChildren<ParticleSystem>();
		}
		
		if(pss != null)
		{
			for(int i=0;i<pss.Length;i++)
			{
				pss[i].Play( );
			}
		}

		stime = 0f;
		this.gameObject.SetActive(true);
	}
	// Update is called once per frame
	void Update ()
	{
		stime += Time.deltaTime;
		if (stime > 3f)
		{
			if(pss != null)
			{
				for(int i=0;i<pss.Length;i++)
				{
					pss[i].Clear( );
				}
			}
			this.gameObject.SetActive(false);
			stime = 0f;
		}
	}
}
