using UnityEngine;

public class Z_RoundEffect : MonoBehaviour {

    /// <summary>
    /// Only pos01 is used, as the start point; speed and the other points are not read here.
    /// </summary>
    public Transform dian_tran;
    public Vector2 pos01;
    public Vector2 pos02;
    public Vector2 pos03;
    public Vector2 pos04;
    public float speed = 0;
	// Use this for initialization
	void Start () {
        dian_tran.localPosition = pos01;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
