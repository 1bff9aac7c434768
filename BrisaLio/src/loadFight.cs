using UnityEngine;

/// <summary>
/// Loads the Fight scene once, on the first frame after start.
/// </summary>
public class loadFight : MonoBehaviour {

    private float timePass;
    private bool hasLoad = false;

    // Use this for initialization
    void Start () 
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
        // The flag keeps LoadLevel from being called again on every frame.
        if (!hasLoad)
        {
            Application.LoadLevel("Fight");
            hasLoad = true;
        }
	}
}
