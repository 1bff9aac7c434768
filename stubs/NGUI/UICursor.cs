// Working replacement for NGUI: UICursor, makes its object follow the pointer on the UI camera (at depth m_z).
using UnityEngine;

public class UICursor : MonoBehaviour
{
	public Camera uiCamera;
	/// <summary>Local z the object is kept at while it follows the pointer.</summary>
	public float m_z = 0f;

	Transform mTrans;

	void Start()
	{
		mTrans = transform;
		if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
	}

	void Update()
	{
		if (mTrans == null) mTrans = transform;
		Vector3 pos = Input.mousePosition;
		if (uiCamera != null)
		{
			pos.x = Mathf.Clamp01(pos.x / Screen.width);
			pos.y = Mathf.Clamp01(pos.y / Screen.height);
			mTrans.position = uiCamera.ViewportToWorldPoint(pos);
		}
		else
		{
			pos.x -= Screen.width * 0.5f;
			pos.y -= Screen.height * 0.5f;
			mTrans.localPosition = pos;
		}
		Vector3 lp = mTrans.localPosition;
		lp.z = m_z;
		mTrans.localPosition = lp;
	}
}
