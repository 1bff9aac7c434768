/*
 * Packs the textures of child skinned renderers into shared atlases, one per shader. Each material
 * slot of each active direct child becomes a Data_ForCombineTex_ForSkinnedMeshRenderer entry;
 * entries with equal shaders are packed into one new texture and material, and their submesh UVs
 * are remapped into their atlas rects. Finally each renderer's shared materials are replaced by
 * its entries' new materials in slot order.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tool_CombTexs_ForSkinnedMeshRenderer : MonoBehaviour
{
    public Tool_CombTexs_ForSkinnedMeshRenderer()
    {
    }

    /// <summary>
    /// 重复执行会有问题
    /// </summary>
    [ContextMenu("合并贴图")]
    public void Combine()
    {
        GameObject whole = gameObject;
        Transform trans_whole = whole.transform;
        List<SkinnedMeshRenderer> allSMRs = new List<SkinnedMeshRenderer>();
        for (int i = 0; i < trans_whole.childCount; i++)
        {
            if (!trans_whole.GetChild(i).gameObject.activeSelf)
                continue;
            SkinnedMeshRenderer tempSMR = trans_whole.GetChild(i).GetComponent<SkinnedMeshRenderer>();
            if (tempSMR != null)
            {
                allSMRs.Add(tempSMR);
            }
        }
        List<Data_ForCombineTex_ForSkinnedMeshRenderer> dataList = new List<Data_ForCombineTex_ForSkinnedMeshRenderer>();
        for (int i = 0; i < allSMRs.Count; i++)
        {
            SkinnedMeshRenderer smr = allSMRs[i];
            for (int j = 0; j < smr.sharedMaterials.Length; j++)
            {
                Material temp_m = smr.sharedMaterials[j];
                if (temp_m == null)
                {
                    Debug.LogError("temp_m == null");
                }
                Data_ForCombineTex_ForSkinnedMeshRenderer temp_data = new Data_ForCombineTex_ForSkinnedMeshRenderer();
                temp_data.smr = smr;
                temp_data.oldTex_subMesh = temp_m.mainTexture as Texture2D;
                if (temp_m.mainTexture == null)
                {
                    Debug.LogError("temp_m.mainTexture == null");
                }
                // UVs are captured before any remap, so every entry's new UVs come from the
                // original mesh even after earlier entries replace it.
                temp_data.oldUV_sharedMesh = smr.sharedMesh.uv;
                temp_data.indices_subMesh = smr.sharedMesh.GetIndices(j);
                temp_data.oldMat = smr.materials[j];
                temp_data.shader = temp_m.shader;
                dataList.Add(temp_data);
            }

        }

        for (int i = 0; i < dataList.Count; i++)
        {
            Data_ForCombineTex_ForSkinnedMeshRenderer tempData = dataList[i];
            if (tempData.isCalculated)
                continue;
            // Marking every match as calculated packs each shader group once, with its first entry
            // as the material template.
            List<Data_ForCombineTex_ForSkinnedMeshRenderer> tempList = new List<Data_ForCombineTex_ForSkinnedMeshRenderer>();
            for (int otherIndex = 0; otherIndex < dataList.Count; otherIndex++)
            {
                if (dataList[otherIndex].shader.Equals(tempData.shader))
                {
                    tempList.Add(dataList[otherIndex]);
                    dataList[otherIndex].isCalculated = true;
                }
            }

            List<Texture2D> tex2DList = new List<Texture2D>();
            for (int j = 0; j < tempList.Count; j++)
            {
                tex2DList.Add(tempList[j].oldTex_subMesh);
            }
            Texture2D atlasTex = new Texture2D(512, 512, TextureFormat.ARGB32,false);
            // Rects come back in 0 to 1 texture space in the order of tex2DList, so rect j belongs
            // to tempList[j].
            Rect[] rectsInAtlasTex = atlasTex.PackTextures(tex2DList.ToArray(),0);
            Material newMat = new Material(tempData.oldMat);
            // The name is temp_, a random number from 1 to 9998, then the shader name with
            // trailing slashes removed.
            newMat.name = "temp_" + Random.Range(1, 9999) + tempData.shader.name.TrimEnd('/');
            newMat.mainTexture = atlasTex;

            for (int j = 0; j < tempList.Count; j++)
            {
                tempList[j].newMat = newMat;
                tempList[j].newTex = atlasTex;
                tempList[j].rectInAtlas = rectsInAtlasTex[j];
                tempList[j].CalculateNewUV();
                // Each call clones the renderer's current mesh and keeps earlier entries' UVs, so
                // a renderer with two slots ends with both submeshes remapped; a vertex used by
                // both keeps the later value.
                tempList[j].SetNewUVToSmr();
            }
        }

        List<Data_ForCombineTex_ForSkinnedMeshRenderer> calSMR = new List<Data_ForCombineTex_ForSkinnedMeshRenderer>();
        for (int i = 0; i < dataList.Count; i++)
        {
            // Entries already placed are skipped, so each renderer's materials are set once, from
            // its first entry.
            if (calSMR.Contains(dataList[i]))
                continue;
            SkinnedMeshRenderer tempSMR = dataList[i].smr;
            List<Material> tempMats = new List<Material>();
            for (int j = 0; j < dataList.Count; j++)
            {
                if (dataList[j].smr != tempSMR)
                    continue;
                // One renderer's entries were added slot by slot, so the new materials line up
                // with its submesh indices.
                tempMats.Add(dataList[j].newMat);
                calSMR.Add(dataList[j]);
            }
            tempSMR.sharedMaterials = tempMats.ToArray();
        }
    }
}
