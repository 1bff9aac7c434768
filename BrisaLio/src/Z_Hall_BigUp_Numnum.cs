/*
 * Animates one rolling digit. The sprites scroll upward and wrap back to the bottom with a random
 * digit face. After enough wraps, sprite 2 takes the real digit and slows to rest at y = 0. Init
 * must be called to start a run. anim_index then steps 1 (spin), 2 (slow down), 3 (hide the other
 * sprites) and 99 (done), and Z_Hall_BigUpScore polls for 99.
 */
using UnityEngine;

public class Z_Hall_BigUp_Numnum : MonoBehaviour {
    public UISprite[] num_sps;
    public int anim_index;
    private float wait_time = 0;
    private int random_num = 0;
    private int count_index = 0;
    private int real_num;
    /// <summary>
    /// speed_max is the starting upward speed in units per second. speed_up is the current speed,
    /// which Init resets and phase 2 lowers.
    /// </summary>
    private float speed_max = 540;
    private float speed_up = 540;

	// Use this for initialization
	void Start () {
	
	}
	
    public void Init(int num)
    {
        real_num = num;
        speed_up = speed_max;
        anim_index = 1;
        wait_time = 0;
        count_index = 0;
        for (int i = 0; i < num_sps.Length; i++)
        {
            // Random.Range(0,9) with ints gives 0 to 8 as the starting face.
            random_num = Random.Range(0,9);
            num_sps[i].spriteName = "zhandouli_" + random_num;
        }
        // Sprites 0 and 1 are enabled again because phase 3 of the previous run turned them off.
        num_sps[0].enabled = true;
        num_sps[1].enabled = true;
    }


	// Update is called once per frame
	void Update () {
        if (anim_index == 1)
        {
            for (int i = 0; i < num_sps.Length; i++ )
            {
                float cha_y = num_sps[i].transform.localPosition.y + speed_up * Time.deltaTime;
                // A sprite that rises past y = 30 wraps to -54 and gets a new random face.
                if (cha_y > 30)
                {
                    random_num = Random.Range(0,9);
                    num_sps[i].spriteName = "zhandouli_" + random_num;
                    cha_y = -54;
                    // count_index counts wraps over all sprites together, not per sprite. Once the
                    // total passes 30, the next wrap of sprite 2 ends the spin.
                    count_index++;
					if( count_index > 30 && i == 2)
                    {
                        anim_index = 2;
                        num_sps[i].spriteName = "zhandouli_" + real_num;
                    }
                }

                float x = num_sps[i].transform.localPosition.x;
                num_sps[i].transform.localPosition = new Vector3(x,cha_y,num_sps[i].transform.localPosition.z);
            }
        }
        else if (anim_index == 2)
        {
            for (int i = 0; i < num_sps.Length; i++)
            {
                float cha_y = num_sps[i].transform.localPosition.y + speed_up * Time.deltaTime;
                // Only sprite 2 slows down, at 540 units per second squared, so from full speed it
                // takes about one second to stop. The other sprites share speed_up, so they slow
                // too.
                if (i == 2 && cha_y > -54)
                {
                    speed_up -= speed_max * Time.deltaTime;
                    // Sprite 2 is clamped at y = 0 and the speed drops to 0, so every sprite stops
                    // there.
                    if (cha_y >= 0 )
                    {
                        cha_y = 0;
                        speed_up = 0;
                        anim_index = 3;
                    }
                }

                float x = num_sps[i].transform.localPosition.x;
                num_sps[i].transform.localPosition = new Vector3(x, cha_y, num_sps[i].transform.localPosition.z);

            }
        }
        else if (anim_index == 3)
        {
            // Sprites 0 and 1 are hidden so only sprite 2 with the real digit stays visible. State
            // 99 then ends all movement until Init runs again.
            num_sps[0].enabled = false;
            num_sps[1].enabled = false;
            anim_index = 99;
        }
	}
}
