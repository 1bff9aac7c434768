/// <summary>
/// Holds one level incident record read from the server: its ID, scale, condition ID and parameter,
/// function and parameter, cycle index, completion trigger and parallel incident IDs. init takes a
/// shared ISFSArray and a start index, reads nine consecutive values in a fixed order, and returns
/// the index just past them so the next record can be read from the same array. The first, second
/// and seventh values are ints and the rest are UTF strings, kept as raw text. The order of reads
/// must match the layout the server writes, since each field is taken only by position.
/// </summary>
public class G_LevelIncident  {
	private int incidentID;
	private int incidentScale;
	private string incidentConditionID;
	private string conditionParameter;
	private string incidentFunction;
	private string funcitonParameter;
	private int cycleIndex;
	private string completeTrigger;
	private string paralleIncidentID;
	public G_LevelIncident ()
	{
	
	}
	
	public int getIncidentID()
	{
		return incidentID;
	}
	public void setIncidentID(int incidentID)
	{
		this.incidentID = incidentID;
	}
	
	public int getIncidentScale()
	{
		return incidentScale;
	}
	
	public void setIncidentScale(int incidentScale)
	{
		this.incidentScale = incidentScale;
	}
	
	public string getIncidentConditionID()
	{
		return incidentConditionID;
	}
	public void setIncidentConditionID(string incidentConditionID)
	{
		this.incidentConditionID = incidentConditionID;
	}
	
	public string getConditionParameter()
	{
		return conditionParameter;
	}
	public void setConditionParameter(string conditionParameter)
	{
		this.conditionParameter = conditionParameter;
	}

	public string getIncidentFunction()
	{
		return incidentFunction;
	}
	public void setIncidentFunction(string incidentFunction)
	{
		this.incidentFunction = incidentFunction;
	}

	public string getFuncitonParameter()
	{
		return funcitonParameter;
	}
	public void setFuncitonParameter(string funcitonParameter)
	{
		this.funcitonParameter = funcitonParameter;
	}

	public int getCycleIndex()
	{
		return cycleIndex;
	}
	public void setCycleIndex(int cycleIndex)
	{
		this.cycleIndex = cycleIndex;
	}

	public string getCompleteTrigger()
	{
		return completeTrigger;
	}
	public void setCompleteTrigger(string completeTrigger)
	{
		this.completeTrigger = completeTrigger;
	}

	public string getParalleIncidentID()
	{
		return paralleIncidentID;
	}
	public void setParalleIncidentID(string paralleIncidentID)
	{
		this.paralleIncidentID = paralleIncidentID;
	}


	public int init(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
	{
		setIncidentID (sfsa.GetInt (index++));
		setIncidentScale (sfsa.GetInt (index++));
		setIncidentConditionID (sfsa.GetUtfString (index++));
		setConditionParameter (sfsa.GetUtfString (index++));
		setIncidentFunction (sfsa.GetUtfString (index++));
		setFuncitonParameter (sfsa.GetUtfString (index++));
		setCycleIndex (sfsa.GetInt (index++));
		setCompleteTrigger (sfsa.GetUtfString (index++));
		setParalleIncidentID (sfsa.GetUtfString (index++));

		return index;
	}
}
