/*
 * Holds one row of four values read from, and written back to, a flat SmartFoxServer ISFSArray: an
 * int boss ID followed by three strings. getData and SaveData use the same field order and slot
 * types, so a row written by SaveData reads back with getData from the position where it starts.
 */
using Sfs2X.Entities.Data;

public class BossPaiming_Data
{
    private int boss_ID;
    private string paimingqu;
    private string reward_item;
    private string reward_currency;
	
	public int getBoss_ID() {
		return boss_ID;
	}
	public void setBoss_ID(int boss_ID) {
		this.boss_ID = boss_ID;
	}
	public string getPaimingqu() {
		return paimingqu;
	}
	public void setPaimingqu(string paimingqu) {
		this.paimingqu = paimingqu;
	}
	public string getReward_item() {
		return reward_item;
	}
	public void setReward_item(string reward_item) {
		this.reward_item = reward_item;
	}
	public string getReward_currency() {
		return reward_currency;
	}
	public void setReward_currency(string reward_currency) {
		this.reward_currency = reward_currency;
    }

	/// <summary>
	/// Reads four consecutive slots starting at index and returns the slot after them. For example,
	/// getData(sfsa, 5) fills the fields from slots 5 to 8 and returns 9.
	/// </summary>
	public int getData(ISFSArray sfsa,int index)
	{
		this.setBoss_ID(sfsa.GetInt(index++));
		this.setPaimingqu(sfsa.GetUtfString(index++));
		this.setReward_item(sfsa.GetUtfString(index++));
		this.setReward_currency(sfsa.GetUtfString(index++));
		return index;
	}

	public void SaveData(ISFSArray sfsa){
        sfsa.AddInt(getBoss_ID());
		sfsa.AddUtfString(getPaimingqu());
		sfsa.AddUtfString(getReward_item());
		sfsa.AddUtfString(getReward_currency());
	}
}
