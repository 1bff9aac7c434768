/*
 * Scrolls the main texture of the material given by Init each frame while its object is active.
 * Init also halves the tiling, and Clear drops the material to stop it.
 */
using UnityEngine;

public class Z_Clothes_EffectUVAni : MonoBehaviour {
	public Material mat;
	private GameObject my_gameobject;
	private float offset = 0f;
	private float scrollspeed = 0.5f;
	public Z_Clothes_EffectUVAni ()
	{
	}

	// Use this for initialization
	void Start () {
	}

	public void Init(Material m_mat)
	{
		my_gameobject = gameObject;
		mat = m_mat;
		mat.SetTextureScale("_MainTex", new Vector2(0.5f, 0.5f));
	}

	public void Clear ()
	{
		mat = null;

	}
	// Update is called once per frame
	void Update () {
		if (my_gameobject == null) {
			my_gameobject = gameObject;
		}
		if (my_gameobject.activeSelf) {
			if (mat != null) {
				// The offset rises 0.5 per second and wraps to 0 after passing 1.
				offset += Time.deltaTime * scrollspeed;
				if (offset > 1) {
					offset = 0;
				}
				mat.SetTextureOffset ("_MainTex", new Vector2 (0.2f, offset)); 
			}
		}
	}
}
