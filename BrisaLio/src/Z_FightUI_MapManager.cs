/*
 * Decides whether the in-fight minimap panel appears and fills it. Init runs from Start and checks
 * the server mode, the level and other flags. It then parses the level's map matrix string, hands
 * the integers to map_matrix to lay out the district cubes, and writes the level name with a
 * difficulty suffix. show reactivates the panel only when Init left isShowMap true. Each frame,
 * Update hides the panel while the static isHideFightMap flag is set, and rebuilds the count label
 * when G_GameDataCentre.currentDistrictCount changes.
 */
using UnityEngine;

public class Z_FightUI_MapManager : MonoBehaviour {


	public Z_FightUI_MapMatrix map_matrix;

	public UILabel level_name;
	public UILabel label_other;
	
	/// <summary>
	/// Set by Init. It is false when the level gets no map, and show then calls hide instead of
	/// activating the panel.
	/// </summary>
	public bool isShowMap;

	/// <summary>
	/// Last district count written to label_other. Update compares against it so the label text is
	/// rebuilt only when the count changes.
	/// </summary>
	private int num;

	/// <summary>
	/// Static, so one value is shared by every instance. Init clears it, and Update hides the panel
	/// each frame while it is true.
	/// </summary>
	public static bool isHideFightMap = false;

	// Use this for initialization
	void Start () {
        Init();
	}
	
	public void show()
    {
        if (isShowMap)
        {
            gameObject.SetActive(true);
        }
        else
        {
            hide();
        }
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void Init()
    {
        // These cases get no minimap: the panel is deactivated and isShowMap is cleared, so a
        // later show call hides it again.
        if (BattleZoneManager.getInstants().isServerMode == 3 || 
            G_GameDataCentre.isFututa ||
            (G_GameDataCentre.currentLevelID >= Const.KuangDong_ID[0] && G_GameDataCentre.currentLevelID <= Const.LongXue_ID[1]) ||
            G_GameDataCentre.currentLevelID == 2090303 ||
            G_GameDataCentre.IsTeachLevel())
        {
            isShowMap = false;
            gameObject.SetActive(false);
            return;
        }

        int current_level_id = G_GameDataCentre.currentLevelID;
        int current_district_id = G_GameDataCentre.currentDistrictID;
        int current_nandu = G_GameDataCentre.currentDifficulty;
        int renwu_district_id = -1;



        G_LevelInformation levelInformation = G_LevelInformationControl.getInstance().getLevelInformationForID(current_level_id);
        string mapMatrix = levelInformation.getMapMatrix();

        // The first parsed value is read as the column count and the second as the row count by
        // Z_FightUI_MapMatrix.Init. Each value after those is a district id for one cell.
        int[] map_infos = Z_Tools.SplitStringToIntArray(mapMatrix);

        // A column count of zero means the level has no map, so the panel stays hidden. This also
        // keeps a zero divisor out of the grid layout.
        if (map_infos[0] == 0)
        {
            isShowMap = false;
            gameObject.SetActive(false);
            return;
        }

        map_matrix.Init(map_infos, current_district_id, renwu_district_id);

        string level_nameStr = C_Level_Status_Control.getInstance().GetLevelNameByLevelID(current_level_id);
        // Difficulty 1 to 4 appends a localized suffix in parentheses. For example, name "A" with
        // difficulty 2 becomes "A(" plus the nandukunnan text plus ")". Any other value leaves the
        // name bare.
        if (current_nandu == 1)
        {
            level_nameStr ="" + level_nameStr +"(" + Z_Tools.ui_chars_get("nanduputong") + ")";
        }
        else if (current_nandu == 2)
        {
            level_nameStr = "" + level_nameStr + "(" + Z_Tools.ui_chars_get("nandukunnan") + ")";
        }
        else if (current_nandu == 3)
        {
            level_nameStr = "" + level_nameStr + "(" + Z_Tools.ui_chars_get("nandujingying") + ")";
        }
        else if (current_nandu == 4)
        {
            level_nameStr = "" + level_nameStr + "(" + Z_Tools.ui_chars_get("nandulingzhu") + ")";
        }

        level_name.text = level_nameStr;


        isShowMap = true;
        // Cleared after a successful Init so Update does not hide the panel that was just
        // prepared.
        isHideFightMap = false;

    }
	
	// Update is called once per frame
	void Update () {
        if (isHideFightMap)
        {
           hide();
        }

		if(num!=G_GameDataCentre.currentDistrictCount)
		{
			num=G_GameDataCentre.currentDistrictCount;
			// For example, a count of 3 makes the label read the ditushuliang text followed by
			// "X3".
			label_other.text = Z_Tools.ui_chars_get("ditushuliang") + "X" +num.ToString();
		}
	}
}
