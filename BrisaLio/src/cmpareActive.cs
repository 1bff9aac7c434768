using System.Collections.Generic;

/// <summary>
/// Orders activities (Activity) by their list number from the activity table
/// (getActivityNub), then by activity id.
/// </summary>
public class cmpareActive : IComparer<Activity>
{
    public int Compare(Activity x, Activity y)
    {
        int result = x.getActivityNub().CompareTo(y.getActivityNub());
        if (result != 0)
        {
            return result;
        }
        return x.getActivityid().CompareTo(y.getActivityid());
    }
}
