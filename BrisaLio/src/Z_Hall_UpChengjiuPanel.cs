/*
 * Rotates through an achievement array, showing the next entry every 5 seconds through the shared
 * Z_Hall_UpChengJiu and wrapping back to the first entry after the last.
 */
using UnityEngine;


public class Z_Hall_UpChengjiuPanel : MonoBehaviour {

	public Z_Hall_UpChengJiu chengjiu;
	
	Z_Player_ChengJiu[] cjs = null;
	int index = 0;
	
	float count_update_time = 0;
	
	void Start () 
	{
		
	}
	
	public void UpdateChengjiu(Z_Player_ChengJiu[] m_cjs)
	{
		cjs = m_cjs;
		index = 0;
		
		// Indexes cjs[0], so the array must hold at least one entry.
		chengjiu.Show(cjs[index]);
		
		if(cjs[index].state == 1)
		{
			// When the first achievement has state 1, the timer starts at -10000. That entry then
			// stays up for about 10005 seconds before the rotation begins.
			count_update_time = -10000;
		}
		else
		{
			count_update_time = 0;
		}
	}
	
    void Update()
	{
		count_update_time += Time.deltaTime;
		
		if(count_update_time >= 5f && cjs != null)
		{
			index++;
			
			if(index >= cjs.Length)
			{
				index = 0;
			}
			
			chengjiu.Show(cjs[index]);
			
			count_update_time = 0;
		}
	}
}
