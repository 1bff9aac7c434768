/*
 * Shows the end-of-match result panel for the two players and then returns to the previous scene
 * after a 15-second countdown or a button press. The panel is a lazily built singleton that is
 * placed under the prompt root. show() fills the winner (index 0) and loser (index 1) from the
 * shared settlement data. It lays out either a points match or an advancement-stage match,
 * depending on the settlement type, and then starts the countdown. Update runs that countdown and
 * calls hide() when it ends. hide() and OkBtn() both stop the countdown, clear the settlement data
 * and leave the fight.
 */
using UnityEngine;

public class C_FengShengJieSuan : MonoBehaviour {

    private static C_FengShengJieSuan instance;
    public UILabel m_title;

    public UILabel m_winname;
    public UILabel m_winlevel;
    public UISprite m_winico;

    public UILabel m_losename;
    public UILabel m_loselevel;
    public UISprite m_loseico;

    public GameObject m_jifenobj;
    public GameObject m_jinjieobj;

    public UISprite m_win_jifen_bai;
    public UISprite m_win_jifen_shi;
    public UISprite m_win_jifen_ge;

    public UISprite m_lose_jifen_bai;
    public UISprite m_lose_jifen_shi;
    public UISprite m_lose_jifen_ge;

    public GameObject m_loseobj;

    public UISprite m_win_score;
    public UISprite m_lose_score;

    public UILabel m_time;
    private float m_daojishi=15;
    private bool m_isstart;



    /// <summary>
    /// Builds the panel from its prefab on the first call only, parents it under the prompt root
    /// and pushes it to z -800. Later calls return the same component.
    /// </summary>
    public static C_FengShengJieSuan getInstance()
    {
        if (null == instance)
        {

            GameObject s;

            s = Instantiate(Resources.Load("Prefabs/UI/FengShengJieSuan")) as GameObject;
            s.transform.parent = G_PanelRoot.instance.promptRoot;
            s.name = "FengShengJieSuan";
            s.transform.localScale = Vector3.one;
            s.transform.localPosition = new Vector3(0, 0, -800);
           instance= s.GetComponent<C_FengShengJieSuan>();
        }
        return instance;
    }

    /// <summary>
    /// The countdown only runs after show() sets m_isstart. The label shows the truncated whole
    /// seconds, so 14.7 is shown as "14". Once the time drops below zero, hide() clears m_isstart,
    /// so hide runs only once per show.
    /// </summary>
    void Update()
    {
        if (m_isstart)
        {
            if (m_daojishi >= 0)
            {
                m_daojishi -= Time.deltaTime;
                m_time.text = ((int)m_daojishi) + "";
            }
            else {
                hide();
            }
        }
    }

    /// <summary>
    /// Slot 0 of each settlement array is always the winner and slot 1 the loser. The profession
    /// value is appended to "icon_0", so profession 3 gives sprite "icon_03".
    /// </summary>
    public void show()
    {

        m_winname.text = C_SettleAccountData.getInstants().m_names[0];
        m_winlevel.text = C_SettleAccountData.getInstants().m_levels[0] + "";
        m_winico.spriteName = "icon_0" + C_SettleAccountData.getInstants().m_professions[0];
        m_losename.text = C_SettleAccountData.getInstants().m_names[1];
        m_loselevel.text = C_SettleAccountData.getInstants().m_levels[1] + "";
        m_loseico.spriteName = "icon_0" + C_SettleAccountData.getInstants().m_professions[1];

        // Type 0 is the points layout. Any other type uses the stage title and the single-sprite
        // scores.
        if (C_SettleAccountData.getInstants().m_type == 0)
        {
            m_title.text = Z_Tools.ui_chars_get("jifen");
            m_jifenobj.SetActive(true);
            m_jinjieobj.SetActive(false);
            // Points are drawn with up to three digit sprites, filled from the left; for 57 the
            // first sprite gets "5", the second "7", and the third is disabled. All digits are
            // turned back on first, so each show starts from three visible digits.
            m_win_jifen_shi.enabled = true;
            m_win_jifen_ge.enabled = true;
            m_lose_jifen_shi.enabled = true;
            m_lose_jifen_ge.enabled = true;
            // For 305 the three sprites get "3", "0" (305/10%10) and "5".
            if (C_SettleAccountData.getInstants().m_points[0] > 99)
            {
                m_win_jifen_bai.spriteName = "" + C_SettleAccountData.getInstants().m_points[0] / 100;
                m_win_jifen_shi.spriteName = "" + C_SettleAccountData.getInstants().m_points[0] / 10 % 10;
                m_win_jifen_ge.spriteName = "" + C_SettleAccountData.getInstants().m_points[0] % 10;
            }
            else if (C_SettleAccountData.getInstants().m_points[0] > 9)
            {
                this.m_win_jifen_ge.enabled = false;
                m_win_jifen_bai.spriteName = "" + C_SettleAccountData.getInstants().m_points[0] / 10;
                m_win_jifen_shi.spriteName = "" + C_SettleAccountData.getInstants().m_points[0] % 10;
            }
            else
            {
                this.m_win_jifen_shi.enabled = false;
                this.m_win_jifen_ge.enabled = false;
                m_win_jifen_bai.spriteName = "" + C_SettleAccountData.getInstants().m_points[0];
            }


            // The loser's digits follow the same three cases as the winner's.
            if (C_SettleAccountData.getInstants().m_points[1] > 99)
            {
                m_lose_jifen_bai.spriteName = "" + C_SettleAccountData.getInstants().m_points[1] / 100;
                m_lose_jifen_shi.spriteName = "" + C_SettleAccountData.getInstants().m_points[1] / 10 % 10;
                m_lose_jifen_ge.spriteName = "" + C_SettleAccountData.getInstants().m_points[1] % 10;
            }
            else if (C_SettleAccountData.getInstants().m_points[1] > 9)
            {
                this.m_lose_jifen_ge.enabled = false;
                m_lose_jifen_bai.spriteName = "" + C_SettleAccountData.getInstants().m_points[1] / 10;
                m_lose_jifen_shi.spriteName = "" + C_SettleAccountData.getInstants().m_points[1] % 10;
            }
            else
            {
                this.m_lose_jifen_shi.enabled = false;
                this.m_lose_jifen_ge.enabled = false;
                m_lose_jifen_bai.spriteName = "" + C_SettleAccountData.getInstants().m_points[1];
            }

            // The loser's points block is re-enabled on every show and hidden only when the loser
            // scored 0.
            m_loseobj.SetActive(true);
            if (C_SettleAccountData.getInstants().m_points[1] == 0)
            {
                m_loseobj.SetActive(false);
            }
        }
        else
        {
            int fieldSize =0;
            // Stage 1 is the round of 128 and each later stage halves the field, down to 2 at
            // stage 7; any other stage leaves fieldSize at 0.
            switch (C_SettleAccountData.getInstants().m_stage)
            {
                  case 1:
                      fieldSize= 128;
                    break;
                  case 2:
                      fieldSize = 64;
                    break;
                  case 3:
                      fieldSize = 32;
                    break;
                  case 4:
                      fieldSize = 16;
                    break;
                  case 5:
                      fieldSize = 8;
                    break;
                  case 6:
                      fieldSize = 4;
                    break;
                  case 7:
                      fieldSize = 2;
                    break;
            }
            // The field size is prefixed to a localized suffix, so stage 3 gives "32" plus that
            // text.
            m_title.text =fieldSize+Z_Tools.ui_chars_get("qiang");
            m_jifenobj.SetActive(false);
            m_jinjieobj.SetActive(true);
            // In the advancement layout each score is used directly as a sprite name, so a score
            // of 2 selects sprite "2".
            m_win_score.spriteName = "" + C_SettleAccountData.getInstants().m_points[0];
            m_lose_score.spriteName = "" + C_SettleAccountData.getInstants().m_points[1];
        }

        // The countdown is reset to 15 seconds on every show, so the panel can be reused.
        m_daojishi = 15;
        m_isstart = true;
    }

    /// <summary>
    /// Stops the countdown before leaving, so Update does not call this again.
    /// </summary>
    public void hide()
    {
        m_isstart = false;
        C_SettleAccountData.getInstants().ClearData();
        G_SceneManager.leaveFight(false);
    }


    /// <summary>
    /// The button handler runs the same three steps as hide().
    /// </summary>
    public void OkBtn()
    {
        m_isstart = false;
        C_SettleAccountData.getInstants().ClearData();
        G_SceneManager.leaveFight(false);
    }
}
