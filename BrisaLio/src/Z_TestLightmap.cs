/*
 * At start, replaces the scene's lightmaps with one entry whose far map is lightMap_far. It also
 * turns on linear fog from 10 to 90 units and sets fixed fog and ambient colours; the density
 * value only matters in exponential fog modes.
 */
using UnityEngine;

public class Z_TestLightmap : MonoBehaviour {
	
	// Use this for initialization
	public Texture2D lightMap_far;
	void Start () {
		LightmapData [] lightmapArray = new LightmapData[1];
		lightmapArray[0] = new LightmapData();
		lightmapArray[0].lightmapFar = lightMap_far;
		LightmapSettings.lightmaps=lightmapArray;
		RenderSettings.fog = true;
		RenderSettings.fogColor = new Color32(52, 165, 221, 255);
		RenderSettings.fogMode = FogMode.Linear;	
		RenderSettings.fogDensity = 0.01f;
		RenderSettings.fogStartDistance = 10;
		RenderSettings.fogEndDistance = 90;
		RenderSettings.ambientLight = new Color32(96, 102, 159, 255);
	}
}
