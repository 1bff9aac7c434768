/*
 * Lazily created singleton whose resetServer tears down networking. It clears NetworkManager's
 * stored server message, calls dectorySmart on each zone manager and the chat manager, and then
 * destroys those components at once.
 */
using UnityEngine;

public class GameServerManager {
	
		public static GameServerManager instance = null;

		public static GameServerManager getInstance(){
			if(instance == null){
				instance = new GameServerManager();
			}
			return instance;
		}
		
		public void resetServer(){
			NetworkManager.getInstants().getAServerMessage = string.Empty;
			// The dectorySmart calls come first because the same components are destroyed
			// immediately afterwards.
			SConnectionGUI.instance.dectorySmart();
			LoginZoneManager.getInstants().dectorySmart();
			BattleZoneManager.getInstants().dectorySmart();       			
			ChatManager.getInstance().dectorySmart();
			GameObject m_go = LoginZoneManager.getInstants().gameObject;
            if(null != LoginZoneManager.getInstants())
            {
    			// DestroyImmediate is given the components, so only those components are removed
    			// and their GameObjects remain.
    			GameObject.DestroyImmediate(LoginZoneManager.getInstants());
    			GameObject.DestroyImmediate(SConnectionGUI.instance);
    			GameObject.DestroyImmediate(BattleZoneManager.getInstants()); 
    			GameObject.DestroyImmediate(ChatManager.getInstance());
    			GameObject.DestroyImmediate(NetworkManager.getInstants());
            }
			
		}			
}
