/*
 * Lazily created singleton holding announcement text keyed by a type string.
 */
using System.Collections.Generic;

public class SL_GongGaoManager {
	
    private Dictionary<string, string> m_dicGongGaoInfo;
    private SL_GongGaoManager() {
        m_dicGongGaoInfo = new Dictionary<string, string>();
    }
    
    private static SL_GongGaoManager s_cInstance = null;
    public static SL_GongGaoManager GetInstance() {
        if (s_cInstance == null) {
            s_cInstance = new SL_GongGaoManager();
        }
        return s_cInstance;
    }
    
    public void SetGongGaoInfoByType(string type , string info) {
        // Replaces any existing entry. For example, setting "a" to "x" and then "a" to "y" leaves
        // the single entry "y"; a null type throws ArgumentNullException.
        if (m_dicGongGaoInfo.ContainsKey(type)) {
            m_dicGongGaoInfo.Remove(type);
        }
        m_dicGongGaoInfo.Add(type , info);
    }
    
    public string GetGongGaoInfoByType(string type) {
        string info = null;
        // Returns null for a type that was never set.
        if (m_dicGongGaoInfo.ContainsKey(type)) {
            m_dicGongGaoInfo.TryGetValue(type , out info);
        }
        return info;
    }

    public Dictionary<string, string> getM_dicGongGaoInfo() {
        // Returns the live dictionary, so changes made through it affect every later lookup; a
        // null passed to the setter makes later calls throw.
        return m_dicGongGaoInfo;
    }

    public void setM_dicGongGaoInfo(Dictionary<string, string> m_dicGongGaoInfo) {
        this.m_dicGongGaoInfo = m_dicGongGaoInfo;
    }
}
