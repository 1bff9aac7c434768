/*
 * Keeps, for a fixed list of NPC objects, their parents and names and the pool resource each one
 * was last loaded from. RecordNpcInfo fills the parent and name arrays from npc_target_array and
 * clears the resources. At Awake the component subscribes to the TrailerAssetManager on the same
 * object, so each object it loads is matched to a slot by its parent, and GetTrailerRes returns
 * that slot's resource.
 */
using UnityEngine;

public abstract class TraillerPlayAnimBase : MonoBehaviour
{

    /// <summary>
    /// 这个记录的是本地已快建立好的角色，方便播放动画时使用；
    ///主要目的是，刚开始要播放的几个角色是当前情景下已有的几个角色；因此直接记录在这里就可以了；
    ///当要播放的角色如果和当前角色产生冲突的话；就在戏加载后更改外部数据，目前的打算是脚本自动查找，当没有的话，创建一个，并把相应的部分赋值给对应需要赋值的位置，
    ///比如，包装时，就是对包装的相关的引用；
    /// </summary>
    public GameObject[] npc_target_array;

    [SerializeField]
    /// <summary>
    /// 这个记录的是target相对于的parent名称，当创建到本地的时候把它挂到当前这个路径下，方便本地管理;
    /// </summary>
    public string[] record_targetName_array;

    [SerializeField]
    /// <summary>
    /// 每一个target的父物体，当创建到本地的时候把它挂到当前这个路径下，方便本地管理;
    /// </summary>
    public Transform[] record_parentTr_array;

    [SerializeField]
    /// <summary>
    /// 这个记录的是npc_target_array对应角色的没有使用时，对应的T_trailerRes部分，这样在播放动画时，方便恢复状态；
    /// </summary>
    public T_trailerRes[] record_trailerRes_array;

    public T_trailerRes GetTrailerRes(int index)
    {
        return record_trailerRes_array[index];
    }
    /// <summary>
    /// Matching is by parent Transform, so every slot with that parent gets the same resource, and
    /// a parent with no slot changes nothing.
    /// </summary>
    public void SetTrailerRes(Transform parentTr, T_trailerRes trailerRes)
    {
        // The resource array is rebuilt, losing earlier entries, when it is missing or its length
        // differs from the parent array.
        if (record_trailerRes_array == null || record_trailerRes_array.Length != record_parentTr_array.Length)
        {
            record_trailerRes_array = new T_trailerRes[record_parentTr_array.Length];
        }
        for (int i = 0; i < record_parentTr_array.Length; i++)
        {
            if (record_parentTr_array[i] == parentTr)
            {
                record_trailerRes_array[i] = trailerRes;
            }
        }

    }

    [ContextMenu("记录用的npc")]
    protected void RecordNpcInfo()
    {
        record_parentTr_array = new Transform[npc_target_array.Length];
        record_targetName_array = new string[npc_target_array.Length];
        record_trailerRes_array = new T_trailerRes[npc_target_array.Length];

        for (int i = 0; i < npc_target_array.Length; i++)
        {
            // Skipped entries keep a null parent, so they match only objects that have no parent.
            if (npc_target_array[i] == null)
            {
                continue;
            }
            record_parentTr_array[i] = npc_target_array[i].transform.parent;
            record_targetName_array[i] = npc_target_array[i].gameObject.name;
            record_trailerRes_array[i] = null;
        }
    }

    void Awake()
    {
        // A TrailerAssetManager is required on the same object.
        GetComponent<TrailerAssetManager>().onLoadAssetAndRes += OnCreateNPC;
    }

    void OnCreateNPC(GameObject target, T_trailerRes res)
    {
        SetTrailerRes(target.transform.parent, res);
    }

}
