using UnityEngine;

/// <summary>
/// Start and OnClick are empty, so attaching this component changes no behaviour.
/// </summary>
public class Z_jingjie_LvWz : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}




    void OnClick()
    {

    }

}
