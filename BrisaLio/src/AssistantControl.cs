using System.Collections.Generic;
using Sfs2X.Entities.Data;

/// <summary>
/// Singleton holding the game helper rows (Assistant), loaded by G_BaseTabelHandler.
/// </summary>
public class AssistantControl
{
    public static AssistantControl instance = null;

    private List<Assistant> assistantList = new List<Assistant>();

    public AssistantControl()
    {
    }

    public static AssistantControl getInstance()
    {
        if (instance == null)
        {
            instance = new AssistantControl();
        }
        return instance;
    }

    /// <summary>
    /// Reads a row count, then that many rows; the list is replaced. Returns the next index.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        int length = sfsa.GetInt(index++);
        assistantList = new List<Assistant>();
        for (int i = 0; i < length; i++)
        {
            Assistant data = new Assistant();
            index = data.getData(sfsa, index);
            assistantList.Add(data);
        }
        return index;
    }

    /// <summary>
    /// The rows of one category (outline, from 1), in table order.
    /// </summary>
    public List<Assistant> GetDataByoutline(int outline)
    {
        List<Assistant> result = new List<Assistant>();
        foreach (Assistant data in assistantList)
        {
            if (data.getOutline() == outline)
            {
                result.Add(data);
            }
        }
        return result;
    }
}
