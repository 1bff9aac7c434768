/*
 * Shows scrolling chat text on a UIPanel by passing string lists to the
 * UI_BulletCurain_TextManager on the same object, and exposes the last awakened component through
 * a static getInstance. Start sets the panel alpha and loads the stored receive-chat setting.
 * flyText filters player chat by that setting, while text from receiveFromServer always passes.
 * Setting isTestSend makes Update send a test line once per second.
 */
using UnityEngine;
using System.Collections.Generic;

using UI.BulletCurain ;

 
[RequireComponent(typeof(UI_BulletCurain_TextManager))]
public class BulletCurtain  : MonoBehaviour{
 
	private static BulletCurtain instance;
	private UIPanel panel  ;
	private UI_BulletCurain_TextManager bulletCurainText;

//	用于测试的代码播放
	public bool isTestSend;

    private bool isReceiveChat = true;
	
	/// <summary>
	/// Returns null before any Awake has run and after the current instance is destroyed.
	/// </summary>
	public static BulletCurtain getInstance()
	{
		return instance;
    }

	void Awake()
    {
        bulletCurainText = GetComponent<UI_BulletCurain_TextManager>();
		panel = GetComponent<UIPanel> ();

        instance = this;
    }
	
	// Use this for initialization
	void Start () 
    {
		 
		setAlpha(0.9f) ;

		if (G_PlayerPrefsHandler.getInstance() != null) {
			setIsReceiveChat (G_PlayerPrefsHandler.getInstance ().getdanmu ());
		}
    }
    
	 
	void OnDestroy()
    {
        // Only clear the reference if it still points here, so destroying an older copy does not
        // wipe out a newer instance.
        if (instance == this)
        {
            instance = null;
        }
    }
 

    public void show()
    {
        setActive(true);
    }

    public void hide()
    {
        setActive(false);
    }
	
    public void ResetViewField()
    {
        // City levels clip to one rectangle, arena and fight levels to a larger one, and every
        // other level type turns clipping off.
        if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY)
        {
            panel.clipping = UIDrawCall.Clipping.AlphaClip;
            panel.clipRange = new Vector4(122.9f, -43, 895, 439);
        }
        else if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_ARENA || G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT)
        {
            panel.clipping = UIDrawCall.Clipping.AlphaClip;
            panel.clipRange = new Vector4(0, 50, 1500, 508);
        }
        else
        {
            panel.clipping = UIDrawCall.Clipping.None;
        }

    }
	
	public void setActive(bool isActive)
    {
        if (gameObject.activeSelf != isActive)
            gameObject.SetActive(isActive);
    }
	
	public void setAlpha(float a)
    {
        // Clamping keeps alpha between 0 and 1, so 1.5 becomes 1.
        a = Mathf.Clamp01(a);
        panel.alpha = a;
    }



	public void flyText(List<string> onechatlist, bool isChat = true)
    {
        // Non-chat text always shows, while chat text is dropped when receiving is off, e.g.
        // isChat true with isReceiveChat false.
        if (!isChat || isReceiveChat)
            bulletCurainText.flyText(onechatlist);
    }

	public void SetTestSend(bool isSend)
	{
		isTestSend = isSend ;
	}
	
	void TestSend()
	{
		var list=new List<string>();
		list.Add(4.ToString());
		for(int i=0;i<6;i++)
		{
			list.Add(string.Empty) ;
		}
		list.Add("1测试弹幕中，没错，就是测试弹幕中，没错真的在测试弹幕中");
		flyText(list);
	}
	
	public void Update()
	{
		if(isTestSend)
		{
			if(Time.time - lastTime > 1.0f )
			{
				lastTime = Time.time;
				TestSend();
			}
		}
	}

	/// <summary>
	/// Starts at 1, so the first test send happens once Time.time passes 2 seconds.
	/// </summary>
	float lastTime=1.0f;

    internal void setIsReceiveChat(bool p)
    {
        isReceiveChat = p;
    }

    internal void receiveFromServer(Sfs2X.Entities.Data.ISFSObject dt)
    {
        string msg = dt.GetUtfString("cbmsg");
        List<string> list = new List<string>();
        list.Add(4.ToString());
        for (int i = 0; i < 6; i++)
            list.Add(string.Empty);

        // Adding the int 1 to a string concatenates, giving "1" followed by the message, which
        // matches the layout TestSend builds.
        msg = 1 + msg;
        list.Add(msg);
        
        // 发送弹幕
        flyText(list, false);
    }
}
