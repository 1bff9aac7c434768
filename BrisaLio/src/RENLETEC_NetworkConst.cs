/// <summary>
/// Groups three public integer constants under one class.
/// </summary>
public class RENLETEC_NetworkConst
{
	public const int BATTLE_UPLOADANIMINFO = 65537;
	public const int BATTLE_UPLOADACTORINFO = 65538;
	public const int xxxxx					= 16711681;
}
