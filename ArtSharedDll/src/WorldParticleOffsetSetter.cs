/*
 * Swaps two mobile particle shaders for offset variants. On each render it passes, in camera
 * space, how far the object moved since LateUpdate to the material's _ModelOffset.
 */
using UnityEngine;

namespace ArtSharedDll
{
	public class WorldParticleOffsetSetter : MonoBehaviour 
	{
		Material mMat = null;
		Vector3 mPosBeforeMirror;

		void Awake()
		{
			if (renderer != null)
				mMat = renderer.material;

			if (mMat != null)
			{

				if (mMat.shader.name == "Mobile/Particles/Additive")
					mMat.shader = Shader.Find("Alrano/effect/Particles Offest Additive");
				else if (mMat.shader.name == "Mobile/Particles/Alpha Blended")
					mMat.shader = Shader.Find("Alrano/effect/Particles Offest Blended");
			}
		}

		void LateUpdate()
		{
			mPosBeforeMirror = transform.position;
		}

		void OnWillRenderObject()
		{
			Vector3 offset = transform.position - mPosBeforeMirror;

			// MultiplyVector ignores translation, so only direction and length change.
			offset = Camera.current.worldToCameraMatrix.MultiplyVector(offset);

			if (mMat != null)
				mMat.SetVector("_ModelOffset", offset);	
		}
	}
}
