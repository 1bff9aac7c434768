/*
 * Keeps one shared list of job-info records and looks records up by ID with a linear scan. The
 * list is replaced in full from a server array whose first int is the record count, followed by
 * six slots for each record.
 */
using System.Collections;
using Sfs2X.Entities.Data;
public class SL_JobInfo_Data_Control
{
    public ArrayList m_listJobInfo = new ArrayList();
    public SL_JobInfo_Data_Control() { }
    static SL_JobInfo_Data_Control s_Instance = null;
    public static SL_JobInfo_Data_Control GetInstance()
    {
        if (s_Instance == null)
        {
            s_Instance = new SL_JobInfo_Data_Control();
        }


        return s_Instance;
    }

    public void reciveFormServer(ISFSArray dt)
    {
        int index = 0;
        int count = dt.GetInt(index++);
        // Clearing before parsing means a repeated server send replaces the list instead of
        // appending duplicates.
        m_listJobInfo.Clear();
        for (int i = 0; i < count; ++i)
        {
            SL_JobInfo_Data v_data = new SL_JobInfo_Data();
            index = v_data.GetData(dt, index);

            m_listJobInfo.Add(v_data);

        }
    }
    public SL_JobInfo_Data GetJobInfoByJobID(int id)
    {
        
        // Returns the first record whose ID matches, or null if none does.
        foreach (SL_JobInfo_Data v_JobInfoData in m_listJobInfo)
        {
            if (v_JobInfoData.getM_nID() == id) {
                return v_JobInfoData;
            }
        }
        return null;
    }
}
