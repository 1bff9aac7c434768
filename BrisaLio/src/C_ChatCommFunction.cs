/*
 * Measures and splits chat text for layout, using fixed widths per character class: non-ASCII,
 * uppercase, digit and other. Six-hex-digit color tags such as "[fcff02]", and the "[-]" that
 * closes an open one, count as zero width. GetSize sums a message's width and its collider
 * extents. Chaifen applies the same widths to break a message where it would overflow a line, and
 * carries an open color across the break. GetColor and GetPicture supply color tags and icon
 * layout values.
 */
using UnityEngine;
using System.Text.RegularExpressions;
public class C_ChatCommFunction  {

	/// <summary>
	/// Widths that both GetSize and Chaifen add per character class, so changing one moves both the
	/// measured size and the point where lines break.
	/// </summary>
	public static float m_chinesesize = 14f;
	public static float m_englishsize = 7f;
	public static float m_englishupersize = 8f;
	public static float m_digitsize = 7.5f;

	/// <summary>
	/// Sums the widths of visible characters into messsize, skipping tags. collidersizex adds 0.8,
	/// 0.5 or 0.4 per character, and collidercenterx is always half of it. Example
	/// "[fcff02]第[d3a4ff]1[-][fcff02]等奖[-]": three wide characters at 14 plus one digit at 7.5 give
	/// 49.5, collider size 2.8 and center 1.4. An empty message leaves every output at 0.
	/// </summary>
	public static void GetSize( string message,out float positionx ,out float collidercenterx, out float collidersizex,out float messsize)
	{
		//[fcff02]第[d3a4ff]1[-][fcff02]等奖[-]
		int lower=0; //小写字母个数

		positionx = 0f;
		collidercenterx = 0f;
		collidersizex = 0f;
		messsize = 0f;
		if(string.Empty != message)
		{

			int  fgg= 0 ;
			// positionx depends only on the first character: 14 if it falls in the range
			// IsChineseLetter checks, otherwise 7. That holds even when the first character is a
			// tag's '['.
			if(IsChineseLetter(message,0))
			{
				positionx = m_chinesesize;
			}
			else
			{
				positionx = m_englishsize;
			}
			
			for (int i =0; i < message.Length; i++)
			{
				
				// The non-ASCII test runs first, so accented letters and full-width punctuation
				// are measured at the wide width too.
				bool isChinese = ISChinese(message[i]);
				if(isChinese)
				{
					
					messsize = messsize + m_chinesesize;	
					collidercenterx = collidercenterx + 0.4f;
					collidersizex = collidersizex + 0.8f;
					
				}
				else if(System.Char.IsUpper(message[i]))
				{
					// Uppercase 'W' costs 3 more than other capitals; lowercase 'w' gets the same
					// extra below.
					if(message[i].Equals('W'))
					{
						messsize = messsize + 3;	
					}

					messsize = messsize + m_englishupersize;	
					collidercenterx = collidercenterx + 0.25f;
					collidersizex = collidersizex + 0.5f;
				}
				else if(System.Char.IsDigit(message[i]))
				{
					messsize = messsize + m_digitsize;	
					collidercenterx = collidercenterx + 0.2f;
					collidersizex = collidersizex + 0.4f;
				}
				else
				{
					// "[-]" is skipped only while a color tag is open (lower > 0). An unmatched
					// "[-]" is measured as three ordinary characters.
					if (message[i].Equals('[') && (i + 2) < message.Length){   //兼容[-]
						if (message[i + 1].Equals('-')){
							if (message[i + 2].Equals(']') && (lower > 0)) { //如果[-]中间没有字符，并且紧接着有类似[00FF23]的代码
								i += 2;//跳过"[-]"
								lower--;
								continue;
							}
						}
					}
					
					// A tag needs at least one character after it, because of (i + 8) < Length, so
					// a tag that ends the string is measured as ordinary characters. i += 7 plus
					// the loop's i++ moves past the closing ']'.
					if (message[i].Equals('[') && (i + 8) < message.Length &&  Regex.IsMatch(message.Substring(i, 8),@"\[[0-9a-fA-F]{6}\]"))
					{						
						i += 7;
						lower ++;
						continue;
					}
					messsize = messsize + m_englishsize;	
					if(message[i].Equals('w'))
					{
						messsize = messsize + 3;	
					}
					
					collidercenterx = collidercenterx + 0.2f;
					collidersizex = collidersizex + 0.4f;
					fgg++;
				}
				
			}
		}
		else
		{
			
		}
	}

	/// <summary>
	/// Finds where a message must break when currentsize already holds earlier text on the line. A
	/// character moves to twovalue only if adding it would exceed maxsize, so an exact fit stays.
	/// Returns the break index in the original message, message.Length when everything fits, or 0
	/// for an empty message. Example "[ff0000]abcd", maxsize 15: a reaches 7, b reaches 14, c would
	/// reach 21, so it returns 10 with "[ff0000]ab[-]" and "[ff0000]cd".
	/// </summary>
	public static int Chaifen(string message,float maxsize,float currentsize,out string onevalue,out string twovalue)
	{

		onevalue = string.Empty;
		twovalue = string.Empty;		
		if(string.Empty != message)
		{
			int lower=0;
			string currentcolor = string.Empty;
			for (int i =0; i < message.Length; i++)
			{
				bool isChinese = ISChinese(message[i]);
				if(isChinese)
				{
					if(maxsize < currentsize + m_chinesesize)
					{
						// The split is at the overflowing character, so the second part starts
						// with it.
						onevalue = message.Substring(0,i);
						
						twovalue =  message.Substring(i,message.Length-i);

						
						// With a color open, the first part gets a closing "[-]" and the second is
						// reopened with the last tag seen, so both lines keep the color. Only that
						// most recent tag is carried.
						if(lower>0)
						{
							onevalue = onevalue + "[-]";
							twovalue = currentcolor + twovalue;
						}
						lower = 0;
						currentcolor = string.Empty;

						return i;
					}
					currentsize = currentsize + m_chinesesize;
				}
				else if(System.Char.IsUpper(message[i]))
				{
					float size = m_englishupersize;
					if(message[i].Equals('W'))
					{
						size = size + 3;	
					}					
					if(maxsize < currentsize + size)
					{
						onevalue = message.Substring(0,i);
						twovalue =  message.Substring(i,message.Length-i);
						if(lower>0)
						{
							onevalue = onevalue + "[-]";
							twovalue = currentcolor + twovalue;
						}
						lower = 0;
						currentcolor = string.Empty;
						return i;
					}
					currentsize = currentsize + size;
				}
				else if(System.Char.IsDigit(message[i]))
				{
					if(maxsize < currentsize + m_digitsize)
					{
						onevalue = message.Substring(0,i);
						twovalue =  message.Substring(i,message.Length-i);
						if(lower>0)
						{
							onevalue = onevalue + "[-]";
							twovalue = currentcolor + twovalue;
						}
						lower = 0;
						currentcolor = string.Empty;
						return i;
					}
					currentsize = currentsize + m_digitsize;
				}
				else
				{
					if (message[i].Equals('[') && (i + 2) < message.Length){   //兼容[-]
						if (message[i + 1].Equals('-')){
							if (message[i + 2].Equals(']') && (lower > 0)) { //如果[-]中间没有字符，并且紧接着有类似[00FF23]的代码
								i += 2;//跳过"[-]"
								lower--;
								continue;
							}
						}
					}
					
					if (message[i].Equals('[') && (i + 8) < message.Length &&  Regex.IsMatch(message.Substring(i, 8),@"\[[0-9a-fA-F]{6}\]"))
					{	
						// currentcolor remembers the latest tag. A "[-]" lowers lower but leaves
						// currentcolor unchanged.
						currentcolor = message.Substring(i, 8);
						i += 7;
						lower ++;
						continue;
					}	
					if(maxsize < currentsize + m_englishsize)
					{
						onevalue = message.Substring(0,i);
						twovalue =  message.Substring(i,message.Length-i);
						if(lower>0)
						{
							onevalue = onevalue + "[-]";
							twovalue = currentcolor + twovalue;
						}
						lower = 0;
						currentcolor = string.Empty;
						return i;
					}
					currentsize = currentsize + m_englishsize;
					// For 'w' the overflow test above uses the base width of 7. The extra 3 only
					// enters the running total, which affects the characters after it.
					if(message[i].Equals('w'))
					{
						currentsize = currentsize + 3;	
					}
				}

			}
			// Reached only when no character overflowed, so the whole message is the first part.
			lower = 0;
			currentcolor = string.Empty;
			onevalue =message;
			twovalue = string.Empty;
			return message.Length;
		}
		return 0;
	}

	/// <summary>
	/// An icon gets a fixed width of 28 with positionx 14, half of that width. The icon name is the
	/// message with every literal backslash-x-l sequence removed.
	/// </summary>
	public static void GetPicture(string message,out float positionx ,out string iconame,out string atlasname,out float messsize)
	{
		positionx = 14;
		messsize = 28;
		
		iconame = message.Replace(@"\xl",string.Empty);
		atlasname = "ExpressAtlas";
	}
	/// <summary>
	/// Checks the code point at index against 4E00–9FFF inclusive. An empty string returns false.
	/// </summary>
	public static bool IsChineseLetter(string input,int index)
	{

		int code = 0;
	 	int  chfrom = System.Convert.ToInt32("4e00",16);//获取yi的Unicode编码，值为19968
		int chend = System.Convert.ToInt32("9fff",16);//获取encode的Unicode编码，值为40959
		//[00FFcc]第[d3a4ff]00000000000000000000000[-][00FFcc]等奖
		if(input != string.Empty)
		{
			//当是UTF-32编码时转换为Unicode编码(engodeing:输入编码格式,这里是32位的Unicode)
			code = char.ConvertToUtf32(input,index);
			if (code >= chfrom && code <= chend)
			{
				return true;//当code在中文范围内返回真,否则返回false
			}
			else
			{
				return false;
			}		
		}
		return false;
	}
	public static bool ISChinese(char checkchar)
	{

		// Strictly greater than 128, so code 128 itself counts as narrow.
		if(System.Convert.ToInt32(checkchar) > System.Convert.ToInt32( System.Convert.ToChar(128)))
		{
			return true;
		}
		return false;
	}
	
	/* 
	 *  1 GM发送
	 * 	2 私聊信息
	 * 	3 传闻
	 * 	4 道具传闻
	 * 	5 冲榜消息
	 * 	6 系统公告
	 * 	7 正常系统广播消息
	 * 	8 系统跑马灯通知
	 * 	9 剑侠榜消息
	 *  10 pvp 消息 */
	public static string GetColor(string type)
	{

		//00ff00,e7e119,c533c1,38feff,	
		
	
		switch(type)
		{
		  // Types "1", "2", "7" and "9" share one tag, "4" and "10" share another, and "6" and "8"
		  // share a third. Any other string, including null, falls to the white default.
		  case "1":
			return "[00ff00]";//GM
		  case "2":
			return "[00ff00]";//私聊
		  case "3":
			return "[e7e119]";
		  case "4":
			return "[c533c1]";
		  case "5":
			return "[38feff]";
		  case "6":
			return "[96a4ff]";//系统公告
		  case "7":
				return  "[00ff00]";//系统广播
		  case "8":
			return  "[96a4ff]";//系统跑马灯通知
		  case "9" :
			return "[00ff00]";//剑侠榜
			case "10":
			return  "[c533c1]";//pvp
			default:
			return "[ffffff]";	
		}
	}
}
