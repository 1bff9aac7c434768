/*
 * Holds one exchange-code record sent by the server: the code, channel, target account and zone,
 * reward type and count, state, and times. GetData fills every field from an SFS array in one
 * fixed order, and the get/set pairs expose each field as stored.
 */
using Sfs2X.Entities.Data;
public class SL_ExchangeInfo
{
	private string m_strExchangeCode = string.Empty;	// 兑换码
	
	private string m_channel = string.Empty;	// 渠道
	
	private int m_nBasicID;//dou战士_模版ID
		
	private string m_strGoodsName = string.Empty;	// 物品名称
	
	private int m_nType;// 兑换类型（0-vip-1物品-2金币-3钻石）

	private int m_nCount;	// 数量（类型为物品时）

	private int m_nState;		// 兑换状态（0-未兑换1已兑换）

	private string m_strCutOffTime = string.Empty;// 兑换截止时间
	
	private string m_uid = string.Empty;	     // 指定账户
	 
	private string m_zoneId = string.Empty;	   // 指定区服
	
	private string m_name = string.Empty;	   // 兑换码名称
	
	private string m_createTime = string.Empty;	// 创建时间
	
	public  SL_ExchangeInfo()
	{
	}
	
	/// <summary>
	/// Reads twelve consecutive array slots starting at index, in field order, and returns the
	/// offset just past the last one. Called with 0, it reads slots 0 through 11 and returns 12, so
	/// a caller can read a following record from the returned value.
	/// </summary>
	public int GetData(ISFSArray sfsa, int index)
	{
		// The slot order and the string-or-int read for each slot must match the layout the server
		// sends, because a single shifted slot misreads every later field.
		m_strExchangeCode = sfsa.GetUtfString(index++);
		m_channel	= sfsa.GetUtfString(index++);
		m_nBasicID = sfsa.GetInt(index++);
		m_strGoodsName = sfsa.GetUtfString(index++);
		m_nType = sfsa.GetInt(index++);
		m_nCount= sfsa.GetInt(index++);
		m_nState = sfsa.GetInt(index++);
		m_strCutOffTime = sfsa.GetUtfString(index++);
		m_uid = sfsa.GetUtfString(index++);
		m_zoneId = sfsa.GetUtfString(index++);
		m_name = sfsa.GetUtfString(index++);
		m_createTime = sfsa.GetUtfString(index++);
		return index;
	}

	
	/// <summary>
	/// Plain accessors: each getter returns its field, and each setter replaces it without any
	/// check.
	/// </summary>
	public string getM_strExchangeCode() {
		return this.m_strExchangeCode;
	}
 
	public void setM_strExchangeCode(string m_strExchangeCode) {
		this.m_strExchangeCode = m_strExchangeCode;
	}
	
	public string getM_channel() {
		return this.m_channel;
	}
 
	public void setM_channel(string m_channel) {
		this.m_channel = m_channel;
	}
	
	public int getM_nBasicID() {
		return this.m_nBasicID;
	}
 
	public void setM_nBasicID(int m_nBasicID) {
		this.m_nBasicID = m_nBasicID;
	}
	
	public string getM_strGoodsName() {
		return this.m_strGoodsName;
	}
 
	public void setM_strGoodsName(string m_strGoodsName) {
		this.m_strGoodsName = m_strGoodsName;
	}
	
	public int getM_nType() {
		return this.m_nType;
	}
 
	public void setM_nType(int m_nType) {
		this.m_nType = m_nType;
	}
	
	public int getM_nCount() {
		return this.m_nCount;
	}
 
	public void setM_nCount(int m_nCount) {
		this.m_nCount = m_nCount;
	}
	
	public int getM_nState() {
		return this.m_nState;
	}
 
	public void setM_nState(int m_nState) {
		this.m_nState = m_nState;
	}
	
	public string getM_strCutOffTime() {
		return this.m_strCutOffTime;
	}
 
	public void setM_strCutOffTime(string m_strCutOffTime) {
		this.m_strCutOffTime = m_strCutOffTime;
	}

	public string getM_uid() {
		return this.m_uid;
	}
 
	public void setM_uid(string m_uid) {
		this.m_uid = m_uid;
	}

	public string getM_zoneId() {
		return this.m_zoneId;
	}
 
	public void setM_zoneId(string m_zoneId) {
		this.m_zoneId = m_zoneId;
	}

	public string getM_name() {
		return this.m_name;
	}
 
	public void setM_name(string m_name) {
		this.m_name = m_name;
	}

	public string getM_createTime() {
		return this.m_createTime;
	}
 
	public void setM_createTime(string m_createTime) {
		this.m_createTime = m_createTime;
	}
}
