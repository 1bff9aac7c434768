/*
 * Shows eff_go for a given number of seconds: StartDiaoHui stores the duration and a static flag,
 * and Update counts down and hides eff_go at zero.
 */
using UnityEngine;

public class Z_FightUI_DiaoHui : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        // Clears any pending static request when this component starts.
        isStartDiaoHui = false;
	}

    private static bool isStartDiaoHui = false;
    public static float diao_time = 0;
    public GameObject eff_go;

	public static void StartDiaoHui(float time)
    {
        isStartDiaoHui = true;
        diao_time = time;
    }

	// Update is called once per frame
	void Update ()
    {
	    if (isStartDiaoHui)
        {
            eff_go.SetActive(true);
            diao_time -= (Time.deltaTime);
            if (diao_time <= 0)
            {
                eff_go.SetActive(false);
                isStartDiaoHui = false;
            }
        }
	}
}
