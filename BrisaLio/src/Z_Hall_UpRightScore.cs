/*
 * Draws an integer score as "zhandouli_" digit sprites and widens num_bg to fit the number of
 * digits. The first change after creation draws the value at once and sets isAni. Every later
 * change instead animates score_num toward the new value in Update, one step every 0.1 seconds.
 */
using UnityEngine;

public class Z_Hall_UpRightScore : MonoBehaviour {

	public UISprite[] nums;
	public UISprite[] up_nums;
	
	public Transform num_bg;
	
	int score_num = 0;
	int end_score_num = 0;
	bool start_ani = false;
	float update_ani_time = 0;
	bool isAni = false;
	
	int s_score_length = 0;

	int speed = 1;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	public void UpdateScore (int m_score_num)
	{
		if (isAni)
		{
			if (end_score_num != m_score_num)
			{
				start_ani = true;
				end_score_num = m_score_num;
				update_ani_time = 0;
				
				// The step is one fifteenth of the gap, using integer division, with a minimum of
				// 1. This gives about 15 steps, or roughly 1.5 seconds. For example, going from
				// 1000 to 1300 gives a speed of 20. A gap of 10 divides to 0 and is raised to 1,
				// which takes 10 steps.
				speed = Mathf.Abs((end_score_num-score_num)/15);
				
				if(speed < 1)
				{
					speed = 1;
				}
			}
		}
		else
		{
			if (score_num != m_score_num)
			{
				isAni = true;
				
				score_num = m_score_num;
				end_score_num = m_score_num;
				
				string s_score_num = score_num.ToString();
				int num_length = s_score_num.Length;
				
				// nums must hold at least as many sprites as the number has digits.
				for (int i = 0; i < nums.Length; i++)
				{
					nums[i].enabled = false;
				}

				for (int i = 0; i < num_length; i ++)
				{
					string num_name = s_score_num.Substring(i, 1);
					nums[i].spriteName = "zhandouli_" + num_name;
					nums[i].enabled = true;
				}
				
				// Width is 63 for three digits plus 15 for each extra digit. Five digits give 93,
				// and one digit gives 33.
				int end_score = 63 + 15 * (num_length-3);

				if (num_bg != null)
				{
					num_bg.localScale = new Vector3(end_score, num_bg.localScale.y, num_bg.localScale.z);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (start_ani)
		{
			update_ani_time += Time.deltaTime;
			
			if (update_ani_time >= 0.1f)
			{
				update_ani_time = 0;
				
				if (score_num > end_score_num)
				{
					score_num-=speed;
					
					if (score_num < end_score_num)
					{
						score_num = end_score_num;
					}
				}
				else if (score_num < end_score_num)
				{
					score_num+=speed;
					
					if (score_num > end_score_num)
					{
						score_num = end_score_num;
					}
				}
				
				if (score_num == end_score_num)
				{
					start_ani = false;
				}
				
				string s_score_num = score_num.ToString();
				
				
				// s_score_length starts at 0, so the first tick hides every sprite. After that,
				// sprites are hidden only when the digit count changes, which clears digits left
				// over from a longer number.
				if(s_score_length != s_score_num.Length)
				{
					s_score_length = s_score_num.Length;
					
					for(int i = 0; i < nums.Length; i++)
					{
						nums[i].enabled = false;
					}
				}
				
				for(int i = 0; i < s_score_length; i++)
				{
					string num_name = s_score_num.Substring(i, 1);
					nums[i].spriteName = "zhandouli_" + num_name;
					nums[i].enabled = true;
				}
				
				int end_score = 63 + 15 * (s_score_length-3);

				if (num_bg != null)
				{
					num_bg.localScale = new Vector3(end_score, num_bg.localScale.y, num_bg.localScale.z);
				}
			}
		}
	}
}
