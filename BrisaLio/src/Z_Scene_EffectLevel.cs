/*
 * Holds a texture animation flag and caches its own transform once Init runs.
 */
using UnityEngine;

public class Z_Scene_EffectLevel : MonoBehaviour {
	public bool isUpdateTex=false;  //贴图是否进行动画散开
	private Transform myTransform;
	void Start () {

    }

    public void Init()
    {
        myTransform = transform;
    }
}
