/*
 * Registers a placeholder player by uid and profession in a shared list and schedules loadEntity
 * after two seconds per registered entry.
 */
using UnityEngine;

public class Z_TempPlayer : MonoBehaviour
{
	public int profession = 0;
	public string  player_uid = string.Empty;

	// Use this for initialization
	void Start ()
	{
	}

	public void Init (string uid, int profession)
	{
		player_uid = uid;
		this.profession = profession;
		G_GameDataCentre.tempPlayerList.Add (this);
		Invoke ("loadEntity", G_GameDataCentre.tempPlayerList.Count * 2f);
	}
	
	void loadEntity ()
	{
	}

	public void hide ()
	{
		Destroy (this.gameObject);
	}
}
