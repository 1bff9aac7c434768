/*
 * Sets up a scene object on Start: registers it as the static instance, turns off shadow casting
 * on its active MeshRenderers and those of its children, forces its scale if asked, sets or clears
 * linear fog, installs a named lightmap and, when city_qiaoBox is set, writes that box's bounds
 * into static fields of Z_Tools.
 */
using UnityEngine;
public class Z_ClearShadowEff : MonoBehaviour
{
	public static Z_ClearShadowEff instance;

	public bool is100Scale;

	public bool isOneScale;

	public bool isSetFog;

	public Color32 fogColor = Color.white;

	public float fogDensit = 0.01f;

	public float fogStart = 10f;

	public float fogEnd = 90f;

	public Color32 ambientLight = Color.white;

	public string lightmap_tex_name;

	public BoxCollider city_qiaoBox;

	private void Start()
	{
		Z_ClearShadowEff.instance = this;
		MeshRenderer[] componentsInChildren = base.transform.GetComponentsInChildren<MeshRenderer>();
        int i = 0;
        while (i < componentsInChildren.Length)
        {
            MeshRenderer meshRenderer = componentsInChildren[i];
            meshRenderer.castShadows = false;
            // Receiving shadows stays on only when Const.Effect_Level_Fight is 3.
            if (Const.Effect_Level_Fight != 3)
            {
                meshRenderer.receiveShadows = false;
            }
            i++;
        }
        if (this.is100Scale)
        {
            base.transform.localScale = new Vector3(100f, 100f, 100f);
        }
        // When both scale flags are set, isOneScale wins because it runs last.
        if (this.isOneScale)
        {
            base.transform.localScale = Vector3.one;
        }
        // Any scene effect level other than 3 clears isSetFog, so the inspector value counts only
        // at level 3.
        switch (Const.Effect_Level_Scene)
        {
            case 3:
                break;
            default:
                this.isSetFog = false;
                break;
        }
        if (this.isSetFog)
        {
            RenderSettings.fog = true;
            RenderSettings.fogColor = this.fogColor;
            RenderSettings.fogMode = FogMode.Linear;
            // Linear fog uses the start and end distances; Unity applies fogDensity only in the
            // exponential modes.
            RenderSettings.fogDensity = this.fogDensit;
            RenderSettings.fogStartDistance = this.fogStart;
            RenderSettings.fogEndDistance = this.fogEnd;
        }
        else
        {
            RenderSettings.fog = false;
        }
        if (lightmap_tex_name != null)
        {
            Texture2D texture2D = Resources.Load("Prefabs/Effect/Lightmap/" + lightmap_tex_name) as Texture2D;
            // The scene's lightmaps are replaced by a single entry holding only the far map.
            LightmapData[] array = new LightmapData[1];
            array[0] = new LightmapData();
            array[0].lightmapFar = texture2D;
            LightmapSettings.lightmaps = array;
        }

        if (city_qiaoBox != null)
        {
            GetQiaoBox();
        }
	}
	
	public void GetQiaoBox()
	{
        // The center uses local position plus collider center on X and Z, with Y set to 0; the
        // size is collider size times local scale. With position x 2, center x 0.5, scale 1 and
        // size 4, the center x is 2.5, so qb_left_x is 50 and qb_right_x 450 after the factor of
        // 100.
        Vector3 _cQBcenter = new Vector3(this.city_qiaoBox.transform.localPosition.x + this.city_qiaoBox.center.x, 0, this.city_qiaoBox.transform.localPosition.z + this.city_qiaoBox.center.z);

        Vector3 _cQBsize = new Vector3(this.city_qiaoBox.transform.localScale.x * this.city_qiaoBox.size.x, this.city_qiaoBox.transform.localScale.y * this.city_qiaoBox.size.y, this.city_qiaoBox.transform.localScale.z * this.city_qiaoBox.size.z);

        Z_Tools.qb_left_x = (_cQBcenter.x - _cQBsize.x / 2f) * 100f;
        Z_Tools.qb_right_x = (_cQBcenter.x + _cQBsize.x / 2f) * 100f;
        Z_Tools.qb_li_z = (_cQBcenter.z + _cQBsize.z / 2f) * 100f;
        Z_Tools.qb_wai_z = (_cQBcenter.z - _cQBsize.z / 2f) * 100f;
        Z_Tools.qb_li_c_v3 = new Vector3(_cQBcenter.x * 100f, _cQBcenter.y, Z_Tools.qb_li_z);
        Z_Tools.qb_wai_c_v3 = new Vector3(_cQBcenter.x * 100f, _cQBcenter.y, Z_Tools.qb_wai_z);

        Z_Tools.qb_c_v3 = _cQBcenter * 100f;
	}
}
