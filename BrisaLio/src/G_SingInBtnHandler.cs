/*
 * Shows one day's button in the sign-in grid. refresh compares the day with the server's current
 * day and the sign-in state. From that it picks the background sprite, which of the three markers
 * is visible and whether the collider takes clicks. OnClick passes a past day whose state is still
 * ready to G_LoginPanelManager.buQianHandler.
 */
using UnityEngine;

//这个类是签到面板里面左下角的list上面的小图标的显示模式
public class G_SingInBtnHandler : MonoBehaviour {

	public UISprite singInBg;
	
	public GameObject weiQian;
	public GameObject yiQian;
	public GameObject buQian;
	
	public UILabel[] dayNums;

	public BoxCollider myCollider;

	private G_LoginPanelManager loginPanel;
	private int day;
	private int state;

	private int serverCurrentDay;

	private string sprite_yiQian = "bg_singIn_yi_qian";
	private string sprite_buQian = "bg_singIn_bu_qian";
	private string sprite_current = "bg_singIn_current";

	void OnDestroy()
	{
		this.loginPanel = null;
	}

	public void init(G_LoginPanelManager loginPanel, int day, int state, int serverCurrentDay)
	{
		this.day = day;
		this.loginPanel = loginPanel;
		
		for(int i = 0; i < dayNums.Length; i++)
		{
			dayNums[i].text = day.ToString();
		}
		
		refresh(state, serverCurrentDay);
	}

	public void refresh(int state, int serverCurrentDay)
	{
		this.state = state;
		this.serverCurrentDay = serverCurrentDay;
		// Order matters: the current day and future days are handled before the state is looked
		// at. As a result, only past days can show the signed or make-up look, and only a past day
		// not marked already gets an active collider.
		if(serverCurrentDay == day)
		{
			singInBg.spriteName = sprite_current;
			weiQian.SetActive(false);
			yiQian.SetActive(true);
			buQian.SetActive(false);
			
			myCollider.enabled = false;				//视图优化的重点项目当中提出来的， 可领取的点击之后会有当面面板的显示
		}
		else if(day > serverCurrentDay)
		{
			singInBg.spriteName = sprite_yiQian;
			weiQian.SetActive(true);
			yiQian.SetActive(false);
			buQian.SetActive(false);
			
			myCollider.enabled = false;
		}
		else if(state == (int)Player.PlayerRewardState.already)
		{
			singInBg.spriteName = sprite_yiQian;
			weiQian.SetActive(false);
			yiQian.SetActive(true);
			buQian.SetActive(false);
			
			myCollider.enabled = false;
		}
		else
		{
			singInBg.spriteName = sprite_buQian;
			weiQian.SetActive(false);
			yiQian.SetActive(false);
			buQian.SetActive(true);
			
			myCollider.enabled = true;
		}
	}
	
	public void OnClick()
	{
		// A click counts only for a ready state on a day before the current one, even when the
		// collider is enabled.
		if(state == (int)Player.PlayerRewardState.ready && day < serverCurrentDay)
		{
			loginPanel.buQianHandler(day);
		}
	}
}
