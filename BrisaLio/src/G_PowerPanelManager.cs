/*
 * Shows the player's power as current/max and, when a gold label is assigned, the gold amount. The
 * power text is rebuilt only when the value changes and is drawn red below the activity's minimum
 * spend. buyPower opens the power purchase dialog.
 */
using UnityEngine;

public class G_PowerPanelManager : MonoBehaviour
{
	public UILabel powerNume;

	public UILabel gold_label;

	private int currentPower;

	private void Awake()
	{
		currentPower = (int)Z_Player_Manager.getInstants().getPlayeInfo().getPower();
		string text = string.Empty;
		// For example, with a minimum of 6, power 5 shows "5" in red.
		if (currentPower < ClientConst.getInstants().getActivityMinSpendValue())
		{
			text = "[ff0000]" + currentPower + "[-]/" + Const.getPowerMax();
		}
		else
		{
			text = currentPower + "/" + Const.getPowerMax();
		}
		powerNume.text = text;
	}

	private void Update()
	{
		int num = (int)Z_Player_Manager.getInstants().getPlayeInfo().getPower();
		if (currentPower != num)
		{
			currentPower = num;
			string text = string.Empty;
			if (currentPower < ClientConst.getInstants().getActivityMinSpendValue())
			{
				text = "[ff0000]" + currentPower + "[-]/" + Const.getPowerMax();
			}
			else
			{
				text = currentPower + "/" + Const.getPowerMax();
			}
			powerNume.text = text;
		}
		if (gold_label != null)
		{
			gold_label.text = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() + string.Empty;
		}
	}

	public void buyPower()
	{
		G_BuyActivityHandler.getInstance().show(true);
	}
}
