/*
 * Fills one row of a ranking list from a PaiHang record and passes clicks on the row to the owning
 * G_RankListPanelManager. init must run first: it stores the panel manager and attaches the row to
 * the draggable panel so the row scrolls with the list. refreshInfo then chooses between a medal
 * sprite for the top three and a plain number for everyone else. It picks the trend and profession
 * sprites from constants on the panel manager, and hides both of those icons when the panel's
 * currentRankType is 6.
 */
using UnityEngine;

public class G_RankItemManager : MonoBehaviour {
	public UIDragPanelContents dragPanelContents;
	public UISprite rankIcon;
	public UILabel rankLabel;
	public UISprite changeIcon;
	public UILabel levelLabel;
	public UISprite typeIcon;
	public UISprite sexIcon;
	public UILabel playerNameLabel;
	public UISprite noBg;
	
	/// <summary>
	/// Set only by init; OnClick dereferences it, so init has to run before the row can be clicked.
	/// </summary>
	G_RankListPanelManager rankListPanelManager;
	
	/// <summary>
	/// Record from the last refreshInfo call; it stays null until then, which OnClick checks.
	/// </summary>
	PaiHang data;
	
	public void init(G_RankListPanelManager rankListPanelManager ,int index,UIDraggablePanel dragPanel){
		this.rankListPanelManager = rankListPanelManager;
		this.dragPanelContents.draggablePanel = dragPanel;
		
	}
	
	public void refreshInfo(PaiHang data){
		this.data = data;
		// Both icons are re-enabled on every refresh because a row that is reused may have had
		// them hidden by the rank-type-6 branch during an earlier refresh.
		this.typeIcon.enabled = true;
		this.changeIcon.enabled = true;
		
		// getPosition is zero-based, so position 0 shows the first-place medal and position 3
		// shows the text "4".
		int rank = data.getPosition()+1;
		if(rank>3){
			rankIcon.gameObject.SetActive (false);
			rankLabel.gameObject.SetActive (true);
			rankLabel.text = rank+""; 
			noBg.gameObject.SetActive(false);
		}else{
			rankIcon.gameObject.SetActive (true);
			rankLabel.gameObject.SetActive (false);
			switch(rank){
			case 1:
				rankIcon.spriteName = G_RankListPanelManager.RANK_FIRST_ICON; 
				rankIcon.transform.localScale = G_RankListPanelManager.RANK_FIRST_ICON_SCALE ;
				break;
			case 2:
				rankIcon.spriteName = G_RankListPanelManager.RANK_SECOND_ICON; 
				rankIcon.transform.localScale = G_RankListPanelManager.RANK_SECOND_ICON_SCALE;
				break;
			case 3:
				rankIcon.spriteName = G_RankListPanelManager.RANK_THREE_ICON; 
				rankIcon.transform.localScale = G_RankListPanelManager.RANK_THREE_ICON_SCALE;
				break;
			}
			noBg.gameObject.SetActive(true);
			// The background sprite name is built from the rank, so rank 2 uses "bg_item_no2".
			noBg.spriteName = "bg_item_no"+rank;
		}
		// Only trend values 0 to 3 are handled; any other value keeps the trend sprite and scale
		// from the row's previous contents. The "new" sprite is 40 wide and the other three are 30
		// wide.
		switch(data.getTrend()){
		case 0:
			this.changeIcon.spriteName = G_RankListPanelManager.CHANGE_FLAT_ICON; 
			changeIcon.transform.localScale = new Vector3(30,40,1);
			break;
		case 3:
			this.changeIcon.spriteName = G_RankListPanelManager.CHANGE_NEW_ICON; 
			changeIcon.transform.localScale = new Vector3(40,40,1);
			break;
		case 1:
			this.changeIcon.spriteName = G_RankListPanelManager.CHANGE_RISE_ICON; 
			changeIcon.transform.localScale = new Vector3(30,40,1);
			break;
		case 2:
			this.changeIcon.spriteName = G_RankListPanelManager.CHANGE_DECLINE_ICON; 
			changeIcon.transform.localScale = new Vector3(30,40,1);
			break;
		}
		// The level label shows getRank from the record, not the list position computed above.
		this.levelLabel.text = data.getRank()+"";
		// A profession that matches none of the four constants keeps the type sprite from the
		// previous refresh.
		switch(data.getProfession()){
		case Const.PLAYER_KIND_CK:
			this.typeIcon.spriteName = G_RankListPanelManager.PLAYER_TYPE_CK_ICON;
			break;
		case Const.PLAYER_KIND_XSS:
			this.typeIcon.spriteName = G_RankListPanelManager.PLAYER_TYPE_XSS_ICON;
			break;
		case Const.PLAYER_KIND_WD:
			this.typeIcon.spriteName = G_RankListPanelManager.PLAYER_TYPE_WD_ICON;
			break;
		case Const.PLAYER_KIND_MX:
			this.typeIcon.spriteName = G_RankListPanelManager.PLAYER_TYPE_MX_ICON;
			break;
		}
		if(this.rankListPanelManager!=null && data!=null &&this.rankListPanelManager.currentRankType ==6 ){
			this.typeIcon.enabled = false;
			this.changeIcon.enabled = false;
		}
		this.playerNameLabel.text = data.getName();
	}
	public void OnClick(){
		if(data!=null){
			// The row's local y position is sent along with the record.
			rankListPanelManager.showPromt(data,gameObject.transform.localPosition.y);
		}
		
	}
	
}
