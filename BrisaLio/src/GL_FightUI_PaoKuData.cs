/*
 * Turns on the shared fight progress bar and selects its first marker icon when this running-mode
 * panel starts.
 */
using UnityEngine;

public class GL_FightUI_PaoKuData : MonoBehaviour {

    public UILabel goldnum;
    public UILabel diamondnum;
    public Camera uicamera;


	void Start () {
        Z_FightUI_Manager.instance.jindutiao.gameObject.SetActive(true);
        Z_FightUI_Manager.instance.jindutiao.SetJindutiaoOwn(0);
	}
	
	// Update is called once per frame
	void Update () { 

    }
}
