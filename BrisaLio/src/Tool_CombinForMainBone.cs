/*
 * Runs a character's full merge once per component: it puts each active child's first material on
 * one shader, packs textures by shader, runs the Tool_CombSMR step, then optionally destroys
 * deactivated renderer objects.
 */
using UnityEngine;

[RequireComponent(typeof(Tool_CombTexs_ForSkinnedMeshRenderer))]
[RequireComponent(typeof(Tool_CombSMR))]
[RequireComponent(typeof(Tool_ChangeShader))]
public class Tool_CombinForMainBone : MonoBehaviour
{
    /// <summary>
       /// 角色的Mesh完成整合，一个角色就一个网格物体，一个骨骼，一个材质，一张图。
       /// 注意，现阶段已经考虑了使用alpha通道贴图和alpha通道shader。
       /// 通常是：给身体的右半侧设置alpha通道贴图和alpha通道shader，再给左半侧设置alpha通道贴图和rim light shader。
       /// </summary>
    public Tool_CombinForMainBone()
    {
    }

    public bool isCombineOnStart = false;
    public bool isDestroyUselessSMR = true;
    void Start()
    {
        if (isCombineOnStart)
            Combine();
    }

    private int combineCount;
    [ContextMenu("合并")]
    public void Combine()
    {
        // A second call returns at once, because combineCount is raised after the first run.
        if (combineCount >= 1)
            return;
        GetComponent<Tool_ChangeShader>().Change("VelbeRio2/rim light(cutoff)");
        GetComponent<Tool_CombTexs_ForSkinnedMeshRenderer>().Combine();
        GetComponent<Tool_CombSMR>().Combine(true);
        if (isDestroyUselessSMR)
        {
            DestroyUselessSMR();
        }
        combineCount ++;
    }

    private void DestroyUselessSMR()
    {
        // The true argument includes inactive children, and only objects whose own active flag is
        // off are destroyed.
        SkinnedMeshRenderer[] smrs = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        for (int i = 0; i < smrs.Length; i++)
        {
            if (!smrs[i].gameObject.activeSelf)
            {
                Destroy(smrs[i].gameObject);
            }
        }
    }
}
