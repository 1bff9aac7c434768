/*
 * Holds one row of thirteen values, two ints then eleven strings, read from and written to an
 * ISFSArray. getData and saveData use the same order, so a row written by saveData can be read
 * back by getData from its start position. TransferControl keeps a list of these rows and finds
 * one by its OccupationID and TransferLevel pair. The reward and condition values stay as the raw
 * strings from the array; nothing here parses them.
 */
using Sfs2X.Entities.Data;

public class Transfer
{
    /// <summary>
    /// OccupationID and TransferLevel together form the key that
    /// TransferControl.getDateByIDAndLevel matches on.
    /// </summary>
    private int OccupationID;
	private int TransferLevel;
	private string Name;  
	/// <summary>
	/// From here on, each field is read and written as a UTF string, in the order declared.
	/// </summary>
	private string Reward_1;
	private string Reward_2;
	private string Condition1_1;
	private string Condition1_2;
	private string Condition2_1;
	private string Condition2_2;
	private string Condition3_1;
	private string Condition3_2;
	private string Condition4_1;
	private string Condition4_2;

	public int getOccupationID() {
		return OccupationID;
	}
	public void setOccupationID(int occupationID) {
		OccupationID = occupationID;
	}
	public int getTransferLevel() {
		return TransferLevel;
	}
	public void setTransferLevel(int transferLevel) {
		TransferLevel = transferLevel;
	}
	public string getName() {
		return Name;
	}
	public void setName(string name) {
		Name = name;
	}
	public string getReward_1() {
		return Reward_1;
	}
	public void setReward_1(string reward_1) {
		Reward_1 = reward_1;
	}
	public string getReward_2() {
		return Reward_2;
	}
	public void setReward_2(string reward_2) {
		Reward_2 = reward_2;
	}
	public string getCondition1_1() {
		return Condition1_1;
	}
	public void setCondition1_1(string condition1_1) {
		Condition1_1 = condition1_1;
	}
	public string getCondition1_2() {
		return Condition1_2;
	}
	public void setCondition1_2(string condition1_2) {
		Condition1_2 = condition1_2;
	}
	public string getCondition2_1() {
		return Condition2_1;
	}
	public void setCondition2_1(string condition2_1) {
		Condition2_1 = condition2_1;
	}
	public string getCondition2_2() {
		return Condition2_2;
	}
	public void setCondition2_2(string condition2_2) {
		Condition2_2 = condition2_2;
	}
	public string getCondition3_1() {
		return Condition3_1;
	}
	public void setCondition3_1(string condition3_1) {
		Condition3_1 = condition3_1;
	}
	public string getCondition3_2() {
		return Condition3_2;
	}
	public void setCondition3_2(string condition3_2) {
		Condition3_2 = condition3_2;
	}
	public string getCondition4_1() {
		return Condition4_1;
	}
	public void setCondition4_1(string condition4_1) {
		Condition4_1 = condition4_1;
	}
	public string getCondition4_2() {
		return Condition4_2;
	}
	public void setCondition4_2(string condition4_2) {
		Condition4_2 = condition4_2;
	}

	/// <summary>
	/// Appends the thirteen fields in the order getData reads them, with no count in front. A list
	/// read by TransferControl.getData needs the count written first.
	/// </summary>
	public void saveData(ISFSArray sfsa)
	{
		sfsa.AddInt(OccupationID);
		sfsa.AddInt(TransferLevel);
		sfsa.AddUtfString(Name);
		sfsa.AddUtfString(Reward_1);
		sfsa.AddUtfString(Reward_2);
		sfsa.AddUtfString(Condition1_1);
		sfsa.AddUtfString(Condition1_2);
		sfsa.AddUtfString(Condition2_1);
		sfsa.AddUtfString(Condition2_2);
		sfsa.AddUtfString(Condition3_1);
		sfsa.AddUtfString(Condition3_2);
		sfsa.AddUtfString(Condition4_1);
		sfsa.AddUtfString(Condition4_2);
	}

		/// <summary>
		/// Reads thirteen consecutive slots and returns the position after them. A row starting at
		/// 1 fills from slots 1 to 13 and returns 14.
		/// </summary>
		public int getData(ISFSArray sfsa,int index)
		{
			this.setOccupationID(sfsa.GetInt(index++));
			this.setTransferLevel(sfsa.GetInt(index++));
			this.setName(sfsa.GetUtfString(index++));
			this.setReward_1(sfsa.GetUtfString(index++));
			this.setReward_2(sfsa.GetUtfString(index++));
			this.setCondition1_1(sfsa.GetUtfString(index++));
			this.setCondition1_2(sfsa.GetUtfString(index++));
			this.setCondition2_1(sfsa.GetUtfString(index++));
			this.setCondition2_2(sfsa.GetUtfString(index++));
			this.setCondition3_1(sfsa.GetUtfString(index++));
			this.setCondition3_2(sfsa.GetUtfString(index++));
			this.setCondition4_1(sfsa.GetUtfString(index++));
			this.setCondition4_2(sfsa.GetUtfString(index++));
			return index;
		}
	
}
