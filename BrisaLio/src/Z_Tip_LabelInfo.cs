/*
 * Creates a new text tip under the UI root on every ShowTipLabel call, with no reuse. Init turns
 * each ">" into "]" before setting the text, and hide re-enables actor control and destroys the
 * tip.
 */
using UnityEngine;

public class Z_Tip_LabelInfo : MonoBehaviour
{
    public UILabel label;
    // Use this for initialization
    void Start ()
    {

	}

    public void Init(string label_str)
    {
        string label_s = label_str.Replace(">","]");
        label.text = label_s;
    }

    public void hide()
    {
        Const.setGameActorControl(true);
        Destroy(gameObject);
    }

    public static void ShowTipLabel(string label_str)
    {
        GameObject copy_go = (GameObject)Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/TipLabelInfo"));
        Transform copy_t = copy_go.transform;
        copy_t.name = "TipLabelInfo";
        copy_t.parent = G_PanelRoot.instance.uiRoot;
        copy_t.localScale = Vector3.one;
        copy_t.localPosition = new Vector3(0, 0, -50);

        Z_Tip_LabelInfo tip_info = copy_t.GetComponent<Z_Tip_LabelInfo>();
        tip_info.Init(label_str);
    }

}
