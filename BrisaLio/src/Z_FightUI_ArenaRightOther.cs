/*
 * Small bar widget for an extra opponent, hidden in Start. It binds to the first player manager
 * passed to UpdatePlayer and keeps that binding. Each call shows the widget and refreshes rounded
 * HP and SP fill from the bound manager.
 */
using UnityEngine;

public class Z_FightUI_ArenaRightOther : MonoBehaviour {

    public UISprite icon_sp;
    public UISprite hp_sp;
    public UISprite sp_sp;

    public UISprite state_sp;

    bool isInit = false;

    void Start () {
        gameObject.SetActive(false);
	}

    Z_Player_Manager player_manager;
    public void UpdatePlayer(Z_Player_Manager mplayer_manager) {
        // Later calls that pass a different manager still update the one bound here.
        if (player_manager == null)
        {
            player_manager = mplayer_manager;
            icon_sp.spriteName = "icon_" + player_manager.getPlayeInfo().getProfession().ToString("d2");
            hp_sp.fillAmount = 1;
            sp_sp.fillAmount = 1;

            state_sp.enabled = false;

            transform.gameObject.SetActive(true);
        }

        if (player_manager != null) {
            if (!gameObject.activeSelf) {
                gameObject.SetActive(true);
            }


            int max_hp = (int)(player_manager.GetMaxHp() + 0.5f);
            int max_sp = (int)(player_manager.GetMaxSp() + 0.5f);

            int current_hp = (int)(player_manager.GetCurrentHp() + 0.5f);
            if (current_hp <= 0)
            {
                current_hp = 0;
            }

            int current_sp = (int)(player_manager.GetCurrentSp() + 0.5f);
            if (current_sp <= 0)
            {
                current_sp = 0;
            }

            hp_sp.fillAmount = (float)current_hp / (float)max_hp;
            sp_sp.fillAmount = (float)(current_sp) / (float)max_sp;


            // The state sprite turns on once HP reaches 0; nothing in this class turns it off
            // again.
            if (current_hp <= 0)
            {
                state_sp.enabled = true;
            }

        }
    }
}
