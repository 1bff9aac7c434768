/*
 * Drives a trailer through an Animator. Play passes the load callback to the required
 * TrailerAssetManager, initialises that manager, then enables the animator and fires its Play
 * trigger. Pause and OnEnd disable the animator and raise onPause or onFinish when set, and
 * resumePlay re-enables it. When isTEST is set, on-screen buttons call Play, Pause and resumePlay.
 */
using UnityEngine;
[RequireComponent(typeof(TrailerAssetManager))]
public class T_trailerManagerByAnimator : MonoBehaviour {
	public TrailerAssetManager.OnGameObject	onLoadGameObjet	;
	public Camera							trailerMainCamera;
	public Animator							animator;
	public delegate void					OnFinish			();
	public OnFinish							onFinish			;
	public OnFinish							onPause				;
	public bool								isTEST				;
	void Awake(){
		animator = this.GetComponent<Animator>();
	}

	public void Play(){
		TrailerAssetManager assetManager = GetComponent<TrailerAssetManager>();
		assetManager.onLoadAsset = onLoadGameObjet;
		assetManager.Init();
		animator.enabled = true;
		animator.SetTrigger("Play");
	}

	public void resumePlay(){
		animator.enabled = true;
	}

	void Pause(){
		animator.enabled = false;
		if(onPause!=null){
			onPause();
		}
	}

	public void OnEnd(){
		Debug.Log("播放结束");
		animator.enabled = false;
		if(onFinish!=null){
			onFinish();
		}
	}

	void OnGUI(){
		if(!isTEST)return;
		if(GUILayout.Button("play")){
			Play();
		}
		if(GUILayout.Button("pause")){
			Pause();
		}
		if(GUILayout.Button("resume play")){
			resumePlay();
		}
	}
}
