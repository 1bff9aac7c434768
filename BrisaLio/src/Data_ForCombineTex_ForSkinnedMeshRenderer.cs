/*
 * Holds one submesh's share of a texture-atlas merge: its renderer, original texture, mesh UVs and
 * submesh indices, plus the atlas rect assigned later. CalculateNewUV must run before
 * SetNewUVToSmr, which copies the renderer's mesh and writes only that submesh's vertices.
 */
using UnityEngine;
using System.Collections.Generic;

public class Data_ForCombineTex_ForSkinnedMeshRenderer
{
    //用来找到要改变的地方
    public SkinnedMeshRenderer smr;

    //用来新贴图
    public Texture2D oldTex_subMesh;
    //用来调整UV
    public Vector2[] oldUV_sharedMesh;
    //用来索引UV
    public int[] indices_subMesh;
    public Material oldMat;
    //用来生成新的mat
    public Shader shader;
    public bool isCalculated;
    public Rect rectInAtlas;

    public Vector2[] newUV;
    public Material newMat;
    public Texture2D newTex;

    /// <summary>
    /// 计算出新的UV。
    /// </summary>
    public void CalculateNewUV()
    {
        newUV = new Vector2[oldUV_sharedMesh.Length];
        oldUV_sharedMesh.CopyTo(newUV, 0);
        for (int i = 0; i < indices_subMesh.Length; i++)
        {
            // Scales the UV into the rect and offsets it: (0.5, 0.25) in a rect at (0.5, 0) of
            // size 0.5 by 0.5 becomes (0.75, 0.125).
            newUV[indices_subMesh[i]].x = oldUV_sharedMesh[indices_subMesh[i]].x * rectInAtlas.width + rectInAtlas.x;
            newUV[indices_subMesh[i]].y = oldUV_sharedMesh[indices_subMesh[i]].y * rectInAtlas.height + rectInAtlas.y;
        }
    }

    public void SetNewUVToSmr()
    {
        Vector2[] oldUV = new Vector2[smr.sharedMesh.uv.Length];
        smr.sharedMesh.uv.CopyTo(oldUV, 0);
        Mesh temp_mesh = Object.Instantiate(smr.sharedMesh) as Mesh;
        smr.sharedMesh = temp_mesh;
        for (int i = 0; i < indices_subMesh.Length; i++)
        {
            oldUV[indices_subMesh[i]] = newUV[indices_subMesh[i]];
        }
        temp_mesh.uv = oldUV;
    }
}
