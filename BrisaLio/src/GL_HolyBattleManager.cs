/*
 * Holds the shared holy battle state: the current battle, set by info messages, and a dictionary
 * of player show info keyed by int.
 */
using System.Collections.Generic;

public class GL_HolyBattleManager
{
    private static GL_HolyBattleManager s_Manager = null;
    public GL_HolyBattle currentHolyBattle;
    private Dictionary<int, C_Player_showInfo> playerShowInfo = new Dictionary<int, C_Player_showInfo>();

    public GL_HolyBattleManager()
    {
    }

    public static GL_HolyBattleManager GetInstance()
    {
        if (s_Manager == null)
        {
            s_Manager = new GL_HolyBattleManager();
        }
        return s_Manager;
    }

    /// <summary>
    /// A key that is already taken moves up one at a time until it is free: adding keys 1, 1, 1
    /// stores them at 1, 2 and 3.
    /// </summary>
    public void AddPlayerShowinfo(int key, C_Player_showInfo showinfo)
    {
        if (!this.playerShowInfo.ContainsKey(key))
        {
            this.playerShowInfo.Add(key, showinfo);
        }
        else
        {
            this.AddPlayerShowinfo(key + 1, showinfo);
        }
    }

    public Dictionary<int, C_Player_showInfo> GetPlayerShowinfo()
    {
        return this.playerShowInfo;
    }
}
