/*
 * Recolours and resizes the particle systems of one tier effect.
 */
using UnityEngine;

public class C_JingJieParticles : MonoBehaviour
{

    public ParticleSystem[] m_particlses;
	void Start () {
	
	}
    /// <summary>
    /// With exactly four systems each keeps its own start alpha; otherwise the whole colour, alpha
    /// included, is replaced.
    /// </summary>
    public void setcolor(Color showcolor)
    {
        if (m_particlses.Length == 4)
        {
            for (int i = 0; i < m_particlses.Length; i++)
            {
                m_particlses[i].startColor = new Color(showcolor.r, showcolor.g, showcolor.b, m_particlses[i].startColor.a);
            }
        }
        else
        {
            for (int i = 0; i < m_particlses.Length; i++)
            {
                m_particlses[i].startColor = showcolor;
            }
        }
    }
    /// <summary>
    /// Needs at least three systems; hunid 6 gives 57.6 and 50.4, and each step lower shrinks both
    /// by 4.
    /// </summary>
    public void setsize(int hunid)
    {
        m_particlses[0].startSize = 57.6f - (6 - hunid)*4;
        m_particlses[2].startSize = 50.4f - (6 - hunid)*4;
    }
}
