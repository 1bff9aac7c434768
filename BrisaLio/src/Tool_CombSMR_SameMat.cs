/*
 * Merges child skinned meshes with the same material list into one new child named
 * "tempforcombine", one group per pass. Each pass takes the first active unmerged child renderer
 * as reference, gathers others whose material names match slot by slot, combines their submeshes
 * and bones, deactivates the sources and calls itself again. Passes end when no active unmerged
 * child renderer remains, so a group may hold a single renderer.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tool_CombSMR_SameMat : MonoBehaviour
{
    public Tool_CombSMR_SameMat()
    {
    }

    /// <summary>
    /// 把相同材质的Mesh都合并到一起
    /// </summary>
    [ContextMenu("合并一样材质的mesh")]
    public void Combine()
    {
        GameObject whole = gameObject;
        Transform trans_whole = whole.transform;
        List<SkinnedMeshRenderer> allSMRs = new List<SkinnedMeshRenderer>();
        for (int i = 0; i < trans_whole.childCount; i++)
        {
            if (!trans_whole.GetChild(i).gameObject.activeSelf)
                continue;
            // Skipping earlier results keeps merged objects out of later groups and lets the
            // recursion end.
            if (trans_whole.GetChild(i).gameObject.name.Contains("tempforcombine"))
                continue;
            SkinnedMeshRenderer tempSMR = trans_whole.GetChild(i).GetComponent<SkinnedMeshRenderer>();
            if (tempSMR != null)
            {
                if (allSMRs.Count == 0)
                {
                    allSMRs.Add(tempSMR);
                }
                else if (allSMRs[0].materials.Length == tempSMR.materials.Length)
                {
                    bool isAdd = true;
                    for (int matIndex = 0; matIndex < allSMRs[0].materials.Length; matIndex++)
                    {
                        if (allSMRs[0].materials[matIndex].name != tempSMR.materials[matIndex].name)
                        {
                            isAdd = false;
                            break;
                        }
                    }
                    if (isAdd)
                        allSMRs.Add(tempSMR);
                }
            }
        }
        // Every pass deactivates at least its reference renderer: children A (material X), B (Y)
        // and C (X) give passes {A, C}, then {B}, then an empty pass that returns here.
        if (allSMRs.Count == 0)
            return;
        List<CombineInstance> combineList = new List<CombineInstance>();
        List<Material> materials = new List<Material>();
        List<Transform> bones = new List<Transform>();

        for (int i = 0; i < allSMRs.Count; i++)
        {
            // Each submesh becomes its own CombineInstance, so two renderers with three submeshes
            // each give six.
            for (int j = 0; j < allSMRs[i].sharedMesh.subMeshCount; j++)
            {
                CombineInstance ci = new CombineInstance();
                ci.mesh = allSMRs[i].sharedMesh;
                ci.subMeshIndex = j;
                combineList.Add(ci);
            }

            for (int j = 0; j < allSMRs[i].bones.Length; j++)
            {
                bones.Add(allSMRs[i].bones[j]);
            }
        }
        // Material slots come only from the first renderer; the others matched it by name. One slot
        // merges every submesh into one; with more, each renderer's submeshes stay apart and take the
        // slots in turn.
        Material[] slotMats = allSMRs[0].materials;
        bool oneSlot = slotMats.Length == 1;
        // With three slots and two renderers this adds the three materials twice, one per kept
        // submesh.
        for (int i = 0; i < (oneSlot ? 1 : allSMRs.Count); i++)
            materials.AddRange(slotMats);
        GameObject newgo = new GameObject("tempforcombine");
        newgo.transform.parent = whole.transform;
        SkinnedMeshRenderer tempSMRInWhole = newgo.AddComponent<SkinnedMeshRenderer>();
        tempSMRInWhole.sharedMesh = new Mesh();
        tempSMRInWhole.bones = bones.ToArray();
        tempSMRInWhole.materials = materials.ToArray();
        // Passing false for useMatrices keeps vertices in each source mesh's own space and ignores
        // child transforms.
        tempSMRInWhole.sharedMesh.CombineMeshes(combineList.ToArray(), oneSlot, false);
        for (int i = 0; i < allSMRs.Count; i++)
        {
            allSMRs[i].gameObject.SetActive(false);
        }
        Combine();//重复执行，知道最终无法在合并
    }

}
