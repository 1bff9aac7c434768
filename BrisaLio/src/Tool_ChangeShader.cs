/*
 * Switches shaders on a character's parts: Change looks up the shader by name, logs and stops if
 * it is absent, then sets it on the first shared material of each active direct child's skinned
 * renderer.
 */
using UnityEngine;

public class Tool_ChangeShader : MonoBehaviour
{

    public Tool_ChangeShader()
    {
    }

    public void Change(string shadername)
    {
        Shader s_shader = Shader.Find(shadername);
        if (s_shader == null)
        {
            Debug.LogError("大人，我没有找到你要的shader:" + shadername);
            return;
        }
        GameObject whole = gameObject;
        Transform trans_whole = whole.transform;
        for (int i = 0; i < trans_whole.childCount; i++)
        {
            if (!trans_whole.GetChild(i).gameObject.activeSelf)
                continue;
            SkinnedMeshRenderer tempSMR = trans_whole.GetChild(i).GetComponent<SkinnedMeshRenderer>();
            if (tempSMR != null)
            {
                tempSMR.sharedMaterial.shader = s_shader;
            }
        }
    }

}
