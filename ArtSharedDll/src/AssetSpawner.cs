/*
 * Lays out battle avatars on a grid of three rows per column and sets up the main camera plus a
 * foreground camera. Awake applies the camera settings, then clones a foreground camera that draws
 * only the AvatarFore layer over the main camera. EnableMask switches that camera and the dark
 * mask on or off together. GetRowCol turns a slot id into a row and column, and GetDefaultPosition
 * turns those into a local position mirrored on x for the two sides. SetAvatarPosition,
 * SetPositionByLogicPos and GetStartPosition all build on that mapping.
 */
using UnityEngine;
using System.Collections.Generic;
using ArtSharedDll;
using UnityExtension;

public class AssetSpawner : MonoBehaviour
{
	public Camera _mainCamera;
	public Camera _ForeCamera;
	public GameObject _darkMask;
	public Transform _BGSceneParent;
	public Transform _battleFieldRoot;
	public Transform _SceneAndRoleParent;
	public Transform _UIProtoPatch;

	public float _roleViewAngle = 15f;
	public float _camHalfHeight = 8;
	[MinMaxRange(-5, 5, "中间排高度偏移")]
	public float _centerRowOffset = -1.5f;//中间排角色的高度
	[MinMaxRange(0, 3, "远程行间距")]
	public float _rowDistanceAtCol3 = 1.5f;//距离0.7的时候为了显示所有角色排列显示的
	[MinMaxRange(0, 3, "近战行间距")]
	public float _rowDistanceAtCol1 = 0.7f;
	[MinMaxRange(-5, 0, "玩家近战水平偏移")]
	public float _firstColumnOffset = -3f;
	[MinMaxRange(0, 5, "列间距")]
	public float _ColumnDistance = 3f;//3.0的时候为了显示所有的角色排列得特定化
	[MinMaxRange(0, 2, "同列水平偏差")]
	public float _rowDistanceInSameColumn = 0.2f;
	[MinMaxRange(1, 5, "深度高度比")]
	public float _rowDepthRatio = 1f;

	private const string LEFT_TEAM_ANIM_SUFFIX = "_Left";
	private const string RIGHT_TEAM_ANIM_SUFFIX = "_Right";
	private List<GameObject> mLeftTeam = new List<GameObject>();
	private List<GameObject> mRightTeam = new List<GameObject>();



	void Awake()
	{
		ApplyCameraSettings();
		// ApplyCameraSettings runs first, so the clone copies the orthographic size that was just
		// applied.
		_ForeCamera = CloneForeAvatarCamera();
	}

	private Camera CloneForeAvatarCamera()
	{
		Camera camera = new GameObject("ForeCamera").AddComponent<Camera>();
		camera.CopyFrom(_mainCamera);
		// Clearing only depth keeps the main camera's image, and depth + 1 makes this camera
		// render afterwards, so AvatarFore objects are drawn on top.
		camera.clearFlags = CameraClearFlags.Depth;
		camera.cullingMask = 1 << LayerMask.NameToLayer("AvatarFore");
		camera.depth += 1;
		camera.transform.SetParentAndClearLocal(_mainCamera.transform, false);
		// Starts off; EnableMask(true) turns it on.
		camera.enabled = false;

		return camera;
	}

	public void EnableMask(bool v)
	{
		_ForeCamera.enabled = v;
		_darkMask.gameObject.SetActive(v);

		if (!v)
		{
			// Turning the mask off moves the skill root node back to the Default layer through
			// SetLayer.
			AvatarAppearance.SkillSystemWorldRootNode.gameObject.SetLayer(LayerMask.NameToLayer("Default"));
		}
	}

	public void SetupCameraViewRect(Rect r)
	{
		_mainCamera.rect = r;
		_ForeCamera.rect = r;
	}


	[ContextMenu("Apply Camera Setting")]
	void ApplyCameraSettings()
	{
		_mainCamera.orthographicSize = _camHalfHeight;
		_SceneAndRoleParent.localEulerAngles = new Vector3(_roleViewAngle, 0, 0);
		if (_UIProtoPatch != null)
		{
			// With _camHalfHeight 8 the patch scales to 24 by 16, a 3:2 frame as tall as the
			// camera's full height of 16.
			_UIProtoPatch.localScale = new Vector3(_camHalfHeight * 3, _camHalfHeight * 2, 1);
		}
	}


	//------location setter


	/// <summary>
	/// 按照方阵位置布置位置
	/// </summary>
	public void SetAvatarPosition(bool isplayer, int pos, Transform avatar)
	{
		avatar.parent = _battleFieldRoot;
		avatar.localPosition = GetDefaultPosition(isplayer, pos, false);
		// Player avatars face +x and enemies face −x.
		avatar.forward = (isplayer ? Vector3.right : Vector3.left);
	}
	
	public Vector3 GetDefaultPosition(bool isplayer, int  pos, bool isLogicPos = false)
	{
		int col;
		int row;
		GetRowCol(pos, out row,out col);
		
		// Column 0 uses _rowDistanceAtCol1 (0.7 by default); every other column uses
		// _rowDistanceAtCol3.
		float rowDistance = (col == 0 ? _rowDistanceAtCol1 : _rowDistanceAtCol3);
		// Example for a player at pos 4: row 0 and col 1 give x = −3 − 3 = −6, y = −1.5 and z = 0.
		// For an enemy x is +6, and the stagger below then makes it 6.2.
		Vector3 rst = new Vector3((isplayer ? 1 : -1) * (_firstColumnOffset - _ColumnDistance * col),
		                          _centerRowOffset + rowDistance * row,
		                          rowDistance * row * _rowDepthRatio);
		if (!isLogicPos)
		{
			// For non-logic positions, players in rows ±1 shift 0.2 to −x and enemies in row 0
			// shift 0.2 to +x.
			if(row == 1 || row == -1)
			{
				if(isplayer)
					rst.x -= _rowDistanceInSameColumn;
			}
			if(row == 0)
			{
				if(!isplayer)
					rst.x += _rowDistanceInSameColumn;
			}
		}
		return rst;
	}

	private void GetRowCol(int posId, out int row, out int col)
	{
		// Ids 0, 1, 2 map to column 0 with rows 1, 0, −1. Id 5 gives row 1 − 2 = −1 and column 1.
		row = posId % 3;
		col = posId / 3;
		row = 1 - row;
	}
	
	public void SetPositionByLogicPos(bool isPlayer, int posId, Vector2 logicPos, Transform avatar)
	{
		int row;
		int col;
		GetRowCol(posId, out row ,out col);
		// Takes x from logicPos, keeps the current y and z, then applies the same stagger as
		// GetDefaultPosition.
		Vector3 pos = new Vector3(logicPos.x, avatar.localPosition.y, avatar.localPosition.z);
		if(row == 1 || row == -1)
		{
			if(isPlayer)
				pos.x -= _rowDistanceInSameColumn;
		}
		if(row == 0)
		{
			if(!isPlayer)
				pos.x += _rowDistanceInSameColumn;
		}
		avatar.localPosition = pos;
	}
	
	public Vector3 GetStartPosition(bool isplayer, int pos)
	{
		Vector3 p = GetDefaultPosition(isplayer, pos, false);
		// Pushes the slot outward by the half width, players toward −x. With the defaults that is
		// |−3 − 10.5| = 13.5.
		p += new Vector3((isplayer ? -1 : 1) * BattleFieldHalfWidth, 0, 0);
		
		return p;
	}
	
	private float BattleFieldHalfWidth
	{
		get
		{
			return Mathf.Abs(_firstColumnOffset - _ColumnDistance * 3.5f);
		}
	}
}
