/*
 * Keeps one shared list of job-skill records, rebuilt from a server array holding a count followed
 * by six slots per record. There is no lookup method, so callers scan m_listJobSkill directly.
 */
using Sfs2X.Entities.Data;
using System.Collections;

public class SL_JobSkill_Data_Control
{
    public ArrayList m_listJobSkill = new ArrayList();
    public SL_JobSkill_Data_Control() { }
    static SL_JobSkill_Data_Control s_Instance = null;
    public static SL_JobSkill_Data_Control GetInstance()
    {
        if (s_Instance == null)
        {
            s_Instance = new SL_JobSkill_Data_Control();
        }
        return s_Instance;
    }

    public void reciveFormServer(ISFSArray dt)
    {
        int index = 0;
        int count = dt.GetInt(index++);
        // Clearing first makes a reload replace the list instead of appending to it.
        m_listJobSkill.Clear();
        for (int i = 0; i < count; ++i)
        {
            SL_JobSkill_Data v_data = new SL_JobSkill_Data();
            // Each GetData call returns the start of the next record. For example, the first
            // record reads slots 1 to 6 and the second reads slots 7 to 12.
            index = v_data.GetData(dt, index);
            m_listJobSkill.Add(v_data);
        }
    }
}
