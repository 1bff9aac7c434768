/*
 * Shows bosszhan_go and plays its child particle systems for about five seconds whenever StartZhan
 * is called, with no instance needed. The request and the countdown live in static fields shared
 * by all instances. Update on the first instance to see isStart_Zhan clears the flag and starts
 * the timer. After more than 5 seconds of accumulated deltaTime, it clears the particles and hides
 * the object.
 */
using UnityEngine;

public class Z_BossZhan : MonoBehaviour {
    public GameObject bosszhan_go;

    private ParticleSystem[] pss;

    static public bool isStart_Zhan=false;

    static float stime;

    static public bool start_time;

    void Start()
    {

    }

     static public void StartZhan()
    {
         isStart_Zhan = true;
         // start_time is cleared so a running countdown stops until Update replays the effect and
         // restarts the count from zero.
         start_time = false;
         stime = 0f;
    }

    void Update()
    {
         if (isStart_Zhan)
         {
             bosszhan_go.SetActive(true);

             if (pss == null)
             {
                 pss = bosszhan_go.GetComponentsInChildren<ParticleSystem>();
             }

             if (pss != null)
             {
                 for (int i = 0; i < pss.Length; i++)
                 {
                     pss[i].Play();
                 }
             }

             isStart_Zhan = false;

             start_time = true;
         }

         if (start_time)
         {
             stime += Time.deltaTime;

             if (stime > 5f)
             {
                 stime = 0f;

                 start_time = false;

                 if (pss != null)
                 {
                     for (int i = 0; i < pss.Length; i++)
                     {
                         pss[i].Clear();
                     }
                 }

                 bosszhan_go.SetActive(false);
             }
         }
    }
}
