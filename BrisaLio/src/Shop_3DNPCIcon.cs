/*
 * Shows a 3D model of a speaker as an icon by instantiating a prefab and fitting its HeadCamera
 * child's viewport to a UI transform. Set3dSpeakerIcon loads the prefab by name, replaces any
 * earlier instance and calls Show. Show parks the model under spawnPoint and sets up a
 * Camera_Adjuster_AccordingTransform, running the adjustment again 0.2 seconds later. The instance
 * follows this component: it is hidden on disable, shown on enable and destroyed with it.
 */
using UnityEngine;

public class Shop_3DNPCIcon : MonoBehaviour
{
	public GameObject spawnPoint;

	public Camera uiCamera;

	public Transform targetTr;

	private GameObject lastNPCGo;

	private string lastNPCName;

	private Camera _sceneCam;

	private Camera_Adjuster_AccordingTransform camAdjust;

	public bool hasNPCGo => lastNPCGo != null;

	public string LastNPCName => lastNPCName;

	public GameObject LastNPCGO => lastNPCGo;

	public Camera SceneCam
	{
		get
		{
			if (_sceneCam == null)
			{
				// Found by scene path once, then cached.
				_sceneCam = GameObject.Find("/sceneManager/MainCamera").GetComponent<Camera>();
			}
			return _sceneCam;
		}
	}

	private void Awake()
	{
		// Replaces any inspector value with the first Camera found on this object or its parents.
		uiCamera = base.gameObject.GetComponentInParent<Camera>();
	}

	private void OnDestroy()
	{
		if (lastNPCGo != null)
		{
			Destroy(lastNPCGo);
		}
	}

	private void OnDisable()
	{
		if (lastNPCGo != null)
		{
			lastNPCGo.SetActive(false);
		}
	}

	private void OnEnable()
	{
		if (lastNPCGo != null)
		{
			lastNPCGo.SetActive(true);
		}
	}

	public void Set3dSpeakerIcon(string npcName)
	{
		Debug.Log("要产生的3d npc icon 是：" + npcName);
		// Same name with a live instance: nothing is rebuilt.
		if (npcName == lastNPCName && lastNPCGo != null)
		{
			return;
		}
		var prefab = GetNPCPrefab(npcName);
		// If no prefab loads, the existing instance stays in place.
		if (prefab == null)
		{
			Debug.LogWarning("3d npc icon prefab not found: " + npcName);
			return;
		}
		if (lastNPCGo != null)
		{
			Destroy(lastNPCGo);
		}
		lastNPCGo = Instantiate(prefab) as GameObject;
		lastNPCName = npcName;
		if (npcName.Contains("NPC"))
		{
			NPC_Info(lastNPCGo);
		}
		Show();
	}

	public void Show()
	{
		if (lastNPCGo == null)
		{
			return;
		}
		// Parked at -1500 on each axis in world space. Setting transform.parent afterwards keeps
		// that world position by default.
		lastNPCGo.transform.position = new Vector3(-1500f, -1500f, -1500f);
		lastNPCGo.transform.localRotation = Quaternion.identity;
		lastNPCGo.transform.localScale = Vector3.one;
		var gameObject = lastNPCGo.transform.FindChild("HeadCamera").gameObject;
		lastNPCGo.transform.parent = spawnPoint.transform;
		gameObject.SetActive(true);
		camAdjust = gameObject.GetComponent<Camera_Adjuster_AccordingTransform>();
		if (camAdjust == null)
		{
			camAdjust = gameObject.AddComponent<Camera_Adjuster_AccordingTransform>();
		}
		camAdjust.adjCam = camAdjust.GetComponent<Camera>();
		camAdjust.targetTr = targetTr;
		camAdjust.SetDepth(3);
		camAdjust.isSetSize = false;
		camAdjust.trPivot = Camera_Adjuster_AccordingTransform.TransformPivot.leftBottom;
		camAdjust.Adjust();
		// Calls Adjust again after 0.2 seconds through AdjustHeadCam, invoked by method name.
		Invoke("AdjustHeadCam", 0.2f);
	}

	public void Hide()
	{
		// Requires an instance from Set3dSpeakerIcon.
		var gameObject = lastNPCGo.transform.FindChild("HeadCamera").gameObject;
		gameObject.SetActive(false);
	}

	private void AdjustHeadCam()
	{
		if (camAdjust != null)
		{
			camAdjust.Adjust();
		}
	}

	public void NPC_Info(GameObject npc_go)
	{
		if ((bool)npc_go)
		{
			var component = npc_go.GetComponent<Z_Npc_Manager>();
			component.isTalkHead = true;
		}
	}

	private GameObject GetNPCPrefab(string npcName)
	{
		if (npcName.Contains("NPC"))
		{
			return Resources.Load("Prefabs/Actor/NPC/" + npcName) as GameObject;
		}
		// Non-NPC names choose a folder by the text before the first '_'. For example, "2_a" loads
		// Players/Moxia; "3" or an unlisted prefix loads the bare Players/ path.
		var text = npcName.Split('_')[0];
		var empty = string.Empty;
		switch (text)
		{
		case "1":
			empty = "Chikuang";
			break;
		case "2":
			empty = "Moxia";
			break;
		case "3":
			empty = string.Empty;
			break;
		case "4":
			empty = "Xingshushi";
			break;
		}
		return Resources.Load("Prefabs/Actor/Players/" + empty) as GameObject;
	}
}
