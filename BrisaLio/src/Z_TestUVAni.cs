using UnityEngine;

public class Z_TestUVAni : MonoBehaviour {
	private Texture tex;
	public Material changeUV_mat;
	private SkinnedMeshRenderer my_mesh_render;

	private float offset = 0.0f; // 平移设置为0
	
	private float scrollspeed = 0.5f;

	// Use this for initialization
	void Start () {
		my_mesh_render = GetComponent<SkinnedMeshRenderer>();
		// Needs a SkinnedMeshRenderer with at least two materials; the second material overrides
		// the inspector value.
		changeUV_mat = my_mesh_render.materials[1];
	}
	
	// Update is called once per frame
	void Update () {		
		if(changeUV_mat != null)
		{
			offset -= Time.deltaTime * scrollspeed; // 根据deltatime每帧刷新一次平移
			// The offset wraps at -1, so at 0.5 per second one cycle takes 2 seconds.
			if(offset < -1.0f)
			{
				offset = 0.0f;
			}
			
			changeUV_mat.SetTextureOffset("_MainTex", new Vector2(0, offset)); // 改变材质的的主贴图
		}
	}
}
