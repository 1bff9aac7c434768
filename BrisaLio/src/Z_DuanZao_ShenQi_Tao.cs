/*
 * Builds the list of forging sets, where each row component shows two consecutive strings from one
 * flat list. show stores the parent panel, activates it, runs Init and scrolls to the top; later
 * calls reuse the rows built the first time.
 */
using UnityEngine;
using System.Collections;

public class Z_DuanZao_ShenQi_Tao : MonoBehaviour {

    public GameObject tao_item_res_go;
    public UITable tao_table;

    public UIScrollBar scroll_bar;

    private Z_DuanZao_ShenQi shenqi;

    private bool isInit = false;

    private ArrayList tao_str_list = new ArrayList();
	// Use this for initialization
	void Start () {
	
	}

    public void show(Z_DuanZao_ShenQi shenqi)
    {
        this.shenqi = shenqi;
        this.gameObject.SetActive(true);
        Init();


        scroll_bar.scrollValue = 0;
    }

    public void Init()
    {
        // isInit limits the build to the first show, so rows keep the shenqi reference from that
        // first call.
        if (!isInit)
        {
            isInit = true;

            tao_str_list = SL_JobProduction_Data_Control.GetInstance().getDuanZaoTaoStrList();



            for (int i = 0; i < tao_table.transform.childCount; i++)
            {
                tao_table.transform.GetChild(i).gameObject.SetActive(false);
            }

            // Pairs strings into rows: with 5 strings, rows TaoItem00, TaoItem02 and TaoItem04 get
            // (0,1), (2,3) and (4, empty), and an empty second string hides that row's second
            // slot.
            for (int i = 0; i < tao_str_list.Count; i += 2)
            {
                string item01 = (string)tao_str_list[i];
                string item02 = string.Empty;
                if (i + 1 < tao_str_list.Count)
                {
                    item02 = (string)tao_str_list[i + 1];
                }

                Transform t = tao_table.transform.FindChild("TaoItem" + i.ToString("d2"));
                if (t == null)
                {
                    GameObject n_item = Instantiate(tao_item_res_go) as GameObject;
                    t = n_item.transform;
                }
                t.name = "TaoItem" + i.ToString("d2");

                t.parent = tao_table.transform;
                t.localPosition = Vector3.zero;
                t.localScale = Vector3.one;
                t.gameObject.SetActive(true);

                Z_DuanZao_ShenQi_TaoItem t_item = t.GetComponent<Z_DuanZao_ShenQi_TaoItem>();
                t_item.Init(item01, item02, shenqi);


            }





            tao_table.Reposition();
        }
    }


    public void hide()
    {
        this.gameObject.SetActive(false);
    }
}
