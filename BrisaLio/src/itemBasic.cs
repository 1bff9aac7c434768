/// <summary>
/// Type codes: 1 equipment, 2 prop, 3 soul book, 4 money.
/// </summary>
public class itemBasic
{
	public int type; // 1 装备 2 道具 3 魂书 4 金钱
	public int basicID;
	public int porp_ID;

	public itemBasic ()
	{
	}
}
