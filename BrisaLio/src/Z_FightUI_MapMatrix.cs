/*
 * Lays out the minimap grid. Init creates or reuses one child cube per district entry under
 * map_table, places it by its cell index and lets the cube choose its own sprites. Cubes are named
 * after their array index, so a repeated Init on the same table reuses the existing children
 * instead of adding more.
 */
using UnityEngine;

public class Z_FightUI_MapMatrix : MonoBehaviour {

    public UITable map_table;
    public UISprite bg_sp;
    /// <summary>
    /// Loaded from Resources on the first Init and kept for later calls.
    /// </summary>
    private GameObject map_cube_prefab;
	// Use this for initialization
	void Start () {
	
	}

    public void Init(int[] map_infos, int current_district_id,int renwu_district_id)
    {
        int colunn_num = map_infos[0];
        int row_num = map_infos[1];
        map_table.columns = 4;

        if (map_cube_prefab == null)
        {
            map_cube_prefab = Z_Tools.LoadResourcesPrefab("UI/Fight/map_cube");
        }

        for (int i = 2; i < map_infos.Length; i++)
        {
            // The lookup uses the same name assigned below, which is how repeated Init calls find
            // and reuse a cube. "d2" pads the index, so entry 2 is named map_cube_02.
            Transform map_cube_tran = map_table.transform.FindChild("map_cube_" + (i).ToString("d2"));
            if (map_cube_tran == null)
            {
                GameObject map_cube_go = (GameObject)GameObject.Instantiate(map_cube_prefab);
                map_cube_tran = map_cube_go.transform;
            }
            map_cube_tran.name = "map_cube_" + (i).ToString("d2");
            map_cube_tran.parent = map_table.transform;
            map_cube_tran.localPosition = Vector3.zero;
            map_cube_tran.localScale = Vector3.one;

            // colunn_num must be nonzero; the manager returns before calling Init when it is 0.
            // Example with 3 columns: entry i = 6 has index 4, so x_index is 1 and y_index is 1,
            // which puts the cube at (54, -36).
            int index = i-2;
            int x_index = index % colunn_num;
            int y_index = index / colunn_num;
            map_cube_tran.localPosition = new Vector3(18 + x_index*36,-1 - y_index*35,map_cube_tran.localPosition.z);

            int district_id = map_infos[i];

            Z_FightUI_Map_Cube map_cube_s = map_cube_tran.GetComponent<Z_FightUI_Map_Cube>();

            map_cube_s.Init(district_id, current_district_id, renwu_district_id);


        }
    }

}
