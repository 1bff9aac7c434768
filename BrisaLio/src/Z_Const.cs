/// <summary>
/// Constants of the 3D item tips.
/// </summary>
public class Z_Const
{
    /// <summary>
    /// Type of Z_Tip_PopEquipMonoManager.show: 0 builds the shown item from its basic id.
    /// </summary>
    public enum JPLAYER_USE3D_MUDE
    {
        TANCHUANG_3D_MUDE_E_PACKAGEPANE = 0,
    }
}
