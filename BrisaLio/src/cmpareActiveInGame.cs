using System.Collections.Generic;

/// <summary>
/// Orders activity progress records (ActivityInGame) by their list number from the activity table
/// (getActivityNub), then by activity id.
/// </summary>
public class cmpareActiveInGame : IComparer<ActivityInGame>
{
    public int Compare(ActivityInGame x, ActivityInGame y)
    {
        int result = x.getActivityNub().CompareTo(y.getActivityNub());
        if (result != 0)
        {
            return result;
        }
        return x.getActivityId().CompareTo(y.getActivityId());
    }
}
