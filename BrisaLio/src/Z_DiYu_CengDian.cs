/*
 * Shows one marker in one of three states: type 0 hides both children, 1 shows only dian_go and 2
 * shows only huo_go. Any other type activates the object but leaves both children as they were.
 */
using UnityEngine;

public class Z_DiYu_CengDian : MonoBehaviour {
    public GameObject dian_go;
    public GameObject huo_go;
	 
    /// <summary>
    /// type:0：全部隐藏，1：只显示点 2：只显示火
    /// </summary>
    /// <param name="type"></param>
    public void Init(int type)
    {
        gameObject.SetActive(true);
        if (type == 0)
        {
            dian_go.SetActive(false);
            huo_go.SetActive(false);
        }
        else if (type == 1)
        {
            dian_go.SetActive(true);
            huo_go.SetActive(false);
        }
        else if (type == 2)
        {
            dian_go.SetActive(false);
            huo_go.SetActive(true);
        }
    }
     
}
