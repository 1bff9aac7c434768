/*
 * Holds one mail with its sender, recipient, text, money, attached itemObject list and status
 * values, and serializes it to and from a SmartFoxServer SFSArray. saveData and getData must agree
 * on field order, since each mail is one nested array read back by a running position. refreshTime
 * is not in that array: it stamps the local time the mail was loaded or copied, and
 * getMailPassedTime adds the time elapsed since then to the age in showCreateTime.
 */
using System;
using System.Collections;
using System.Text;
using Sfs2X.Entities.Data;
using Sfs2X.Util;

public class PlayerMail
{
	private string mailID;

	private string toUID;

	private string toName;

	private string fromUID;

	private string fromName;

	private string title;

	private string content;

	private int money;

	/// <summary>
	/// Local DateTime ticks, not serialized.
	/// </summary>
	public long refreshTime;

	/// <summary>
	/// Every entry is cast to itemObject wherever it is read.
	/// </summary>
	private ArrayList itemList = new ArrayList();

	private int cost;

	private int type;

	private int readFlag;

	private int createTime;

	private string showCreateTime = string.Empty;

	private int totalCharge;

	private string payMoney = string.Empty;

	public int getTotalCharge()
	{
		return this.totalCharge;
	}

	public void setTotalCharge(int totalCharge)
	{
		this.totalCharge = totalCharge;
	}

	public string getPayMoney()
	{
		return this.payMoney;
	}

	public void setPayMoney(string payMoney)
	{
		this.payMoney = payMoney;
	}

	/// <summary>
	/// Copies the other mail's values into this one; the item list is rebuilt from the same
	/// itemObject references, not clones. A source refreshTime of 0 means it was never stamped, so
	/// the current time is used.
	/// </summary>
	public void copyForm(PlayerMail pm)
	{
		this.setMailID(pm.getMailID());
		this.setToUID(pm.getToUID());
		this.setToName(pm.getToName());
		this.setFromUID(pm.getFromUID());
		this.setFromName(pm.getFromName());
		this.setTitle(pm.getTitle());
		this.setContent(pm.getContent());
		this.setMoney(pm.getMoney());
		int num = pm.getItemList().Count;
		this.getItemList().Clear();
		for (int i = 0; i < num; i++)
		{
			itemObject o = pm.getItemList()[i] as itemObject;
			this.getItemList().Add(o);
		}
		this.setCost(pm.getCost());
		this.setType(pm.getType());
		this.setReadFlag(pm.getReadFlag());
		this.setCreateTime(pm.getCreateTime());
		this.setShowCreateTime(pm.getShowCreateTime());
		if (pm.refreshTime == 0L)
		{
			this.refreshTime = DateTime.Now.Ticks;
		}
		else
		{
			this.refreshTime = pm.refreshTime;
		}
	}

	/// <summary>
	/// Appends the mail as one nested array: six strings, the content as UTF-8 bytes, money, an
	/// item array that starts with its count, then cost, type, read flag, creation time, display
	/// time, total charge and pay money.
	/// </summary>
	public void saveData(ISFSArray sfsa1)
	{
		SFSArray sFSArray = new SFSArray();
		sFSArray.AddUtfString(this.getMailID());
		sFSArray.AddUtfString(this.getToUID());
		sFSArray.AddUtfString(this.getToName());
		sFSArray.AddUtfString(this.getFromUID());
		sFSArray.AddUtfString(this.getFromName());
		sFSArray.AddUtfString(this.getTitle());
		sFSArray.AddByteArray(new ByteArray(Encoding.UTF8.GetBytes(this.getContent())));
		sFSArray.AddInt(this.getMoney());
		ISFSArray iSFSArray = new SFSArray();
		iSFSArray.AddInt(this.getItemList().Count);
		for (int i = 0; i < this.getItemList().Count; i++)
		{
			(this.getItemList()[i] as itemObject).saveData(iSFSArray);
		}
		sFSArray.AddSFSArray(iSFSArray);
		sFSArray.AddInt(this.getCost());
		sFSArray.AddInt(this.getType());
		sFSArray.AddInt(this.getReadFlag());
		sFSArray.AddInt(this.getCreateTime());
		sFSArray.AddUtfString(this.getShowCreateTime());
		sFSArray.AddInt(this.getTotalCharge());
		sFSArray.AddUtfString(this.getPayMoney());
		sfsa1.AddSFSArray(sFSArray);
	}

	/// <summary>
	/// Reads the nested array at index1 in saveData's order and returns index1 + 1, because the
	/// whole mail occupies one slot of the outer array.
	/// </summary>
	public int getData(ISFSArray sfsa1, int index1)
	{
		ISFSArray sFSArray = sfsa1.GetSFSArray(index1++);
		int num = 0;
		this.setMailID(sFSArray.GetUtfString(num++));
		this.setToUID(sFSArray.GetUtfString(num++));
		this.setToName(sFSArray.GetUtfString(num++));
		this.setFromUID(sFSArray.GetUtfString(num++));
		this.setFromName(sFSArray.GetUtfString(num++));
		this.setTitle(sFSArray.GetUtfString(num++));
		ByteArray byteArray = sFSArray.GetByteArray(num++);
		// Takes every remaining byte as the UTF-8 content.
		byte[] bytes = byteArray.ReadBytes(byteArray.BytesAvailable);
		this.setContent(Encoding.UTF8.GetString(bytes));
		this.setMoney(sFSArray.GetInt(num++));
		ISFSArray itemArray = sFSArray.GetSFSArray(num++);
		int itemPos = 0;
		int itemCount = itemArray.GetInt(itemPos++);
		this.getItemList().Clear();
		for (int i = 0; i < itemCount; i++)
		{
			itemObject itemObject = new itemObject();
			// Each itemObject returns the position after its own entries, so one item may span
			// several slots.
			itemPos = itemObject.GetData(itemArray, itemPos);
			this.getItemList().Add(itemObject);
		}
		this.setCost(sFSArray.GetInt(num++));
		this.setType(sFSArray.GetInt(num++));
		this.setReadFlag(sFSArray.GetInt(num++));
		this.setCreateTime(sFSArray.GetInt(num++));
		this.setShowCreateTime(sFSArray.GetUtfString(num++));
		// Restamped on every load, so the elapsed-time count restarts here.
		this.refreshTime = DateTime.Now.Ticks;
		this.setTotalCharge(sFSArray.GetInt(num++));
		this.setPayMoney(sFSArray.GetUtfString(num++));
		return index1;
	}

	public string getMailID()
	{
		return this.mailID;
	}

	public void setMailID(string mailID)
	{
		this.mailID = mailID;
	}

	public string getToUID()
	{
		return this.toUID;
	}

	public void setToUID(string toUID)
	{
		this.toUID = toUID;
	}

	public string getToName()
	{
		return this.toName;
	}

	public void setToName(string toName)
	{
		this.toName = toName;
	}

	public string getFromUID()
	{
		return this.fromUID;
	}

	public void setFromUID(string fromUID)
	{
		this.fromUID = fromUID;
	}

	public string getFromName()
	{
		return this.fromName;
	}

	public void setFromName(string fromName)
	{
		this.fromName = fromName;
	}

	public string getTitle()
	{
		return this.title;
	}

	public void setTitle(string title)
	{
		this.title = title;
	}

	public string getContent()
	{
		return this.content;
	}

	public void setContent(string content)
	{
		this.content = content;
	}

	public int getMoney()
	{
		return this.money;
	}

	public void setMoney(int money)
	{
		this.money = money;
	}

	public ArrayList getItemList()
	{
		return this.itemList;
	}

	public void setItemList(ArrayList itemList)
	{
		this.itemList = itemList;
	}

	public int getCost()
	{
		return this.cost;
	}

	public void setCost(int cost)
	{
		this.cost = cost;
	}

	public int getType()
	{
		return this.type;
	}

	public void setType(int type)
	{
		this.type = type;
	}

	public int getReadFlag()
	{
		return this.readFlag;
	}

	public void setReadFlag(int readFlag)
	{
		this.readFlag = readFlag;
	}

	public int getCreateTime()
	{
		return this.createTime;
	}

	public void setCreateTime(int createTime)
	{
		this.createTime = createTime;
	}

	public string getShowCreateTime()
	{
		return this.showCreateTime;
	}

	public void setShowCreateTime(string showCreateTime)
	{
		this.showCreateTime = showCreateTime;
	}

	/// <summary>
	/// Age in seconds is showCreateTime parsed as a number plus the whole seconds since
	/// refreshTime, at 10,000,000 ticks per second; a non-numeric value makes long.Parse throw.
	/// </summary>
	public string getMailPassedTime()
	{
		long age = long.Parse(this.getShowCreateTime());
		long elapsed = (DateTime.Now.Ticks - this.refreshTime) / 10000000L;
		age += elapsed;
		long minute = 60L;
		long hour = 60L * minute;
		long day = 24L * hour;
		// A month is 30 days and a year is 12 such months, 360 days.
		long month = 30L * day;
		long year = 12L * month;
		string result = "--";
		// Picks the largest unit that does not exceed the age and floors it, e.g. 3700 seconds
		// gives 1 hour and 90000 gives 1 day, followed by the localized unit and "ago" strings.
		if (age < minute)
		{
			result = string.Concat(new object[]
			{
				age,
				Z_Tools.ui_chars_get("miao"),
				Z_Tools.ui_chars_get("qian")
			});
		}
		else if (age >= minute && age < hour)
		{
			result = string.Concat(new object[]
			{
				age / minute,
				Z_Tools.ui_chars_get("fenzhong"),
				Z_Tools.ui_chars_get("qian")
			});
		}
		else if (age >= hour && age < day)
		{
			result = string.Concat(new object[]
			{
				age / hour,
				Z_Tools.ui_chars_get("xiaoshi"),
				Z_Tools.ui_chars_get("qian")
			});
		}
		else if (age >= day && age < month)
		{
			result = string.Concat(new object[]
			{
				age / day,
				Z_Tools.ui_chars_get("tian"),
				Z_Tools.ui_chars_get("qian")
			});
		}
		else if (age >= month && age < year)
		{
			result = string.Concat(new object[]
			{
				age / month,
				Z_Tools.ui_chars_get("ge"),
				Z_Tools.ui_chars_get("yue"),
				Z_Tools.ui_chars_get("qian")
			});
		}
		else if (age >= year)
		{
			result = string.Concat(new object[]
			{
				age / year,
				Z_Tools.ui_chars_get("nian"),
				Z_Tools.ui_chars_get("qian")
			});
		}
		return result;
	}
}
