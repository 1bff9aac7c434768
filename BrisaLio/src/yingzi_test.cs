using UnityEngine;

public class yingzi_test : MonoBehaviour {
	public RenderTexture t;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Assigns t every frame; renderer.material gives this renderer its own material instance.
		renderer.material.mainTexture=t;
	}
}
