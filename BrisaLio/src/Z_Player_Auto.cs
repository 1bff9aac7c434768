/*
 * Steers a player toward a target point by simulating key presses. SetEndPos clamps the target to
 * the play area borders, and UpdatePos compares the local position with it, pressing one x key and
 * one z key on the controller's key manager until within 10 units. Init must run before UpdatePos,
 * since it supplies the controller used to press keys.
 */
using UnityEngine;

public class Z_Player_Auto : MonoBehaviour {

    private Z_Player_Model_PressController player_pressController;
    private Transform myTransform;

    private int profession;

    #region 自动战斗最后终点位置
    /// <summary>
    /// Target point, set through SetEndPos, which fills y with the same value as z.
    /// </summary>
    private Vector3 End_Pos = Vector3.zero;
    /// <summary>
    /// Raised by UpdatePos once the player is within 10 units of the target.
    /// </summary>
    private bool isNext = true;
    #endregion

    void Start() {
        myTransform = transform;
    }

    #region 初始化
    public void Init(Z_Player_Model_PressController m_player_pressController) {
        player_pressController = m_player_pressController;
        // m_player_pressController must be non-null, since the profession is read through its
        // player manager.
        profession = player_pressController.player_manager.getPlayeInfo().getProfession();
    }
    #endregion

    #region 设置终点
    public void SetEndPos(Vector3 end_pos) {
        // Each axis is clamped separately, and a clamp also zeroes y; e.g. with an up border of
        // 50, (3, 7, 80) becomes (3, 0, 50).
        if (end_pos.z > G_GameDataCentre.getUpBorder()) {
            end_pos = new Vector3(end_pos.x, 0, G_GameDataCentre.getUpBorder());
        }
        if (end_pos.z < G_GameDataCentre.getDownBorder()) {
            end_pos = new Vector3(end_pos.x, 0, G_GameDataCentre.getDownBorder());
        }
        if (end_pos.x < G_GameDataCentre.getLeftBorder()) {
            end_pos = new Vector3(G_GameDataCentre.getLeftBorder(), 0, end_pos.z);
        }
        if (end_pos.x > G_GameDataCentre.getRightBorder()) {
            end_pos = new Vector3(G_GameDataCentre.getRightBorder(), 0, end_pos.z);
        }
        // Stored y copies z, so the example above ends as (3, 50, 50).
        End_Pos = new Vector3(end_pos.x, end_pos.z / 1, end_pos.z);
    }
    #endregion

    #region 更新逻辑
    private void UpdatePos() {

        // This is a full 3D distance, so a y difference also counts toward the 10-unit threshold.
        float offset = Vector3.Distance(myTransform.localPosition, End_Pos);
        // Equal coordinates fall to the else branches, so they choose key 8 or key 1.
        if (offset >= 10) {
            if (myTransform.localPosition.x > End_Pos.x) {
                // Keys are ORed into currentKeyState and stay set until keyRelease clears them.
                player_pressController.player_keymanager.keyPressed(4);
            }
            else {
                if (myTransform.localPosition.x <= End_Pos.x) {
                    player_pressController.player_keymanager.keyPressed(8);
                }
            }
            if (myTransform.localPosition.z > End_Pos.z) {
                player_pressController.player_keymanager.keyPressed(2);
            }
            else {
                if (myTransform.localPosition.z <= End_Pos.z) {
                    player_pressController.player_keymanager.keyPressed(1);
                }
            }
        }
        else {
            isNext = true;
        }
    }
    #endregion
}
