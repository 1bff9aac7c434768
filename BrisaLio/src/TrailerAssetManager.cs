/*
 * Records where a set of scene objects sit, and places pooled copies there later. RecoredAsset
 * copies each object's name, parent and local transform into parallel serialized arrays indexed
 * like gos. Init then asks T_trailerManager, for each empty slot in gos, for an unused resource
 * with the recorded name. It places that resource with the recorded transform, activates it and
 * reports it through the two callbacks.
 */
using UnityEngine;

public class TrailerAssetManager : MonoBehaviour
{
    /// <summary>
    /// Both callbacks fire once per loaded object, after it has been placed and activated;
    /// TraillerPlayAnimBase subscribes to the second one.
    /// </summary>
    public delegate void OnGameObject(GameObject go);
    public delegate void OnGameObjectAndTrailerRes(GameObject go, T_trailerRes res);
    public OnGameObject onLoadAsset;
    public OnGameObjectAndTrailerRes onLoadAssetAndRes;
    /// <summary>
    /// 加载的游戏对象；
    /// </summary>
    public GameObject[] gos;
    /// <summary>
    /// 加载的游戏对象名称
    /// </summary>
    [SerializeField] string[] gos_names;
    /// <summary>
    /// 加载的游戏对象的本地位置;
    /// </summary>
    [SerializeField]
    Vector3[] gos_LocalPosition;
    /// <summary>
    /// 加载的游戏对象的本地四元数；
    /// </summary>
    [SerializeField]
    Quaternion[] gos_LocalQuaternion;
    /// <summary>
    /// 加载的父亲位置;
    /// </summary>
    [SerializeField]
    Transform[] gos_ParentTrs;
    /// <summary>
    /// 加载的本地大小;
    /// </summary>
    [SerializeField]
    Vector3[] gos_LocalScale;

    [ContextMenu("记录资源")]
    public void RecoredAsset()
    {
        Debug.Log("记录资源");
        this.gos_names = new string[gos.Length];
        this.gos_LocalPosition = new Vector3[gos.Length];
        this.gos_LocalQuaternion = new Quaternion[gos.Length];
        this.gos_ParentTrs = new Transform[gos.Length];
        this.gos_LocalScale = new Vector3[gos.Length];
        for (int i = 0; i < gos.Length; i++)
        {
            gos_names[i] = gos[i].name;
            gos_LocalPosition[i] = gos[i].transform.localPosition;
            gos_LocalQuaternion[i] = gos[i].transform.localRotation;
            gos_ParentTrs[i] = gos[i].transform.parent;
            gos_LocalScale[i] = gos[i].transform.localScale;
        }
    }

    /// <summary>
    /// RecoredAsset must have run while every entry of gos was set, so that the arrays match gos in
    /// length and hold a name for each slot.
    /// </summary>
    public void Init()
    {
        Debug.Log("加载资源");
        for (int i = 0; i < gos.Length; i++)
        {
            if (gos[i] == null)
            {
                LoadAsset(gos_names[i], i);
            }
        }
    }


    void LoadAsset(string assetname, int index)
    {
        GameObject go = null;

        // Only the result's ob is placed, while the whole result is passed on to
        // onLoadAssetAndRes.
        T_trailerRes result = T_trailerManager.Instants.findUnUsedRes(assetname, false, 0, 0, 0, 0, 0);
        go = result.ob;
        
        ResetGo(go, index);

        if (onLoadAsset != null)
        {
            onLoadAsset(go);
        }

        if (onLoadAssetAndRes != null)
        {
            onLoadAssetAndRes(go, result);
        }
    }

    /// <summary>
    /// The parent is set before the local values, because assigning a parent keeps the world pose;
    /// in the reverse order the recorded local values would be changed.
    /// </summary>
    void ResetGo(GameObject go, int index)
    {
        go.transform.parent = gos_ParentTrs[index];
        go.transform.localPosition = gos_LocalPosition[index];
        go.transform.localRotation = gos_LocalQuaternion[index];
        go.transform.localScale = gos_LocalScale[index];
        go.SetActive(true);
    }
}
