/*
 * Shows or hides its own GameObject and keeps no other state.
 */
using UnityEngine;
public class C_TeamNumSelect : MonoBehaviour {

	
	void Start () {
	
	}

	public void show()
    {
        gameObject.SetActive(true);
    }
    public void hide()
    {
        gameObject.SetActive(false);
    }
}
