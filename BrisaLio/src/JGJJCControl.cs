/*
 * Holds the rank reward rows and resolves a rank to a reward id, then resolves that id to parallel
 * lists of item ids and counts. getData or setJGJJCList supply the rows; GetID and GetList only
 * read them.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class JGJJCControl
{
    //实例
    public static JGJJCControl instance;

    private List<JGJJC> JGJJCList = new List<JGJJC>();

    public JGJJCControl() { }

    //获取奖励数据
    public List<JGJJC> getJGJJCList()
    {
        return JGJJCList;
    }

    //设置奖励数据
    public void setJGJJCList(List<JGJJC> jGJJCList)
    {
        // Replaces the list reference, so a later getData clears and refills the very list passed
        // in here.
        JGJJCList = jGJJCList;
    }

    //获取实例
    public static JGJJCControl getInstance()
    {
        if (instance == null)
        {
            instance = new JGJJCControl();
        }
        return instance;
    }

    //数据填充
    public int getData(ISFSArray sfsa, int index)
    {
        // Clears in place before reading the row count and then six slots per row.
        JGJJCList.Clear();
        int length=sfsa.GetInt(index++);
        for (int i = 0; i < length; i++)
        {
            JGJJC ld = new JGJJC();
            index=ld.getData(sfsa, index);
            JGJJCList.Add(ld);
        }

        return index;
    }

    public int GetID(int rank)
    {
        int rewardid=0;
        for (int i = 0; i < JGJJCList.Count; i++)
        {
            JGJJC temp = JGJJCList[i];
            int[] area = Z_Tools.SplitStringToIntArray(temp.getLvarea());
            // rewardid takes each row's id before the range test, so a rank outside every range
            // returns the last row's id, and an empty list returns 0.
            rewardid = temp.getId();
            // Both bounds are inclusive: with lvarea giving 4 and 10, ranks 4 and 10 match but 11
            // does not.
            if (rank >= area[0]&& rank <= area[1])
            {
                rewardid = temp.getId();
                break;
            }
        }
        return rewardid;
    }

    public void GetList(int id,out List<int> showlist,out List<int> shownumlist)
    {
        showlist = new List<int>();
        shownumlist = new List<int>();
        for (int i = 0; i < JGJJCList.Count; i++)
        {
            if (id == JGJJCList[i].getId())
            {
                string reward1 = JGJJCList[i].getReward1();
                int[] pro=Z_Tools.SplitStringToIntArray(reward1);
                // A reward whose first number is 0 is skipped, so the two out lists stay aligned
                // and can hold fewer than four entries. pro[0] goes to showlist and pro[1] goes to
                // shownumlist.
                if (pro[0] != 0)
                {
                    showlist.Add(pro[0]);
                    shownumlist.Add(pro[1]);
                }
                reward1 = JGJJCList[i].getReward2();
                pro = Z_Tools.SplitStringToIntArray(reward1);
                if (pro[0] != 0)
                {
                    showlist.Add(pro[0]);
                    shownumlist.Add(pro[1]);
                }
                reward1 = JGJJCList[i].getReward3();
                pro = Z_Tools.SplitStringToIntArray(reward1);
                if (pro[0] != 0)
                {
                    showlist.Add(pro[0]);
                    shownumlist.Add(pro[1]);
                }
                reward1 = JGJJCList[i].getReward4();
                pro = Z_Tools.SplitStringToIntArray(reward1);
                if (pro[0] != 0)
                {
                    showlist.Add(pro[0]);
                    shownumlist.Add(pro[1]);
                }
                // Only the first row with a matching id is used; an unknown id leaves both lists
                // empty.
                break;
            }
        }
    }
}
