/*
 * Drives a camera that renders the character it is parented to. While enabled, it moves the
 * parent's MainBone hierarchy to the head-camera layer unless it is already on the player layer,
 * and sets its culling mask to match. It also moves a child named "GameObject" and a child named
 * "Name" to layer 0 and removes any UIPanel on the parent. On disable, the saved layers of
 * MainBone and the "GameObject" child are restored. The viewport helpers start from the recorded
 * camera info, and fog is turned off only while this camera renders.
 */
using System.Collections;
using UnityEngine;

public class HeadCameraAdjuster : Camera_Adjuster
{
	private GameObject chibang_go;

	/// <summary>
	/// Holds the child's layer from before SetChibang moved it to 0, restored on disable.
	/// </summary>
	private int lastChibangLayer;

	private GameObject mainBoneGo;

	private int lastMainBoneLayer;

	private bool revertFogState;

	protected override void Awake()
	{
		base.Awake();
		// Random.Range with ints excludes the maximum, so MainBone is looked up after 30 to 98
		// frames.
		StartCoroutine(WaitThenSetLayer());
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		// Order matters: SetCamLayerForHeadCamera reads the layer that SetMainBoneLayer has just
		// assigned to MainBone.
		SetMainBoneLayer();
		SetChibang();
		SetCamLayerForHeadCamera();
		CheckNameLayer();
	}

	private void SetChibang()
	{
		if (chibang_go == null)
		{
			var transform = base.transform.parent.FindChild("GameObject");
			if ((bool)transform)
			{
				chibang_go = transform.gameObject;
			}
		}
		if ((bool)chibang_go)
		{
			// A layer of 0 is never recorded, so re-enabling does not overwrite the saved layer
			// with the 0 that this method set.
			if (chibang_go.layer != 0)
			{
				lastChibangLayer = chibang_go.layer;
			}
			NGUITools.SetLayer(chibang_go, 0);
		}
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		RecoverChibang();
		RecoverMainBoneLayer();
	}

	private void CheckNameLayer()
	{
		var component = base.transform.parent.GetComponent<UIPanel>();
		if (component != null)
		{
			Destroy(component);
		}
		var transform = base.transform.parent.Find("Name");
		if (transform != null)
		{
			NGUITools.SetLayer(transform.gameObject, 0);
		}
	}

	private void RecoverChibang()
	{
		if ((bool)chibang_go)
		{
			NGUITools.SetLayer(chibang_go, lastChibangLayer);
		}
	}

	public void SetCameraRectPos(float xRate, float yRate)
	{
		var cameraInfo = new CameraInfo();
		cameraInfo.CopyFrom(recordedCameraInfo);
		cameraInfo.x = xRate;
		cameraInfo.y = yRate;
		AdjustViewportAccordingCameraInfo(cameraInfo);
	}

	public void SetCameraRectPosAndTweenLocalPosition(float xRate, float yRate)
	{
		var cameraInfo = new CameraInfo();
		cameraInfo.CopyFrom(recordedCameraInfo);
		cameraInfo.x = xRate;
		cameraInfo.y = yRate;
		AdjustViewportAccordingCameraInfo(cameraInfo);
		// The camera jumps 300 units right in local space and then tweens back to its previous
		// local position over 0.5 seconds. Begin takes the current position as the target, and
		// from is then set to the offset.
		var tweenPosition = TweenPosition.Begin(base.gameObject, 0.5f, base.gameObject.transform.localPosition);
		var obj = tweenPosition;
		var localPosition = base.transform.localPosition;
		var vector = localPosition + new Vector3(300f, 0f, 0f);
		base.transform.localPosition = vector;
		obj.from = vector;
	}

	public void SetCameraRectAtParticularPos(float xRate, float yRate)
	{
		// Unlike SetCameraRectPos, the recorded info is applied unchanged, and then only the
		// rect's x and y are overwritten, so width and height are kept.
		AdjustViewportAccordingCameraInfo(recordedCameraInfo);
		var rect = cam.rect;
		rect.x = xRate;
		rect.y = yRate;
		cam.rect = rect;
	}

	[ContextMenu("调整相机rect")]
	public void SetCameraRectAsDefaultPos()
	{
		AdjustViewportAccordingCameraInfo(recordedCameraInfo);
	}

	public void SetCameraDepthAndLayer(int depth)
	{
		Cam.depth = depth;
	}

	private void SetCamLayerForHeadCamera()
	{
		// Culls to the player layer if MainBone was already on it; otherwise culls to the
		// head-camera layer that SetMainBoneLayer assigned.
		if (mainBoneGo.layer == Const.layer_player)
		{
			SetCamLayerMask(1 << Const.layer_player);
		}
		else
		{
			SetCamLayerMask(1 << Const.layer_headcamera);
		}
	}

	private void FindMainBoneGo()
	{
		if (mainBoneGo == null)
		{
			mainBoneGo = base.transform.parent.FindChild("MainBone").gameObject;
		}
	}

	private void SetMainBoneLayer()
	{
		FindMainBoneGo();
		if (mainBoneGo == null)
		{
			return;
		}
		// Saved before any change so that RecoverMainBoneLayer can put the original back on
		// disable.
		lastMainBoneLayer = mainBoneGo.layer;
		if (mainBoneGo.layer != Const.layer_player)
		{
			SetMainBoneLayer(Const.layer_headcamera);
		}
	}

	private void RecoverMainBoneLayer()
	{
		FindMainBoneGo();
		if (mainBoneGo == null)
		{
			return;
		}
		SetMainBoneLayer(lastMainBoneLayer);
	}

	private void SetMainBoneLayer(int layer)
	{
		FindMainBoneGo();
		if (mainBoneGo != null)
		{
			NGUITools.SetLayer(mainBoneGo, layer);
		}
	}

	private IEnumerator WaitThenSetLayer()
	{
		var frameCount = Random.Range(30, 99);
		for (var i = 0; i < frameCount; i++)
		{
			yield return new WaitForEndOfFrame();
		}
		FindMainBoneGo();
	}

	private void OnPreRender()
	{
		// RenderSettings.fog is global, so it is switched off only for this camera's render and
		// restored in OnPostRender.
		revertFogState = RenderSettings.fog;
		RenderSettings.fog = false;
	}

	private void OnPostRender()
	{
		RenderSettings.fog = revertFogState;
	}
}
