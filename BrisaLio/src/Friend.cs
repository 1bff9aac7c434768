/*
 * Models a player entry in a friend list (Friend) and a pending friend request
 * (FriendApplyMessage), each of which can copy itself into and out of an SFS array.
 * Friend.saveData packs all 16 of its fields into a nested SFSArray and appends that as one
 * element. Friend.getData therefore reads one element and moves the caller's index forward by one.
 * FriendApplyMessage writes its five values straight into the caller's array, so its getData moves
 * the index forward by five. In both classes the read order must match the write order exactly, or
 * every later field is read from the wrong slot.
 */
using Sfs2X.Entities.Data;

//好友
public class Friend 
{
	/// <summary>
	/// Values for the type field of entries in FriendManager's temporary pool; the main friend list
	/// instead uses 0, 1 and 2 for friend, enemy and temporary friend.
	/// </summary>
	public const int TMP_FRIEND_TYPE_PRIVATE_MSG		= 1;	//个人信息
	public const int TMP_FRIEND_TYPE_TEAMMEBER			= 2;	//组队
	public const int TMP_FRIEND_TYPE_FASTTEAMMEBER		= 3;	//快速组队
	
	public string	u_id;
	public string   name;
	public int      type;
	public int      status;
	public int      friendExp;
	public int      level;
	/// <summary>
	/// The private fields can only be set through their setters or by getData.
	/// </summary>
	private string  weibo_id;
	private string  weibo_name;
	private string  avatar_hd;
	private string  select_index;
	private int     vip;
	private int     charmExp;
	private int     profession;
	private string  serverName;
	private int offLineTime;
	
	private int sex;
	public Friend() {
	}

	public string getU_id()
	{
		return u_id;
	}
	
	public void setU_id(string u_id)
	{
		this.u_id = u_id;
	}
	
	public string getName()
	{
		return name;
	}
	
	public void setName(string name)
	{
		this.name = name;
	}
	
	public int getType()
	{
		return type;
	}
	
	public void setType(int type)
	{
		this.type = type;
	}
	
	public int getStatus()
	{
		return status;
	}
	
	public void setStatus(int status)
	{
		this.status = status;
	}
	
	public int getFriendExp()
	{
		return friendExp;
	}
	
	public void setFriendExp(int friendExp)
	{
		this.friendExp = friendExp;
	}

	public int getLevel() {
		return level;
	}

	public void setLevel(int level) {
		this.level = level;
	}
	
	public int getVip() {
		return vip;
	}

	public void setVip(int vip) {
		this.vip = vip;
	}
	//性别
	public int getSex() {
		return sex;
	}
	//性别
	public void setSex(int sex) {
		this.sex = sex;
	}

	// friend charm exp value
	public int getCharmExp() {
		return charmExp;
	}

	public void setCharmExp(int charmExp) {
		this.charmExp = charmExp;
	}

	public int getProfession() {
		return profession;
	}

	public void setProfession(int profession) {
		this.profession = profession;
	}

	public string getServerName() {
		return serverName;
	}

	public void setServerName(string serverName) {
		this.serverName = serverName;
	}

	public int getOffLineTime() {
		return offLineTime;
	}

	public void setOffLineTime(int offLineTime) {
		this.offLineTime = offLineTime;
	}
	
	

	public string getWeibo_id() {
		return weibo_id;
	}

	public void setWeibo_id(string weibo_id) {
	    this.weibo_id = weibo_id;
	}

	public string getWeibo_name() {
		return weibo_name;
	}

	public void setWeibo_name(string weibo_name) {
		this.weibo_name = weibo_name;
	}

	public string getAvatar_hd() {
		return avatar_hd;
	}

	public void setAvatar_hd(string avatar_hd) {
		this.avatar_hd = avatar_hd;
	}

	public string getSelect_index() {
		return select_index;
	}

	public void setSelect_index(string select_index) {
		this.select_index = select_index;
	}
	
	
	public bool ifHaveMood() {
		return false;
	}
	
	public string getNameByUID(string uID) {
		return getName();
	}
	
	public string getUIDByName() {
		return getU_id();
	}

	/// <summary>
	/// Fields are written in a fixed order: id, name, type, status, friendExp, level, the two weibo
	/// strings, avatar_hd, select_index, vip, charmExp, profession, serverName, offLineTime and
	/// sex; getData reads them in this same order.
	/// </summary>
	public void saveData(ISFSArray sfsa1){
		// A nested array keeps the whole record in one slot of sfsa1, so callers advance their
		// index by exactly one per friend.
		ISFSArray sfsa = new SFSArray();
		
		sfsa.AddUtfString(u_id);
		sfsa.AddUtfString(name);
		sfsa.AddInt(type);
		sfsa.AddInt(status);
		sfsa.AddInt(friendExp);
		sfsa.AddInt(level);
		sfsa.AddUtfString(weibo_id);
		sfsa.AddUtfString(weibo_name);
		
		sfsa.AddUtfString(avatar_hd);
		sfsa.AddUtfString(select_index);
		sfsa.AddInt(vip);
		sfsa.AddInt(charmExp);
		sfsa.AddInt(profession);
		sfsa.AddUtfString(serverName);
		sfsa.AddInt(offLineTime);
		
		sfsa.AddInt(sex);
		sfsa1.AddSFSArray(sfsa);
	}

	/// <summary>
	/// Reads the nested record at index and returns index + 1, which is the slot just past this
	/// friend; for example, reading at 3 returns 4.
	/// </summary>
	public int getData(ISFSArray sfsa1, int index){
		// The post-increment advances the caller's index past the single nested slot; field
		// positions inside the record are counted separately by i.
		ISFSArray sfsa = sfsa1.GetSFSArray(index++);
		int i = 0;
		
		u_id = sfsa.GetUtfString(i++);
		name = sfsa.GetUtfString(i++);
		type = sfsa.GetInt(i++);
		status = sfsa.GetInt(i++);
		
		friendExp = sfsa.GetInt(i++);
		level = sfsa.GetInt(i++);
		weibo_id = sfsa.GetUtfString(i++);
		weibo_name = sfsa.GetUtfString(i++);
		
		avatar_hd = sfsa.GetUtfString(i++);
		select_index = sfsa.GetUtfString(i++);
		vip = sfsa.GetInt(i++);
		charmExp = sfsa.GetInt(i++);
		
		profession = sfsa.GetInt(i++);
		serverName = sfsa.GetUtfString(i++);
		offLineTime = sfsa.GetInt(i++);
		sex = sfsa.GetInt(i++);
		return index;
	}
}

//加好友的请求信息
public class FriendApplyMessage
{
	public	string	u_id;
	public	string	name;
	/// <summary>
	/// FriendManager sets this to 1 when a request is accepted and 2 when it is refused through
	/// addFriend. getNoHandleMessage still lists entries whose value is 0, 3 or 4.
	/// </summary>
	public	int		isHandle;
	/// <summary>
	/// This default stays in place until setApplyMessage or getData overwrites it.
	/// </summary>
	public	string	applyMessage = "I'm your xxxxx";
	public	long	createTime;
	
	
	public FriendApplyMessage() {
	}

	public string getU_id()
	{
		return u_id;
	}
	
	public void setU_id(string u_id)
	{
		this.u_id = u_id;
	}
	
	public string getName()
	{
		return name;
	}
	
	public void setName(string name)
	{
		this.name = name;
	}
	
	public int getIsHandle()
	{
		return isHandle;
	}
	
	public void setIsHandle(int isHandle)
	{
		this.isHandle = isHandle;
	}
	
	public string getApplyMessage()
	{
		return applyMessage;
	}
	
	public void setApplyMessage(string applyMessage)
	{
		this.applyMessage = applyMessage;
	}
	
	public long getCreateTime()
	{
		return createTime;
	}
	
	public void setCreateTime(long createTime)
	{
		this.createTime = createTime;
	}
	
	/// <summary>
	/// Unlike Friend, the five values go directly into sfsa with no nesting, so each request takes
	/// five consecutive slots.
	/// </summary>
	public void saveData(ISFSArray sfsa)
	{
		sfsa.AddUtfString(u_id);
		sfsa.AddUtfString(name);
		sfsa.AddInt(isHandle);
		sfsa.AddUtfString(applyMessage);
		sfsa.AddLong(createTime);
	}
	
	/// <summary>
	/// Returns index + 5. For example, reading at 4 consumes slots 4 through 8 and returns 9.
	/// </summary>
	public int getData(ISFSArray sfsa, int index)
	{
		setU_id(sfsa.GetUtfString(index++));
		setName(sfsa.GetUtfString(index++));
		setIsHandle(sfsa.GetInt(index++));
		setApplyMessage(sfsa.GetUtfString(index++));
		setCreateTime(sfsa.GetLong(index++));
		
		return index;
	}
}
