/*
 * Pools prefab copies by name, each stored in a Hashtable under the name followed by a slot
 * number. Copies are parented to the scene manager and kept inactive until handed out. getRes
 * returns an inactive copy, creating one in the first empty slot. Deactivating a copy, as clearRes
 * does, makes it reusable. One shared instance serves player skill bullets.
 */
using UnityEngine;
using System.Collections;

public class T_ResCache
{
    //单例
    public static T_ResCache player_skillRes = new T_ResCache(RES_TYPE_BULLET);

    public static T_ResCache getPlayerSkillResInstants()
    {
        return player_skillRes;
    }

    public const int RES_TYPE_BULLET = 1;
    public const int RES_MAX_COUNT=50;

    private int res_type = RES_TYPE_BULLET;

    private Hashtable table = new Hashtable();

    public T_ResCache(int type)
    {
        res_type = type;
    }

    //根据名字取得资源，如果缓存中的资源都不可用，
    //那么就新克隆一份，并加入缓存
    public GameObject getRes(string name)
    {
        // Returns null when there is no scene manager, since new copies are parented to its
        // transform.
        if (G_GameDataCentre.sceneManager == null)
        {
            return null;
        }

        int cur_index = 0;
        GameObject midRes=null;

        // Scans slots 0 to 19 in order. For example, if "fx0" and "fx1" are active and "fx2" is
        // absent, a new copy is stored as "fx2" and returned. When all 20 slots hold active
        // copies, the loop ends holding the slot 19 copy and returns it. A destroyed slot is
        // refilled with a new inactive copy, but the scan continues without breaking.
        for (int i = 0; i < 20; i++)
        {
            if (table.ContainsKey(name + i))
            {
                midRes = (GameObject)table[name + i];

                //查找该容器中的资源是否为null.是的话再加载，否则返回
                if (midRes == null)
                {
                    GameObject ob = Z_Tools.LoadResourcesPrefab(name);
                    if (ob != null)
                    {
                        midRes = (GameObject)MonoBehaviour.Instantiate(ob);
                        midRes.transform.parent = G_GameDataCentre.sceneManager.transform;

                        midRes.transform.localScale = Vector3.one;
                        midRes.transform.localPosition = Vector3.zero;

                        midRes.SetActive(false);

                        table[name + i] = midRes;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    if (!midRes.activeInHierarchy)
                    {
                        break;
                    }
                }
                
            }
            else
            {
                GameObject ob = Z_Tools.LoadResourcesPrefab(name);
                if (ob != null)
                {
                    midRes = (GameObject)MonoBehaviour.Instantiate(ob);
                    midRes.transform.parent = G_GameDataCentre.sceneManager.transform;
                    midRes.transform.localScale = Vector3.one;
                    midRes.transform.localPosition = Vector3.zero;
                    midRes.SetActive(false);
                    table.Add(name + i, midRes);
                }
                else
                {
                    return null;
                }
                break;
            }
        }


        // resetRes does nothing for the bullet type, so the copy comes back unchanged and still
        // inactive, unless every slot was active.
        resetRes(midRes, res_type);

        return midRes;
    
    }

    public void resetRes(GameObject res,int type)
    {
        if (type == RES_TYPE_BULLET)
        {
            //供回调
        }

    }

    //清除资源
    public void clearRes(GameObject res)
    {
        if (res != null)
        {
            res.SetActive(false);
        }
    }

    //清空缓存
    public void clearAllRes()
    {
        // Drops only the references; the pooled objects remain in the scene.
        table.Clear();
    }

    //隐藏全部特效
    public void hideAll()
    {
        foreach (DictionaryEntry key in table)
        {
             GameObject midRes =(GameObject)key.Value;
             if (midRes != null)
             {
                 midRes.SetActive(false);
             }
        }
    }

    public void ClearSceneAllRes()
    {
        foreach (DictionaryEntry key in table)
        {
            GameObject midRes = (GameObject)key.Value;
            if (midRes != null)
            {
                // A copy's particle systems are cleared through Z_Bullet_MonoManager when it has
                // one, then the copy is deactivated but kept in the table.
                Z_Bullet_MonoManager zbmm = midRes.GetComponent<Z_Bullet_MonoManager>();
                if (zbmm != null)
                {
                    zbmm.ClearParticleSystem();
                }
                
                midRes.SetActive(false);
            }
        }
    }

}

public class T_ResObject
{
    
}
