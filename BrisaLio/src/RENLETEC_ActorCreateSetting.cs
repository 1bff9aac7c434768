/*
 * Declares private actor creation fields; the empty constructor leaves them at their defaults.
 */
using UnityEngine;

public class RENLETEC_ActorCreateSetting {
	
	private int type;
	private string name;
	private string FBXName;
	private string animControllerName;
	private Transform trans;
	private string startAnim;
	
	public RENLETEC_ActorCreateSetting(){
	}	
	
}
