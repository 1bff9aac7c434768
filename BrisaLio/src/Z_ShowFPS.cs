/*
 * Debug overlay with three buttons that spawn prefab copies at random positions. It also shows two
 * frame-rate readings: a frames-per-second count per window and an average of timeScale/deltaTime.
 */
using UnityEngine;
 
public class Z_ShowFPS : MonoBehaviour {

    public GameObject enemy;
    public GameObject enemy1;
    public GameObject enemy2;

    float fps;
    int count_fps;
    float count_time;


    float accum = 0.0F;
    int frames = 0;
    float timeleft = 0.0F;
    float updateInterval = 0.5F;



    void Start()
    {

    }

    void OnGUI()
    {
        if (GUILayout.Button("Born Enemy", GUILayout.Width(100), GUILayout.Height(100)))
        {
            GameObject temp_go = Instantiate(enemy) as GameObject;

            // The integer overload of Random.Range excludes the maximum, so x is a whole number in
            // -300..299 and y in -200..199. z copies y.
            float x = Random.Range(-300, 300);
            float y = Random.Range(-200, 200);

            temp_go.transform.position = new Vector3(x, y, y);
        }

        if (GUILayout.Button("Born role25", GUILayout.Width(100), GUILayout.Height(100)))
        {
            GameObject temp_go = Instantiate(enemy1) as GameObject;

            float x = Random.Range(-300, 300);
            float y = Random.Range(-200, 200);

            temp_go.transform.position = new Vector3(x, y, y);
        }

        if (GUILayout.Button("Born role30", GUILayout.Width(100), GUILayout.Height(100)))
        {
            GameObject temp_go = Instantiate(enemy2) as GameObject;

            float x = Random.Range(-300, 300);
            float y = Random.Range(-200, 200);

            temp_go.transform.position = new Vector3(x, y, y);
        }

        GUILayout.Label("FPS:" + fps.ToString("f2"));

        GUILayout.Label("FPS:" + (accum / frames).ToString("f2"));
    }

    void Update()
    {
        count_fps++;

        count_time += Time.deltaTime;

        // The frame count is sampled about once per second. Example: 58 frames counted when one
        // second has elapsed gives fps 58.
        if (count_time >= 1)
        {
            count_time = 0;
            fps = count_fps;
            count_fps = 0;
        }

        timeleft -= Time.deltaTime;
        // Adds the instantaneous rate for this frame. OnGUI divides the total by the frame count
        // for a running average that restarts every 0.5 seconds.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        if (timeleft <= 0.0)
        {
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
