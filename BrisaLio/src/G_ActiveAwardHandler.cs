/*
 * Forwards NGUI clicks on this object to the panel manager's onActiveBtnClick and drops the
 * reference on destroy.
 */
using UnityEngine;

public class G_ActiveAwardHandler : MonoBehaviour
{
	public G_ActivePanelManager activePanelManager;
	private void OnClick() 
	{
		activePanelManager.onActiveBtnClick();
	}
	private void OnDestroy() 
	{
		activePanelManager = null;
	}
}
