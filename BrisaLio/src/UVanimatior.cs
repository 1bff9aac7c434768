/*
 * Scrolls the main texture offset of this object's renderer along X and/or Y at the speeds set in
 * a UVANI, starting only firstinterval seconds after Start.
 */
using System;
using UnityEngine;
[Serializable]
public class UVANI
{
	public bool useXAnimation;
	public bool useYAnimation;
	/// <summary>
	/// Only values from 1 up to the material count minus one choose an entry of materials; -1 and 0
	/// both use renderer.material.
	/// </summary>
	public int m_materialIndex = -1;
	public float xScrollSpeed = 0.5f;

	public float yScrollSpeed = 0.5f;
}

public class UVanimatior : MonoBehaviour
{
	public UVANI uvOffsetAnimation;

	private float _startTime;

	private float offsetX;

	private float offsetY;

	public float firstinterval = 5f;

	private void Start()
	{
		this._startTime = UnityEngine.Time.time;
	}

	private void Update()
	{
		if (UnityEngine.Time.time - this._startTime < this.firstinterval)
		{
			return;
		}
		if (this.uvOffsetAnimation.useXAnimation)
		{
			this.offsetX += UnityEngine.Time.deltaTime * this.uvOffsetAnimation.xScrollSpeed;
			// Taking the remainder by 1 keeps the offset within (-1, 1); at speed 0.5 and a 0.02 s
			// frame the offset rises by 0.01.
			this.offsetX %= 1f;
		}
		if (this.uvOffsetAnimation.useYAnimation)
		{
			this.offsetY += UnityEngine.Time.deltaTime * this.uvOffsetAnimation.yScrollSpeed;
			this.offsetY %= 1f;
		}
		if (this.uvOffsetAnimation.useXAnimation || this.uvOffsetAnimation.useYAnimation)
		{
			Material material = base.renderer.material;
			if (this.uvOffsetAnimation.m_materialIndex > 0 && this.uvOffsetAnimation.m_materialIndex < base.renderer.materials.Length)
			{
				material = base.renderer.materials[this.uvOffsetAnimation.m_materialIndex];
			}
			material.mainTextureOffset = new Vector2(this.offsetX, this.offsetY);
		}
	}
}
