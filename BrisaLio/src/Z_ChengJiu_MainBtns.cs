/*
 * Shows one category's progress: Init reads the current and maximum award points for the kind and
 * writes them as "now/max" and as a fill ratio, so 30/120 gives 0.25.
 */
using UnityEngine;

public class Z_ChengJiu_MainBtns : MonoBehaviour {
    public UILabel num_label;
    public UISprite exp_sp;
	// Use this for initialization
	void Start () {
	
	}

    public void Init(int chengkind,Z_Player_ChengJiuManager cj_manager)
    {
        
        int nowPoint = cj_manager.GetAwardPointByChengKind(chengkind);
        int maxPoint = cj_manager.GetMaxPointByChengKind(chengkind);

        num_label.text = nowPoint+"/"+maxPoint;

        float ddd =nowPoint/(float)maxPoint;
        exp_sp.fillAmount = ddd;


    }
}
