// Working replacement for NGUI: NGUITools, the helper functions the game calls (children, layers, activation, cameras, sound).
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	/// <summary>Adds a copy of the prefab under the parent, keeping the prefab's local position, rotation and scale.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null) Attach(parent, go);
		return go;
	}

	static void Attach(GameObject parent, GameObject go)
	{
		Transform t = go.transform;
		Vector3 pos = t.localPosition;
		Quaternion rot = t.localRotation;
		Vector3 scale = t.localScale;
		t.parent = parent.transform;
		t.localPosition = pos;
		t.localRotation = rot;
		t.localScale = scale;
		go.layer = parent.layer;
	}

	/// <summary>Activates or deactivates the object (and with it its children).</summary>
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	/// <summary>Puts the object and all of its children on the given layer.</summary>
	public static void SetLayer(GameObject go, int layer)
	{
		if (go == null) return;
		go.layer = layer;
		Transform t = go.transform;
		for (int i = 0, imax = t.childCount; i < imax; ++i)
			SetLayer(t.GetChild(i).gameObject, layer);
	}

	/// <summary>The first component of type T on the object or on one of its parents.</summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	/// <summary>The camera that draws the given layer (the first enabled one whose culling mask holds it).</summary>
	public static Camera FindCameraForLayer(int layer)
	{
		int mask = 1 << layer;
		Camera[] cams = Object.FindObjectsOfType(typeof(Camera)) as Camera[];
		if (cams == null) return null;
		for (int i = 0; i < cams.Length; ++i)
			if (cams[i] != null && cams[i].enabled && (cams[i].cullingMask & mask) != 0) return cams[i];
		return null;
	}

	/// <summary>Random integer from min to max, both included.</summary>
	public static int RandomRange(int min, int max)
	{
		if (min == max) return min;
		return Random.Range(min, max + 1);
	}

	/// <summary>Plays the clip once on an audio source kept on the listener's object.</summary>
	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
	{
		if (clip == null || volume <= 0.01f) return null;
		AudioListener listener = Object.FindObjectOfType(typeof(AudioListener)) as AudioListener;
		if (listener == null) return null;
		AudioSource source = listener.GetComponent<AudioSource>();
		if (source == null) source = listener.gameObject.AddComponent<AudioSource>();
		source.pitch = pitch;
		source.PlayOneShot(clip, volume);
		return source;
	}

	/// <summary>All widgets on the object and under it (the object itself first).</summary>
	internal static List<UIWidget> WidgetsUnder(Transform t, bool includeInactive)
	{
		List<UIWidget> list = new List<UIWidget>();
		Collect(t, includeInactive, list);
		return list;
	}

	static void Collect(Transform t, bool includeInactive, List<UIWidget> list)
	{
		if (!includeInactive && !t.gameObject.activeSelf) return;
		UIWidget[] ws = t.GetComponents<UIWidget>();
		for (int i = 0; i < ws.Length; ++i) list.Add(ws[i]);
		for (int i = 0, imax = t.childCount; i < imax; ++i) Collect(t.GetChild(i), includeInactive, list);
	}
}
