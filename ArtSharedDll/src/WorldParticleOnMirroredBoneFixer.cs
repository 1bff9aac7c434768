/*
 * At Awake, adds a WorldParticleOffsetSetter to each child particle system, inactive ones
 * included, that simulates in world space and has an enabled renderer.
 */
using UnityEngine;

namespace ArtSharedDll
{
	public class WorldParticleOnMirroredBoneFixer : MonoBehaviour 
	{
		void Awake()
		{
			ParticleSystem[] pss = GetComponentsInChildren<ParticleSystem>(true);

			for (int i = 0; i < pss.Length; ++i)
			{
				if (pss[i].simulationSpace == ParticleSystemSimulationSpace.World && pss[i].renderer.enabled)
				{
					AddGetOffsetSetter(pss[i].gameObject);
				}
			}
		}

		void AddGetOffsetSetter(GameObject ps)
		{
			// An existing setter is reused, so a system never gets two.
			WorldParticleOffsetSetter offsetSetter = ps.GetComponent<WorldParticleOffsetSetter>();
			if (offsetSetter == null)
				offsetSetter = ps.AddComponent<WorldParticleOffsetSetter>();
		}
	}
}
