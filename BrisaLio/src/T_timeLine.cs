/*
 * Runs one track of a cutscene clip: a dialog shown once, a camera function fired after a delay,
 * or an actor whose keyframes run one after another. loadFromXml reads the type-specific
 * attributes and builds one T_timeFrame per KeyFrame child. update is polled every frame and
 * returns 1 once the track is finished; an actor track fetches its resource from T_trailerManager
 * on first use and advances to the next keyframe each time the current one reports 1.
 */
using UnityEngine;
using System.Xml;

/**
 * 轨迹单位
 * */
public class T_timeLine
{
	public T_timeFrame[] timeFrame;
	public T_trailerRes actor;
	public string actor_name;
	public string anim_para;
	int totalFrameCount;
	/// <summary>
	/// Index of the running keyframe. It advances by one when that frame's update returns 1.
	/// </summary>
	int currentFrameIndex;
	/// <summary>
	/// For dialog tracks, 0 means not shown, -1 means showing, and 1 means finishTalk has been
	/// called.
	/// </summary>
	public int state= 0;
	string dialogID;
	int dialogMode;
	string type;
	string effectname;
	string effectType;
	float modelScale = 1f;
	/// <summary>
	/// Countdown in seconds before the camera effect fires. After firing it is set to -9999 so the
	/// effect does not repeat.
	/// </summary>
	float cameraFunction_StartTime;
	float camearFunction_ContinueTime;
	float cameraScale_ScaleTime;
	float cameraScale_recoveTime;
	float scaleSize;
	int viratype;
	int viraLoop = 1;
	public int playerType = -1;
	public int exceptPlayerType = -1;

	public T_timeLine ()
	{
	}

	//加载数据
	public void loadFromXml (XmlNode node, string type1)
	{
		type = type1;
		// Dialog tracks need the Dialogs attribute; playerType and dialogMode are optional.
		if (type.Equals ("dialogs")) {
			XmlAttribute playerTypeAtrt = node.Attributes ["playerType"];
			if (playerTypeAtrt != null) {
				string attr = node.Attributes ["playerType"].Value;
				if (attr != null) {
					playerType = int.Parse (attr);
				}
			}
			playerTypeAtrt = node.Attributes ["dialogMode"];
			if (playerTypeAtrt != null) {
				string attr = node.Attributes ["dialogMode"].Value;
				if (attr != null) {
					dialogMode = int.Parse (attr);
				}
			}
			dialogID = node.Attributes ["Dialogs"].Value;
		} else if (type.Equals("anim")) {
			actor_name = node.Attributes ["actor_name"].Value;
			effectType = node.Attributes ["effect_type"].Value;
			effectname = node.Attributes ["effect_name"].Value;
			if (node.Attributes ["modelScale"] != null) {
				string modelScaleStr = node.Attributes ["modelScale"].Value;
				modelScale = float.Parse (modelScaleStr);
			}
			if (node.Attributes ["anim_para"] != null) {
				anim_para = node.Attributes ["anim_para"].Value;
			}
			XmlAttribute playerTypeAtrt = node.Attributes ["playerType"];
			if (playerTypeAtrt != null) {
				string attr = node.Attributes ["playerType"].Value;
				if (attr != null) {
					playerType = int.Parse (attr);
				}
			}
			playerTypeAtrt = node.Attributes ["exceptPlayerType"];
			if (playerTypeAtrt != null) {
				string attr = node.Attributes ["exceptPlayerType"].Value;
				if (attr != null) {
					exceptPlayerType = int.Parse (attr);
				}
			}
			XmlNodeList xn1s = node.SelectNodes ("KeyFrame");
			//镜头特殊动作处理
			if (actor_name.Equals ("CameraFunction")) {
				// effect_name is comma-separated. SLOW uses "start,duration", VIRBA uses
				// "start,type,loop", and any other type uses
				// "start,scaleTime,duration,recoverTime" plus the scaleSize attribute.
				string[] cameraManager = effectname.Split (',');
				if (effectType.Equals ("SLOW")) {
					cameraFunction_StartTime = float.Parse (cameraManager [0]);
					camearFunction_ContinueTime = float.Parse (cameraManager [1]);
				} else if (effectType.Equals ("VIRBA")) {
					cameraFunction_StartTime = float.Parse (cameraManager [0]);
					viratype = int.Parse (cameraManager [1]);
					viraLoop = int.Parse (cameraManager [2]);
				} else {
					cameraFunction_StartTime = float.Parse (cameraManager [0]);
					camearFunction_ContinueTime = float.Parse (cameraManager [2]);
					cameraScale_ScaleTime = float.Parse (cameraManager [1]);
					cameraScale_recoveTime = float.Parse (cameraManager [3]);
					string scaleSizeStr = node.Attributes ["scaleSize"].Value;
					scaleSize = float.Parse (scaleSizeStr);
				}
			}
			//帧数处理
			else if (xn1s.Count > 0) {
				// A non-camera track with no KeyFrame children keeps totalFrameCount 0, so its
				// first update returns 1.
				totalFrameCount = xn1s.Count;
				timeFrame = new T_timeFrame[xn1s.Count];
				int idx = 0;
				foreach (XmlNode xn1 in xn1s) {
					//每个KeyFrame
					T_timeFrame frame = new T_timeFrame ();
					frame.loadFromXml (xn1);
					frame.effect_type = effectType;
					timeFrame [idx] = frame;
					idx++;
					
				}
			}
		}
		
	}
	
	//初始化
	public void init ()
	{
		if (actor_name.Contains ("BulletEffect")) {
			// Both branches make the same call.
			T_trailerManager.Instants.getTimeLineObject (actor_name, effectname, effectType, modelScale, anim_para);
		} else {
			T_trailerManager.Instants.getTimeLineObject (actor_name, effectname, effectType, modelScale, anim_para);
			
		}
	}
	
	//更新
	public int update ()
	{
		if (type.Equals ("dialogs")) {
			if (state == 0) {
				if (dialogMode == 1) {
					G_LevelManager.instance.showScrollText (dialogID, finishTalk);
				} else {
					G_LevelManager.instance.showDialog (dialogID, finishTalk);
				}
				state = -1;
			} else if (state == 1) {
				return 1;
			}
		} else if (type.Equals ("anim")) {
			if (actor_name.Equals ("CameraFunction")) {
				// The countdown drops by deltaTime on each update. When it goes below zero, the
				// effect fires once and every later update returns 1.
				if (cameraFunction_StartTime < 0) {
					if (cameraFunction_StartTime != -9999) {
						if (effectType.Equals ("SLOW")) {
							G_CameraController.instance.startSlowMotion (camearFunction_ContinueTime, 0.01f, 1f);
						} else if (effectType.Equals ("SCALE")) {
							G_CameraController.instance.blowUpCamera (scaleSize, cameraScale_ScaleTime, camearFunction_ContinueTime, cameraScale_recoveTime);
						} else if (effectType.Equals ("VIRBA")) {
							G_CameraController.instance.StartVirbationCamera (viratype, viraLoop);
						}
						cameraFunction_StartTime = -9999;
					}
					return 1;
				} else {
					cameraFunction_StartTime -= Time.deltaTime;
				}
			} else {
				// The loop body runs once per update, so when a keyframe completes, the next one
				// starts on the following update.
				for (int i = currentFrameIndex; i <= currentFrameIndex; i++) {
					if (actor == null) {
						// The actor resource is looked up on the first update and kept afterwards.
						actor = T_trailerManager.Instants.findUnUsedRes (actor_name, false, 0, 0, 0, 0, 0);
					}
					if (i >= totalFrameCount) {
						return 1;
					}
					int result = timeFrame [i].update (actor, actor_name);
					if (result == 1) {
						currentFrameIndex++;
						if (currentFrameIndex >= totalFrameCount) {
							return 1;
						}
					}
				}
			}
		}
		return 0;
	}
	
	//完成对话
	public void finishTalk ()
	{
		state = 1;
	}
}
