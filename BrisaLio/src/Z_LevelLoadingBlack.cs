/*
 * Black loading panel accessed through a static, lazily created instance. getInstance instantiates
 * the LoadingBlackPanel prefab under the prompt root, resets its position and scale, and caches
 * its component.
 */
using UnityEngine;

public class Z_LevelLoadingBlack : MonoBehaviour {
	public static Z_LevelLoadingBlack instance = null;
	public Z_LevelLoadingBlack(){
		
	}
	public static Z_LevelLoadingBlack getInstance(){
		// If the panel root or its promptRoot is not yet available, nothing is created and null is
		// returned. A later call can still succeed.
		if (instance == null) {
			// 实例化
			if (G_PanelRoot.instance != null && G_PanelRoot.instance.promptRoot != null) {
				GameObject obj = Instantiate(Resources.Load("Prefabs/UI/loading/LoadingBlackPanel")) as GameObject;
				obj.transform.parent = G_PanelRoot.instance.promptRoot;
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localScale = Vector3.one;
				instance = obj.GetComponent<Z_LevelLoadingBlack>();
			}
		}
		return instance;
	}
	
	
	/*
	 * *************************************************************************
	 * 功能：  unity生命周期-
	 * ************************************************************************
	 */
	void Start () {
		
	}

	public void show(){

	}

}
