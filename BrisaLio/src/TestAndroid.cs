/*
 * Component whose Start and public message method both have empty bodies.
 */
using UnityEngine;

public class TestAndroid : MonoBehaviour {


	void Start () {
	}
	
    public void AndroidSendMessage(string message)
    {
    }	
}
