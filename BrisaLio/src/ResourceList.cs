/*
 * Describes one resource entry: its ID, name, type, directory and a download-level value.
 * `getData` fills the five fields from a server array and hands back the next position for the
 * following entry.
 */
using ICSharpCode.SharpZipLib.Zip;
using Sfs2X.Entities.Data;
using UnityEngine;

public class ResourceList 
{
	private int ID;
	private string name;
	private string resourceType;
	private string resourceDirectory;
	private int levelDownload;

	public ResourceList() 
	{
	}

	/// <summary>
	/// Reads one int, three strings and one int, in that order, and returns index + 5.
	/// </summary>
	public int getData(ISFSArray sfsa, int index)
	{
		this.setID(sfsa.GetInt(index++));
		this.setName(sfsa.GetUtfString(index++));
		this.setResourceType(sfsa.GetUtfString(index++));
		this.setResourceDirectory(sfsa.GetUtfString(index++));
		this.setLevelDownload(sfsa.GetInt(index++));
		
		return index;
	}
	
	public int getID()
	{
		return this.ID;
	}
	public void setID(int iD)
	{
		this.ID = iD;
	}

	public string getName()
	{
		return name;
	}
	public void setName(string name)
	{
		this.name = name;
	}

	public string getResourceType()
	{
		return resourceType;
	}
	public void setResourceType(string resourceType)
	{
		this.resourceType = resourceType;
	}

	public string getResourceDirectory()
	{
		return resourceDirectory;
	}
	public void setResourceDirectory(string resourceDirectory)
	{
		this.resourceDirectory = resourceDirectory;
	}

	public int getLevelDownload()
	{
		return levelDownload;
	}
	public void setLevelDownload(int levelDownload)
	{
		this.levelDownload = levelDownload;
	}
}
