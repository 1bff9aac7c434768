/*
 * At Start, gathers the particle systems on this object and its active children. If the effect
 * level is 0, it deactivates every one of their GameObjects.
 */
using UnityEngine;

public class Z_ParticleSet : MonoBehaviour {

    private ParticleSystem[] pss = null;

    void Start()
    {
        if (pss == null)
        {
            pss = transform.GetComponentsInChildren<ParticleSystem>();
        }

        Debug.LogError(pss.Length + " Const.Effect_Level_Particle:" + Const.Effect_Level_Particle);

        if (Const.Effect_Level_Particle == 0 && pss != null)
        {
            for (int i = 0; i < pss.Length; i++)
            {
                pss[i].gameObject.SetActive(false);
            }
        }
    }

}
