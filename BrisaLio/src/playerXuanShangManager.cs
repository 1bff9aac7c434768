/*
 * Lazily created singleton with no members beyond the getInstants accessor, which builds the
 * instance on first call.
 */
using UnityEngine;

public class playerXuanShangManager
{
	public playerXuanShangManager ()
	{
	}
	private static playerXuanShangManager Instants = null;
	public static playerXuanShangManager getInstants(){
		if (Instants == null) {
			Instants = new playerXuanShangManager();
		}
		return Instants;
	}
}
