// Working replacement for NGUI: UICamera, which delivers touches to UI objects by message
// (OnPress, OnSelect, OnClick, OnDrag, OnDrop, OnHover, OnInput). The host or a test drives it with Press/Drag/Release/Click/Notify.
// A touch on an object whose collider is switched off reaches nothing (NGUI's ray hits no such collider); one without a collider takes it.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification
	{
		None,
		Always,
		BasedOnDelta,
	}

	/// <summary>One touch (or the mouse): where it is and which objects it pressed, hovers and drags.</summary>
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 lastPos;
		public Vector2 delta;
		public Vector2 totalDelta;
		public Camera pressedCam;
		public GameObject current;
		public GameObject pressed;
		public GameObject dragged;
		public float clickTime = 0f;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	/// <summary>Pixels a press may move and still count as a click when clickNotification is BasedOnDelta.</summary>
	public static float touchClickThreshold = 40f;

	public static Camera currentCamera = null;
	public static MouseOrTouch currentTouch = null;
	public static int currentTouchID = -1;
	public static RaycastHit lastHit;
	public static Vector2 lastTouchPosition = Vector2.zero;
	public static GameObject hoveredObject;

	static readonly List<UICamera> mList = new List<UICamera>();
	static readonly MouseOrTouch mTouch = new MouseOrTouch();
	static GameObject mSel;

	void Awake() { if (!mList.Contains(this)) mList.Add(this); }
	void OnDestroy() { mList.Remove(this); }

	/// <summary>The camera of the first live UICamera, else the main camera.</summary>
	static Camera FindCamera(GameObject go)
	{
		if (go != null)
		{
			Camera cam = NGUITools.FindCameraForLayer(go.layer);
			if (cam != null && cam.GetComponent<UICamera>() != null) return cam;
		}
		for (int i = 0; i < mList.Count; ++i)
			if (mList[i] != null && mList[i].camera != null) return mList[i].camera;
		return Camera.main;
	}

	static Vector2 ScreenPos(Camera cam, GameObject go)
	{
		if (cam == null || go == null) return Vector2.zero;
		Vector3 p = cam.WorldToScreenPoint(go.transform.position);
		return new Vector2(p.x, p.y);
	}

	/// <summary>Sends the message to every component on the object; missing receivers are fine.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		if (obj == null) go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>Puts the touch down on the object (at its screen position): hover, then OnPress(true).</summary>
	public static void Press(GameObject go)
	{
		Camera cam = FindCamera(go);
		Press(go, ScreenPos(cam, go));
	}

	/// <summary>Puts the touch down on the object at the given screen position: hover, OnPress(true), then it is
	/// selected (OnSelect(false) to the one selected before, OnSelect(true) to it). A switched-off collider takes nothing.</summary>
	public static void Press(GameObject go, Vector2 screenPos)
	{
		if (go != null && go.collider != null && !go.collider.enabled) go = null;
		MouseOrTouch t = mTouch;
		Camera cam = FindCamera(go);
		t.pos = screenPos;
		t.lastPos = screenPos;
		t.delta = Vector2.zero;
		t.totalDelta = Vector2.zero;
		t.pressedCam = cam;
		t.current = go;
		t.pressed = go;
		t.dragged = go;
		t.clickNotification = ClickNotification.Always;
		Begin(t, cam, go);
		if (hoveredObject != go)
		{
			if (hoveredObject != null) Notify(hoveredObject, "OnHover", false);
			hoveredObject = go;
			Notify(go, "OnHover", true);
		}
		Notify(go, "OnPress", true);
		if (mSel != go)
		{
			Notify(mSel, "OnSelect", false);
			mSel = go;
			Notify(go, "OnSelect", true);
		}
		End();
	}

	/// <summary>Moves the held touch by delta pixels: OnDrag(delta) to the dragged object.</summary>
	public static void Drag(Vector2 delta)
	{
		MouseOrTouch t = mTouch;
		if (t.pressed == null) return;
		t.lastPos = t.pos;
		t.pos += delta;
		t.delta = delta;
		t.totalDelta += delta;
		if (t.clickNotification == ClickNotification.BasedOnDelta && t.totalDelta.magnitude > touchClickThreshold)
			t.clickNotification = ClickNotification.None;
		Begin(t, t.pressedCam, t.dragged);
		if (t.dragged != null) Notify(t.dragged, "OnDrag", delta);
		End();
	}

	/// <summary>
	/// Lifts the touch over the given object (null = over the pressed one): OnPress(false) to the pressed object,
	/// then OnClick if it is still over it and clicks are allowed, or OnDrop(pressed) to another object under it.
	/// </summary>
	public static void Release(GameObject over = null)
	{
		MouseOrTouch t = mTouch;
		GameObject pressed = t.pressed;
		if (pressed == null) return;
		if (over == null) over = pressed;
		t.current = over;
		Begin(t, t.pressedCam, over);
		Notify(pressed, "OnPress", false);
		if (over == pressed)
		{
			bool click = t.clickNotification == ClickNotification.Always ||
				(t.clickNotification == ClickNotification.BasedOnDelta && t.totalDelta.magnitude <= touchClickThreshold);
			if (click)
			{
				float time = Time.realtimeSinceStartup;
				Notify(pressed, "OnClick", null);
				if (t.clickTime + 0.25f > time) Notify(pressed, "OnDoubleClick", null);
				t.clickTime = time;
			}
		}
		else
		{
			Notify(over, "OnDrop", pressed);
		}
		t.pressed = null;
		t.dragged = null;
		End();
	}

	/// <summary>A whole tap on the object: Press then Release over it.</summary>
	public static void Click(GameObject go)
	{
		Press(go);
		Release(go);
	}

	// Sets the touch, camera and hit for the duration of a delivery.
	static void Begin(MouseOrTouch t, Camera cam, GameObject go)
	{
		currentTouch = t;
		currentTouchID = 0;
		currentCamera = cam;
		lastTouchPosition = t.pos;
		RaycastHit hit = new RaycastHit();
		if (go != null) hit.point = go.transform.position;
		lastHit = hit;
	}

	static void End()
	{
		currentTouch = null;
		currentTouchID = -1;
	}
}
