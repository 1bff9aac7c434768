/*
 * Shows an animated rank glow behind an item icon, chosen from the item's rank.
 */
using UnityEngine;

public class Z_ItemRankEff : MonoBehaviour {
	public UISprite item_eff_sp;
	public UISpriteAnimation item_eff_anim;
	bool isInit = false;
	public float pos_z = -10;

	// Use this for initialization
	void Start () {
	
	}

	public void Init(int basic_id,int need_rank = 0){
		isInit = true;

		int rank = 0;
		// Ids below 10 count as rank 0, and a nonzero need_rank overrides the looked-up rank.
		if (basic_id < 10) {
			rank = 0;
		} else {
			rank = Z_Tools.GetGoodsRankByID(basic_id);
		}

		if(need_rank != 0){
			rank = need_rank;
		}

		SetSprite(rank);

		transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,pos_z);
	}

	/// <summary>
	/// rank : 1 ~ 白 ,2~蓝色3~金色,4~红色
	/// </summary>
	/// <param name="rank">Rank.</param>
	public void SetSprite(int rank){

		// Ranks 0 and 1 hide the effect. Ranks 2 to 4 pick their own animation, and higher ranks
		// show it with whatever prefix was set before.
		if(rank > 1){

			item_eff_anim.framesPerSecond = 10;
			
			if(rank == 2){
				item_eff_anim.namePrefix = "Hall_midlle_eff06";
			}else if(rank == 3){
				item_eff_anim.namePrefix = "Hall_midlle_eff07";
			}else if(rank == 4){
				item_eff_anim.namePrefix = "Hall_midlle_eff08";
			}

			gameObject.SetActive(true);
		}else{
			gameObject.SetActive(false);
		}
	}
}
