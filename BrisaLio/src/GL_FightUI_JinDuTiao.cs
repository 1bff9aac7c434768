/*
 * Drives the in-fight progress bar and the marker icon that rides along it. The object starts
 * hidden and is turned on by other code. Start measures the bar length. SetJindutiaoOwn picks
 * which icon in the list is visible, and SetJinDuThan fills the bar and moves that icon. Update
 * also reveals the task widget in the escort and running level types.
 */
using UnityEngine;
using System.Collections.Generic;

public class GL_FightUI_JinDuTiao : MonoBehaviour
{

    public Transform task;
    public Transform guaji;

    public UISprite jinduThan;

    public List<Transform> own;
    private int ownIconID;


    private float m_fJinDuThan;
    private float m_fJinDuTiaoLength;

    void Awake()
    {
        gameObject.SetActive(false);
    }

	void Start () {

        // The bar is assumed to be centred on its parent, so its length is twice the distance of
        // its offset. An offset of x -150 gives a length of 300.
        m_fJinDuTiaoLength = ( Mathf.Abs( jinduThan.transform.localPosition.x ) ) * 2;

        m_fJinDuThan = 0f;
	
	}

    public void SetJindutiaoOwn( int id )
    {
        // An id with no matching icon is ignored, and the previous icon stays selected.
        if (own.Count < id + 1)
        {
            return;
        }

        ownIconID = id;

        foreach (Transform trans in own)
        {
            trans.gameObject.SetActive(false);
        }

        own[ ownIconID ].gameObject.SetActive(true); 

    }


    /// <summary>
    /// The fraction is clamped to 0 to 1. With a length of 300, a fraction of 0.5 fills half the
    /// bar and moves the icon to x 150. Until SetJindutiaoOwn is called, icon 0 is moved.
    /// </summary>
    public void SetJinDuThan(float fThan) {

        if( 1.0f < fThan )
        {
            fThan = 1.0f;
        }

        if( 0.0f > fThan )
        {
            fThan = 0.0f;
        }

        jinduThan.fillAmount = fThan;

        own[ownIconID].localPosition = new Vector3(m_fJinDuTiaoLength * fThan, 0, 0);
    }
	
	// Update is called once per frame
	void Update () {
        // Once the task widget is active this check is skipped, so it is moved onto the idle
        // widget's position only once.
        if (!task.gameObject.activeSelf)
        {
            //拖尸体和抢劫红包显示任务
            if (Const.LEVEL_STATUS_TYPE_HUSONG == G_GameDataCentre.currentStatusLevelType || Const.LEVEL_STATUS_TYPE_PAOKU == G_GameDataCentre.currentStatusLevelType)
            {
                task.gameObject.SetActive(true);
                task.transform.position = guaji.transform.position;
            }
        }
	}
}
