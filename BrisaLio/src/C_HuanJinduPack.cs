/*
 * Displays one step of a progress track. show compares the step index with the current index:
 * later steps hide both markers and the bonus, the current step shows the in-progress marker, and
 * earlier steps show the finished marker.
 */
using UnityEngine;

public class C_HuanJinduPack : MonoBehaviour
{

    public GameObject m_finishobj;
    public GameObject m_jinxingobj;
    public UILabel m_addbaifenbi;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void show(int index, int currentindex)
    {
        if (currentindex < index)
        {

            m_finishobj.SetActive(false);
            m_jinxingobj.SetActive(false);
            m_addbaifenbi.enabled = false;
                
        }
        else if (currentindex == index)
        {
            m_finishobj.SetActive(false);
            m_jinxingobj.SetActive(true);
            m_addbaifenbi.enabled = true;
           
        }
        else
        {
            m_finishobj.SetActive(true);
            m_jinxingobj.SetActive(false);
            m_addbaifenbi.enabled = true;
         
        }

        // The bonus is the index times ten; for example, index 3 shows "+30%". It is hidden for
        // index 0.
        m_addbaifenbi.text = "+" + index * 10 + "%";

        if (index == 0)
        {
            m_addbaifenbi.enabled = false; 
        }


    }


    

}
