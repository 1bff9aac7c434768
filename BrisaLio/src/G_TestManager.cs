/*
 * Sets the integer parameter "state" on every Animator in anims to one given value; the constants
 * name the state values.
 */
using UnityEngine;

public class G_TestManager : MonoBehaviour {

    public Animator[] anims;

    public void setState(int state)
    {
        for (int i = 0; i < anims.Length; i++)
        {
            anims[i].SetInteger("state", state);
            AnimatorStateInfo _inf = anims[i].GetCurrentAnimatorStateInfo(0);
            
        }

    }

    const int STATE_IDEL = 0x00;       //站立状态；
    const int STATE_ATTACK = 0x01;     //攻击状态；
    const int STATE_RUN = 0x02;        //跑动状态；
    const int STATE_DIE = 0x04;        //死亡状态；
}
