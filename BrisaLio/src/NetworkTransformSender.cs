/*
 * Caches this object's transform and a starting NetworkTransform snapshot on Start, and keeps a
 * send flag and a sending timer that its two methods set or reset.
 */
using UnityEngine;

public class NetworkTransformSender : MonoBehaviour
{
		//位置同步        分向量的同步时间间隔
		public static readonly float sendingPeriod = 0.1f;
		private float timeLastSending = 0f;
		private bool send = false;
		
		NetworkTransform lastState;
		
		UnityEngine.Transform thisTransform;
		private readonly float accuracy=0.002f;

		void Start()
		{
			thisTransform = transform;
			lastState = NetworkTransform.FromTransform(thisTransform);
		}
		
		#region 持续发送
		void StartSendTransform(){
			send=true;
		}

		#endregion

		#region 按照路劲发送
		
		public void SendTransform(Vector3 endpos){
			timeLastSending=0;
		}
		#endregion

}
