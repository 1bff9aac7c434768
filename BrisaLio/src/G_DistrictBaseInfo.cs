/*
 * Holds one district record as received from the server: an integer ID followed by fourteen string
 * fields for resource names, road and camera settings, player position, weather, scene icon,
 * prefab offset and four event lists. G_DistrictBaseInfoControl builds one instance per record by
 * calling init on a shared flat ISFSArray, passing the running index from one record to the next.
 * All values stay as raw strings here, and callers turn them into numbers, as the control does for
 * the event fields.
 */
using UnityEngine;

public class G_DistrictBaseInfo {
	private int ID;
	private string pictureResourceName;
	private string modelResourceName;
	private string prefabResourceName;
	/// <summary>
	/// eventID through eventID4 each hold a list of event numbers as text; the control splits them
	/// with Z_Tools.SplitStringToIntArray and treats any zero it yields as no event.
	/// </summary>
	private string eventID;
	private string roadSize;
	private string cameraStartPosition;
	private string playerInitialPosition;
	private string eventID2;
	private string eventID3;
	private string eventID4;
	private string cameraSize;
	private string weather;
    private string sceneIconID;
    private string prefabOffset;

    public G_DistrictBaseInfo()
	{
		
	}

    /// <summary>
    /// Reads exactly fifteen consecutive values from index in the fixed order below and returns the
    /// index just past them, so the next record can be read from the same array. For example, with
    /// the count at position 0 the first record spans positions 1 to 15, and init(sfsa, 1) returns
    /// 16. The order and types (one int, then fourteen UTF strings) must match the server layout,
    /// because moving one read shifts every later field.
    /// </summary>
    public int init(Sfs2X.Entities.Data.ISFSArray sfsa, int index) 
	{
		setID(sfsa.GetInt (index++));
		setPictureResourceName(sfsa.GetUtfString (index++));
        setModelResourceName(sfsa.GetUtfString(index++));
        setPrefabResourceName(sfsa.GetUtfString(index++));
		setEventID(sfsa.GetUtfString (index++));
		setRoadSize(sfsa.GetUtfString (index++));
		setCameraStartPosition(sfsa.GetUtfString (index++));
		setPlayerInitialPosition(sfsa.GetUtfString (index++));
		setEventID2(sfsa.GetUtfString (index++));
		setEventID3(sfsa.GetUtfString (index++));
		setEventID4(sfsa.GetUtfString (index++));
		setCameraSize(sfsa.GetUtfString (index++));
		setWeather(sfsa.GetUtfString (index++));
		setSceneIconID(sfsa.GetUtfString(index++));
		setPrefabOffset(sfsa.GetUtfString(index++));
		
		// The caller must start the next record at this returned index; it is the only link
		// between consecutive records.
		return index;
	}
    public string getPrefabOffset()
    {
        return prefabOffset;
    }

    public void setPrefabOffset(string prefabOffset)
    {
        this.prefabOffset = prefabOffset;
    }

    public string getSceneIconID()
    {
        return sceneIconID;
    }

    public void setSceneIconID(string sceneIconID)
    {
        this.sceneIconID = sceneIconID;
    }

    public int getID()
    {
        return ID;
    }

    public void setID(int iD)
    {
        ID = iD;
    }

    public string getPictureResourceName()
    {
        return pictureResourceName;
    }

    public void setPictureResourceName(string pictureResourceName)
    {
        this.pictureResourceName = pictureResourceName;
    }

    public string getModelResourceName()
    {
        return modelResourceName;
    }

    public void setModelResourceName(string modelResourceName)
    {
        this.modelResourceName = modelResourceName;
    }

    public string getPrefabResourceName()
    {
        return prefabResourceName;
    }

    public void setPrefabResourceName(string prefabResourceName)
    {
        this.prefabResourceName = prefabResourceName;
    }

    public string getEventID()
    {
        return eventID;
    }

    public void setEventID(string eventID)
    {
        this.eventID = eventID;
    }

    public string getRoadSize()
    {
        return roadSize;
    }

    public void setRoadSize(string roadSize)
    {
        this.roadSize = roadSize;
    }

    public string getCameraStartPosition()
    {
        return cameraStartPosition;
    }

    public void setCameraStartPosition(string cameraStartPosition)
    {
        this.cameraStartPosition = cameraStartPosition;
    }

    public string getPlayerInitialPosition()
    {
        return playerInitialPosition;
    }

    public void setPlayerInitialPosition(string playerInitialPosition)
    {
        this.playerInitialPosition = playerInitialPosition;
    }

    public string getEventID2()
    {
        return eventID2;
    }

    public void setEventID2(string eventID2)
    {
        this.eventID2 = eventID2;
    }

    public string getEventID3()
    {
        return eventID3;
    }

    public void setEventID3(string eventID3)
    {
        this.eventID3 = eventID3;
    }

    public string getEventID4()
    {
        return eventID4;
    }

    public void setEventID4(string eventID4)
    {
        this.eventID4 = eventID4;
    }

    public string getCameraSize()
    {
        return cameraSize;
    }

    public void setCameraSize(string cameraSize)
    {
        this.cameraSize = cameraSize;
    }

    public string getWeather()
    {
        return weather;
    }

    public void setWeather(string weather)
    {
        this.weather = weather;
    }
}
