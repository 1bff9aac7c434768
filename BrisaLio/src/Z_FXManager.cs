/*
 * Object pool for Z_FX hit effects, reachable through a static instance. On Start it creates a
 * fixed number of each prefab under itself, scales them to 1/100, and initializes them as DEAD;
 * the first of each kind is instead shown briefly. Activate can replace the requested type based
 * on the effect code, then hands the first DEAD object of that type to Z_FX.Reset. Finished
 * effects call KillFX to return to the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class Z_FXManager : MonoBehaviour {

    /// <summary>
    /// Set in Awake; a later instance overwrites it.
    /// </summary>
    public static Z_FXManager instance = null;

	private float count_clear_time = 0;
	
	public List<Z_FX> _fxList = new List<Z_FX>();

    /// <summary>
    /// Pool sizes. Start builds 50 each of the hit number and the first three hit-effect prefabs,
    /// so up to 50 of one kind can be on screen at once.
    /// </summary>
    private int HitNum = 50;
    private int HitEffect = 50;
    private int HitEffect01 = 50;
    private int HitEffect02 = 50;
    private int HitEffect03 = 50;
    private int HitEffect04 = 50;
    private int DeadSoul = 10;

    /// <summary>
    /// The 1/100 scale given to each pooled object when it is created.
    /// </summary>
    private Vector3 fx_size = new Vector3(0.01f, 0.01f, 0.01f);

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        for (int i = 0; i < HitNum; i++)
        {
            GameObject go = (GameObject)Instantiate(Z_Tools.LoadResourcesPrefab("Effect/Hit/HitNum"), Vector3.zero, Quaternion.identity);
            go.transform.parent = transform;
            go.transform.localScale = fx_size;
            Z_FX temp = go.GetComponent<Z_FX>();
            // isShowFirst is set before Initialize because Initialize reads it.
            if (i == 0) temp.isShowFirst = true;
            temp.Initialize(this, Z_FX.FX_TYPE.FX_HIT_NUM);
            _fxList.Add(temp);
        }

        for (int i = 0; i < HitEffect; i++)
        {
            GameObject go = (GameObject)Instantiate(Z_Tools.LoadResourcesPrefab("Effect/Hit/HitEffect"), Vector3.zero, Quaternion.identity);
            go.transform.parent = transform;
            go.transform.localScale = fx_size;
            Z_FX temp = go.GetComponent<Z_FX>();
            if (i == 0) temp.isShowFirst = true;
            temp.Initialize(this,Z_FX.FX_TYPE.FX_HIT_EFFECT);
            _fxList.Add(temp);
        }

        for (int i = 0; i < HitEffect01; i++)
        {
            GameObject go = (GameObject)Instantiate(Z_Tools.LoadResourcesPrefab("Effect/Hit/HitEffect01"), Vector3.zero, Quaternion.identity);
            go.transform.parent = transform;
            go.transform.localScale = fx_size;
            Z_FX temp = go.GetComponent<Z_FX>();
            if (i == 0) temp.isShowFirst = true;
			temp.Initialize(this,Z_FX.FX_TYPE.FX_HIT_EFFECT01);
            _fxList.Add(temp);
        }

        for (int i = 0; i < HitEffect02; i++)
        {
            GameObject go = (GameObject)Instantiate(Z_Tools.LoadResourcesPrefab("Effect/Hit/HitEffect02"), Vector3.zero, Quaternion.identity);
            go.transform.parent = transform;
            go.transform.localScale = fx_size;
            Z_FX temp = go.GetComponent<Z_FX>();
            if (i == 0) temp.isShowFirst = true;
			temp.Initialize(this,Z_FX.FX_TYPE.FX_HIT_EFFECT02);
            _fxList.Add(temp);
        }
    }

    /// <summary>
    /// Returns the object it reset, or null when every object of the type is busy. The returned
    /// object can still be DEAD if Reset found no hit point.
    /// </summary>
    public Z_FX Activate(Z_FX.FX_TYPE type, Transform target_tran, int direction, int num, int num_type, int effect_type, Transform trail_tran,bool is_show_bao = false)
    {
        // Effect codes 43, 23 and 13 override the requested type with a particular particle
        // prefab.
        if (effect_type == 43)
        {
            type = Z_FX.FX_TYPE.FX_HIT_EFFECT01;
        }
        else if (effect_type == 23)
        {
            type = Z_FX.FX_TYPE.FX_HIT_EFFECT;
        }
        else if (effect_type == 13)
        {
            type = Z_FX.FX_TYPE.FX_HIT_EFFECT02;
        }
        // A linear scan that takes the first free match, so objects earlier in the list are reused
        // first.
        foreach (Z_FX fx in _fxList)
        {
            if (fx.State == Z_FX.STATE.DEAD && fx.fxType == type)
            {
				fx.Reset(target_tran, direction, num, num_type, effect_type, trail_tran, is_show_bao);
                return fx;
            }
        }
        return null;
    }

    public void KillFX(Z_FX fx)
    {
        fx.State = Z_FX.STATE.DEAD;
    }

    /// <summary>
    /// Sends every pooled object, active or not, back to DEAD under the manager.
    /// </summary>
    public void ResetToStart()
    {
        foreach (Z_FX fx in _fxList)
        {
            KillFX(fx);
        }
    }
}
