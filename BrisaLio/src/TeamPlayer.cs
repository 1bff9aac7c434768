/*
 * Holds one team member's room, user, team, leader flag and network transform as read from a
 * server array, plus links to its manager and scene object. The collider manager is looked up
 * lazily from the scene object and then cached.
 */
using UnityEngine;

public class TeamPlayer  {

	private int roomID;
	private int userID;
	private NetworkTransform transform;
	public int teamid;
	public Z_Player_Manager playerManager;
	public GameObject playerobject;
	public bool  isleader;
	public bool isSelf;
	public bool isLeave;
	public  bool isApc;
	private Z_Collider_Manager colliderManager;
	public Z_Collider_Manager getColliderManager(){
		// The lookup happens only once an object exists; a null result is retried on the next
		// call.
		if (colliderManager==null&&playerobject!=null) {
			colliderManager = playerobject.GetComponent<Z_Collider_Manager>();
		}
		return colliderManager;
	}
	public Z_Player_Manager getPlayerManager ()
	{
		return playerManager;
	}

	public void setPlayerManager (Z_Player_Manager player)
	{
		this.playerManager = player;
	}

	public int getRoomID ()
	{
		return roomID;
	}

	public int getUserID ()
	{
		return userID;
	}

	public NetworkTransform getNetworkTransform ()
	{
		return transform;
	}

	public void saveData (Sfs2X.Entities.Data.SFSArray sfa){

	}
	/// <summary>
	/// Reads userID, roomID, teamid and isleader in that order, then the transform, and returns the
	/// next index so TeamManager.getData can continue from it.
	/// </summary>
	public int getData (Sfs2X.Entities.Data.ISFSArray sfa, int index)
	{
		userID = sfa.GetInt (index++);
		roomID = sfa.GetInt (index++);
		teamid = sfa.GetInt (index++);
		isleader = sfa.GetBool (index++);
		transform = new NetworkTransform ();
		index = transform.formSFSArray (sfa, index);
		return index;
	}
}
