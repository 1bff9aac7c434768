/*
 * Singleton holding the ResourceList records from the server, plus a lookup by ID.
 */
using System.Collections;
using Sfs2X.Entities.Data;

public class ResourceListControl  
{
	public ArrayList Data_List = new ArrayList();

	public ResourceListControl()
	{
	}
	
	private static ResourceListControl instance = null;
	
	public static ResourceListControl GetInstance()
	{
		if (instance == null)
		{
			instance = new ResourceListControl();
		}
		return instance;
	}

	/// <summary>
	/// The count is read at the given index, not at 0. Data_List is replaced with a new list rather
	/// than cleared, so a reference to the earlier list keeps the old entries.
	/// </summary>
	public void getData(ISFSArray sfsa, int index)
	{
		int length = sfsa.GetInt(index++);
		this.Data_List = new ArrayList();
		for (int i = 0; i < length; i++)
		{
			ResourceList rsl = new ResourceList();
			
			index = rsl.getData(sfsa, index);
			
			this.Data_List.Add(rsl);
		}
	}
	
    /// <summary>
    /// Returns the first entry with a matching ID, or null when none matches.
    /// </summary>
    public ResourceList getResourceListForID(int id)
    {
        ResourceList resourceList = null;

        int length = this.Data_List.Count;
        for (int i = 0; i < length; i++)
        {
            resourceList = this.Data_List[i] as ResourceList;
            if (id == resourceList.getID())
            {
                break;
            }

            resourceList = null;
        }

        return resourceList;
    }
}
