/*
 * Sets the time and description text of one row in the game info table.
 */
using UnityEngine;

public class Z_FightUI_LittleGameLabel : MonoBehaviour {
	public UILabel time_l;
	public UILabel des_l;

	void Start () {
	
	}

	public void Init(string time,string des) {
		time_l.text = time;
		des_l.text = des;
	}
}
