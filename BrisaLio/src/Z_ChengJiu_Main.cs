/*
 * Runs the top achievement page. show asks the server for the player's rank, fills the four
 * category buttons with kinds 1 to 4, sets the total points text and bar, then activates the page.
 * The category button handlers switch pages through the UI manager. Update writes the rank into
 * the label once the static updatePaiHang flag is raised, then clears the flag.
 */
using UnityEngine;

public class Z_ChengJiu_Main : MonoBehaviour {
    public Z_ChengJiu_UIManager chengjiu_manager;
    public Z_ChengJiu_MainBtns zhandou_btn;
    public Z_ChengJiu_MainBtns yangcheng_btn;
    public Z_ChengJiu_MainBtns jingji_btn;
    public Z_ChengJiu_MainBtns shejiao_btn;

    public UILabel total_point_label;
    public UILabel jindu_total_point_label;
    public UISprite jindu_total_sp;

    public UILabel current_paihang_label;
    // Use this for initialization
    void Start()
    {
	
    }

    public void show()
    {
        NetworkManager.getInstants().getChengjiuPaiHang();

        zhandou_btn.Init(1,chengjiu_manager.GetPlayerChengJiuManager());
        
        yangcheng_btn.Init(2, chengjiu_manager.GetPlayerChengJiuManager());
        
        jingji_btn.Init(3, chengjiu_manager.GetPlayerChengJiuManager());
        
        shejiao_btn.Init(4, chengjiu_manager.GetPlayerChengJiuManager());

        int total_point = chengjiu_manager.GetPlayerChengJiuManager().GetTotalPoint();
        total_point_label.text = total_point.ToString();

        int maxTotal_point = chengjiu_manager.GetPlayerChengJiuManager().GetMaxTotalPoint();
        jindu_total_point_label.text = total_point + "/" + maxTotal_point;
        // With 300 of 1200 points the bar fills to 0.25.
        jindu_total_sp.fillAmount = total_point / (float)maxTotal_point;


        // The label keeps its first five characters as a prefix and only the part after them is
        // replaced, so its text must have at least five characters. max_num is 0 here, so show
        // always writes "--" until Update gets a rank.
        string paiming = current_paihang_label.text;
        int max_num = 0;

        if (max_num <= 0)
        {
            current_paihang_label.text = paiming.Substring(0, 5) + "--";
        }
        else
        {
            current_paihang_label.text = paiming.Substring(0, 5) + max_num;
        }


        
        this.gameObject.SetActive(true);
    }

    public void hide()
    {
        this.gameObject.SetActive(false);
    }

    void ZhanDouBtn()
    {
        chengjiu_manager.SetPageIndex(Z_ChengJiu_UIManager.PAGE_INDEX.ZHANDOU);
    }

    void YangChengBtn()
    {
        chengjiu_manager.SetPageIndex(Z_ChengJiu_UIManager.PAGE_INDEX.YANGCHENG);
    }
    void JingJiBtn()
    {
        chengjiu_manager.SetPageIndex(Z_ChengJiu_UIManager.PAGE_INDEX.JINGJI);
    }
    void SheJiaoBtn()
    {
        chengjiu_manager.SetPageIndex(Z_ChengJiu_UIManager.PAGE_INDEX.SHEJIAO);
    }

    // Update is called once per frame
    void Update()
    {
        if (Z_ChengJiu_UIManager.updatePaiHang)
        {
           
            string paiming = current_paihang_label.text;
            // A rank of 0 or below is shown as "--".
            int max_num = Z_ChengJiu_UIManager.Paihang_num;
            
            if (max_num <= 0)
            {
                current_paihang_label.text = paiming.Substring(0, 5) + "--";
            }
            else
            {
                current_paihang_label.text = paiming.Substring(0, 5) + max_num;
            }
            
            Z_ChengJiu_UIManager.updatePaiHang = false;
        }
    }
}
