/*
 * Plays a boss effect for about four seconds. The static StartHun raises a flag, and the next
 * Update on an instance shows bosszhan_go and plays all its child particle systems. Once more than
 * 4 seconds have passed, it clears them and hides the object. The flags and timer are static, so
 * all instances share them, and the first instance to update consumes the start request.
 */
using UnityEngine;

public class Z_BossHun : MonoBehaviour {
    public GameObject bosszhan_go;

    private ParticleSystem[] pss;

    static public bool isStart_Hun = false;

    static float stime;

    static public bool start_time;

    void Start()
    {

    }

    /// <summary>
    /// Calling this again during the effect resets the timer, so the effect replays and runs a
    /// fresh four seconds.
    /// </summary>
    static public void StartHun() {
        isStart_Hun = true;
        start_time = false;
        stime = 0f;
    }

    void Update()
    {
        if (isStart_Hun) {
            bosszhan_go.SetActive(true);

            if (pss == null)
            {
                // The particle systems are looked up once and cached for later plays.
                pss = bosszhan_go.GetComponentsInChildren<ParticleSystem>();
            }

            if (pss != null) {
                for (int i = 0; i < pss.Length; i++) {
                    pss[i].Play();
                }
            }

            isStart_Hun = false;

            start_time = true;
        }

        if (start_time) {
            stime += Time.deltaTime;

            if (stime > 4f) {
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
