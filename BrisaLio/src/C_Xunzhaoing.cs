/*
 * Animates a label as a row of dots that grows by one each frame and clears every seventh frame.
 */
using UnityEngine;

public class C_Xunzhaoing : MonoBehaviour {


	public UILabel m_showlabel;

	private int m_progress=1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Starting from 1, the first frame shows two dots. After 6 the counter wraps to 0, which
		// has no case and leaves the text empty.
		m_progress=(m_progress+1)%7;
		string showchars=string.Empty;
		switch(m_progress)
		{
		case 1:
			showchars=".";
			break;
		case 2:
			showchars="..";
			break;
		case 3:
			showchars="...";
			break;
		case 4:
			showchars="....";
			break;
		case 5:
			showchars=".....";
			break;
		case 6:
			showchars="......";
			break;
		}
		m_showlabel.text=showchars;
	}
}
