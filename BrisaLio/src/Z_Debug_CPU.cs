/*
 * Holds two object arrays, a display flag, two start coordinates, an fps value and a fixed list of
 * names; its only method, Start, has an empty body.
 */
using UnityEngine;

public class Z_Debug_CPU : MonoBehaviour {
    public GameObject[] goes01;
    public GameObject[] goes02;


    public bool isShowAll = true;
    GameObject sceneManager_go;


    int begin_x = 100;
    int begin_y = 0;

    float fps = 0;


    string[] ss = new string[] { "GameDebugHandler",      "HeadPortraitManager", "GetIOSGo"  ,
                                    "LogSender",    "GameServer"        , "incidentManager"  ,
                                    "statisticsControl",  "timerControl"      , "mycursor"  ,};

    void Start () {
	}
}
