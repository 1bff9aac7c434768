using UnityEngine;

/// <summary>
/// Shows one player slot of the quick add-friend panel. initShowInfo either fills the slot from a
/// Friend or shows the empty placeholder. The unApply flag lets only one friend request go out at a
/// time. A click clears the flag and sends the request, and a failure reply for this player sets it
/// again. A success reply makes refreshState grey the button but leaves the flag cleared, so the
/// slot cannot send again until it is filled anew.
/// </summary>
public class G_TeamPlayerInfoManager : MonoBehaviour {

    //按钮标签
	public UnityEngine.GameObject iconPlayerNone;
	public UnityEngine.GameObject bgLv;
	public UISprite iconPlayer;
	public UILabel playerName;
	public UILabel playerLv;
	public UnityEngine.GameObject addFriendBtn;
	public UISprite btnBg ;
	public UILabel btnLabel;
	public UISprite btn_wz;
    Friend friend;//当前玩家信息 如果为null  则不显示玩家信息
	/// <summary>
	/// Grey used for both the button background and the label once a request has gone out.
	/// </summary>
	private Color32 btnApplyColor= new Color32(128, 128, 128,255);
	private Color32 btnBgNormalColor= new Color32(255, 255, 255,255);
	/// <summary>
	/// Normal label colour, also used for its outline effect.
	/// </summary>
	private Color32 btnLabelNormalColor= new Color32(255, 201, 29,255);

	bool unApply = true;//是否可以点击
    /// <summary>
    /// 初始化展示界面，展示玩家信息
    /// </summary>
    /// <param name="friend">玩家信息类</param>
    public void initShowInfo(Friend friend=null)
    {
        this.friend = friend;
       // Refilling the slot always allows a new request, even if the previous player's request was
       // still pending.
       unApply = true;
        if (friend == null)
        {
            iconPlayerNone.SetActive(true);
            bgLv.SetActive(false);
            iconPlayer.gameObject.SetActive(false);
            playerName.gameObject.SetActive(false);
            playerLv.gameObject.SetActive(false);
            addFriendBtn.SetActive(false);
        }
        else
        {
            iconPlayerNone.SetActive(false);
            bgLv.SetActive(true);
            iconPlayer.gameObject.SetActive(true);
            playerName.gameObject.SetActive(true);
            playerLv.gameObject.SetActive(true);
            addFriendBtn.SetActive(true);

            string playerNameStr = friend.getName();
            // The sprite name is "icon_0" followed by the profession number, so profession 3 gives
            // "icon_03".
            iconPlayer.spriteName = "icon_0" + friend.getProfession();//头像
            playerName.text = playerNameStr;
            playerLv.text = friend.getLevel().ToString();
			btnBg.color=btnBgNormalColor;
			btn_wz.spriteName="wz_shenqinghaoyou";
			btnLabel.color=btnLabelNormalColor;
			btnLabel.effectColor=btnLabelNormalColor;
			btnLabel.text=Z_Tools.ui_chars_get ("shenqinghaoyou");
        }
    }

    public void refreshState(string friendID)
    {
        // Reacts only when the id belongs to the player in this slot. Every slot receives the same
        // call.
        if (friend != null && friendID.Equals(friend.getU_id()))
        {
            btnBg.color=btnApplyColor;
			btn_wz.spriteName="wz_yishenqing";
			btnLabel.color=btnApplyColor;
			btnLabel.effectColor=btnApplyColor;
			btnLabel.text=Z_Tools.ui_chars_get ("yishenqing");
		}
    }

    public void applyFailer(string friendID)
    {
        if (friend != null && friendID.Equals(friend.getU_id()))
        {
            unApply = true;
        }
    }

    /// <summary>
    /// 邀请好友
    /// </summary>
    public void addFriendBtnHandler()
    {
        // Ignores clicks on an empty slot or while a request is pending.
        if (friend != null&&unApply)
        {
            unApply = false;
            C_WaiteControl.ShowDialog();
            NetworkManager.getInstants().sendPlayerFriendInfo("applyMessage",friend.getU_id(), 0, true, null, 0, "", 0, 0);
        }
    }
}
