using UnityEngine;

/// <summary>
/// 尸体消融控制
/// </summary>
public class GL_CorpseDissolve : MonoBehaviour {
	SkinnedMeshRenderer meshRenderer;

	Shader dissShader;

	public float m_fTime;

	/// <summary>
	/// Init the specified smr.
	/// </summary>
	/// <param name="smr">Smr.</param>
	public void Init(SkinnedMeshRenderer smr)
	{
		// Init must run before the first Update, because Update reads meshRenderer every frame.
		meshRenderer = smr;
		if (dissShader == null)
			dissShader = Shader.Find("Dissolve/Dissolve_TexturCoordss");
		Texture tex = Resources.Load("Clouds_dissolve") as Texture; 
		foreach(Material temp in meshRenderer.materials)
		{
			temp.shader = dissShader; 
			temp. SetTexture("_DissolveSrc", tex);
			temp.SetColor("_Color",Color.gray);
		}
	}
	// Update is called once per frame
	void Update () {
		// _Amount is the seconds elapsed plus any preset m_fTime. After half a second from zero it
		// is 0.5, and it keeps growing.
		m_fTime += Time.deltaTime;
		foreach(Material temp in meshRenderer.materials)
		{
			temp.SetFloat("_Amount", m_fTime);
		}
	}
}
