/*
 * Singleton that keeps the current settlement record and a fastest-clear record.
 * `getSettleAccountsInfo` returns null until `createSettleAccountsInfo` has been called. Each
 * create replaces the previous record with a fresh one, so values set on the old object no longer
 * appear.
 */
using Sfs2X.Entities.Data;

public class G_SettleAccountsInfoControl
{
	private static G_SettleAccountsInfoControl instance = null;
	
	private G_SettleAccountsInfo settleAccountsInfo;
	
	private LevelSoonestPassInfo m_levelsoonestpassinfo;
	
	public G_SettleAccountsInfoControl ()
	{
	}
	
	public static G_SettleAccountsInfoControl getInstance()
	{
	    if (instance == null)
	    {
	    	instance = new G_SettleAccountsInfoControl();

	    }
	    
	    return instance;
	}
	
	public G_SettleAccountsInfo getSettleAccountsInfo()
	{
		return this.settleAccountsInfo;
	}
	
	public G_SettleAccountsInfo createSettleAccountsInfo()
	{
		this.settleAccountsInfo = new G_SettleAccountsInfo();

		return this.settleAccountsInfo;
	}
	
	public void setlevelsoonestpassinfo(LevelSoonestPassInfo levelsoonestpassinfo)
	{
		this.m_levelsoonestpassinfo = levelsoonestpassinfo;
	}
	public LevelSoonestPassInfo getlevelsoonestpassinfo()
	{
		return this.m_levelsoonestpassinfo;
	}
}
