/*
 * Merges the skinned mesh renderers of the object's active direct children into one renderer on
 * the object itself, then hides those children. Combine runs from the inspector context menu, or
 * once from Start when isCombineOnStart is set. Each child submesh becomes one combine instance
 * with a matching material, and every child's bone array is appended in child order to form the
 * combined bone list.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tool_CombSMR : MonoBehaviour
{
    public Tool_CombSMR()
    {
    }

    /// <summary>
    /// 一个物体上的所有smr都给整合到一个smr里。
    /// </summary>
    public bool isCombineOnStart = false;
    /// <summary>
    /// The default parameter lets Start call Combine with combine2oneMesh false, keeping one
    /// submesh per source submesh.
    /// </summary>
    void Start()
    {
        if (isCombineOnStart)
            Combine();
    }

    /// <summary>
    /// 重复执行会有问题
    /// </summary>
    [ContextMenu("合并")]
    public void Combine(bool combine2oneMesh = false)
    {
        GameObject whole = gameObject;
        Transform trans_whole = whole.transform;
        List<SkinnedMeshRenderer> allSMRs = new List<SkinnedMeshRenderer>();
        for (int i = 0; i < trans_whole.childCount; i++)
        {
            // Only direct children are scanned, and inactive ones are skipped, so children hidden
            // by an earlier call are not collected again.
            if (!trans_whole.GetChild(i).gameObject.activeSelf)
                continue;
            SkinnedMeshRenderer tempSMR = trans_whole.GetChild(i).GetComponent<SkinnedMeshRenderer>();
            if (tempSMR != null)
            {
                allSMRs.Add(tempSMR);
            }
        }
        List<CombineInstance> combineList = new List<CombineInstance>();
        List<Material> materials = new List<Material>();
        List<Transform> bones = new List<Transform>();

        for (int i = 0; i < allSMRs.Count; i++)
        {
            for (int j = 0; j < allSMRs[i].sharedMesh.subMeshCount; j++)
            {
                CombineInstance ci = new CombineInstance();
                ci.mesh = allSMRs[i].sharedMesh;
                ci.subMeshIndex = j;
                // With combine2oneMesh only the first material is added.
                if (!combine2oneMesh || materials.Count <= 0)
                {
                    Material[] smrMats = allSMRs[i].sharedMaterials;
                    // A mesh with more submeshes than material slots falls back to its first
                    // material; with 3 submeshes and 2 materials, submesh 2 gets material 0.
                    materials.Add(j < smrMats.Length ? smrMats[j] : allSMRs[i].sharedMaterial);
                }
                combineList.Add(ci);
            }

            for (int j = 0; j < allSMRs[i].bones.Length; j++)
            {
                bones.Add(allSMRs[i].bones[j]);
            }
        }

        // Reuses a renderer already on the root, so a second call builds on the earlier result.
        SkinnedMeshRenderer tempSMRInWhole = whole.GetComponent<SkinnedMeshRenderer>();
        if (tempSMRInWhole == null)
            tempSMRInWhole = whole.AddComponent<SkinnedMeshRenderer>();

        // Each call assigns a fresh Mesh, replacing any earlier combined mesh on the root.
        tempSMRInWhole.sharedMesh = new Mesh();
        tempSMRInWhole.bones = bones.ToArray();
        tempSMRInWhole.materials = materials.ToArray();
        // Sub-meshes are merged without their transforms, and the bone lists are joined in order.
        tempSMRInWhole.sharedMesh.CombineMeshes(combineList.ToArray(), combine2oneMesh, false);
        for (int i = 0; i < allSMRs.Count; i++)
        {
            // Sources are hidden rather than destroyed.
            allSMRs[i].gameObject.SetActive(false);
        }
    }
}
