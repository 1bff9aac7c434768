/*
 * Makes an attribute entry open the detail view when clicked, using the two-digit number at the
 * start of its object name as the index.
 */
using UnityEngine;

public class Z_AttributeClick : MonoBehaviour {
    Transform myTransform;
    public Z_AttributeDetail detail;
    int my_index;
	// Use this for initialization
	void Start () {
        Init();
	}
    public void Init()
    {
        myTransform = transform;
        string index = myTransform.name.Substring(0, 2);
        my_index = int.Parse(index);
    }
    void OnClick()
    {
        detail.Show(my_index);
    }
}
