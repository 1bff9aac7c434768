/*
 * Init stores a child transform and snapshots this object's local position, Euler rotation and
 * scale. Update only turns the component off once either transform is null, which includes every
 * frame before Init runs.
 */
using UnityEngine;

namespace BrisaLio
{
	public class Trailer_ParentAdjustModel : MonoBehaviour
	{
		private Transform myTr;
		private Vector3 lastLocalPos;
		private Vector3 lastLocalRotEular;

		private Vector3 lastLocalScale;
		public Vector3 maxLocalPosError;
		public Vector3 maxLocalRotError;
		public Vector3 lastLocalScaleError;

		Transform childTr;
		public void Init(Transform _cTr)
		{
			childTr = _cTr;
			myTr = transform;
			lastLocalPos = myTr.localPosition;
			lastLocalRotEular = myTr.localRotation.eulerAngles;
			lastLocalScale = myTr.localScale;
		}

		void Update ()
		{
			if(myTr == null || childTr == null)
			{
				enabled = false;
				return;
			}
		}
	}
}
