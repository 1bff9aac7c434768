/// <summary>
/// Shows the rules and reward panel for the pavilion mode. Start fills each reward label once from
/// the JGJJC reward list, and show and hide toggle the panel together with the actor control.
/// </summary>
public class C_JianGeWanfa : UnityEngine.MonoBehaviour
{
    private void Start()
    {
        string template = Z_Tools.ui_chars_get("dixxxmingshenqituzhisuipianxx");
        System.Collections.Generic.List<JGJJC> rewards = JGJJCControl.getInstance().getJGJJCList();
        // Stops at the shorter of the label array and the reward list, so extra labels keep their
        // text.
        for (int i = 0; i < m_jianglis.Length && i < rewards.Count; i++)
        {
            // A level range such as "4;10" is shown as "4-10"; the first three entries show just
            // their rank, 1 to 3.
            string rank = rewards[i].getLvarea().Replace(";", "-");
            if (i < 3)
            {
                rank = (i + 1).ToString();
            }
            string text = template.Replace("[XXX]", rank);
            string reward = rewards[i].getReward1();
            // The second integer of the reward string fills "[XX]", so each reward string needs at
            // least two numbers.
            int[] values = Z_Tools.SplitStringToIntArray(reward);
            text = text.Replace("[XX]", values[1].ToString());
            m_jianglis[i].text = text;
        }
    }

    private void Update()
    {
    }

    public void show()
    {
        gameObject.SetActive(true);
        Const.setGameActorControl(false);
    }

    public void hide()
    {
        gameObject.SetActive(false);
        Const.setGameActorControl(true);
    }

    public UILabel[] m_jianglis;
}
