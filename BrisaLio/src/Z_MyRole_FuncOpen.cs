/*
 * Fills the lock overlay of a function button: type 2 shows the renwu object, and type 1 shows the
 * ji object with a two-digit number drawn as two sprites.
 */
using UnityEngine;

public class Z_MyRole_FuncOpen : MonoBehaviour {

    public GameObject renwu_go;
    public GameObject ji_go;
    //10=-9  12=-11
    public UISprite ji_num01_sp;
    public UISprite ji_num02_sp;
	// Use this for initialization
	void Start () {
	
	}

    public void Init(int type,int ji_num = 0)
    {

        if (type == 2)
        {//性别
            renwu_go.SetActive(true);
            ji_go.SetActive(false);
        }
        else if (type == 1)
        {
            renwu_go.SetActive(false);
            ji_go.SetActive(true);
            // "d2" pads to at least two digits, and each digit becomes a sprite name prefixed with
            // "0". For example, 7 gives "07", so the sprites are "00" and "07".
            string numss = ji_num.ToString("d2");
            ji_num01_sp.spriteName = "0" + numss.Substring(0, 1);
            ji_num02_sp.spriteName = "0" + numss.Substring(1, 1);
        }
    }
}
