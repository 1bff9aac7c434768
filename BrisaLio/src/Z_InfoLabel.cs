/*
 * Copies a given string into its assigned label's text.
 */
using UnityEngine;

public class Z_InfoLabel : MonoBehaviour {

    public UILabel text_label;
    public void Init(string str)
    {
        text_label.text = str;
    }
}
