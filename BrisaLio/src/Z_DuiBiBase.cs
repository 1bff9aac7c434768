/*
 * Holds one comparison row: a display name plus the player's and the other side's values.
 */
using UnityEngine;
public class Z_DuiBiBase {
	
	public string info_name;
	public int my_info;
	public int other_info;
	
	public Z_DuiBiBase(string iname,int minfo,int oinfo){
		info_name = iname;
		my_info = minfo;
		other_info = oinfo;
	}
}
