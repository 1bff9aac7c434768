/// <summary>
/// GL_PaoKu_Farm.m_iFarm: 0 is no farm running (Update only farms while it is not 0), so the farm is over at 0.
/// </summary>
public enum FarmState
{
    OVER = 0,
}
