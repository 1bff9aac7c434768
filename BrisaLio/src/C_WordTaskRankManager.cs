/*
 * When the component starts, fills ten rank rows from a list of names. Row i shows name i, and
 * rows beyond the list's end are hidden with their text cleared. A separate label shows the
 * player's own place.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_WordTaskRankManager : MonoBehaviour
{
    public UILabel[] m_ranknamelist;
    public GameObject[] m_ranklabellist;
    public UILabel m_oneself;
    void Start () {
        RefreshList();
    }

    public void RefreshList(){
        #region test
        List<string> l_test= new List<string>();
        l_test.Add("111");
        l_test.Add("223");
        l_test.Add("333");
        l_test.Add("111");
        l_test.Add("223");
        l_test.Add("333");
        l_test.Add("111");
        l_test.Add("223");
        l_test.Add("333");
        l_test.Add("eeee");
        #endregion
        #region test
        // i runs from 1 to 10 and reads index i-1, so both arrays need ten entries. With seven
        // names, rows 8 to 10 would be hidden.
        for (int i = 1; i < 11; i++) {
            if(i<l_test.Count+1){
                m_ranklabellist[i-1].SetActive(true);
                m_ranknamelist[i-1].text=l_test[i-1];
            }else{
                m_ranklabellist[i-1].SetActive(false);
                m_ranknamelist[i-1].text=string.Empty;
            }
        }
        m_oneself.text="di"+12345+"wei";
        #endregion
    }
}
