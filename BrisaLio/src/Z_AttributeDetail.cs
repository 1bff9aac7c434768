/*
 * Shows a popup of detail text for one character attribute, indexed 1 to 19, with every value
 * built from the battle-value manager passed to Init. Show fills the label through
 * GetInfoDetailStr and activates the object. hide and BackBtn deactivate it. isShow and
 * detail_index record which attribute is open, so hide closes only a matching one. Init must run
 * before Show because every text branch reads pbm. SetInfoTranPos moves info_tran to a height
 * chosen from the attribute index.
 */
using UnityEngine;

public class Z_AttributeDetail : MonoBehaviour {

	public Transform info_tran;
	public UILabel label;//属性详细显示标签

	private bool isShow;
	/// <summary>
	/// Attribute index of the detail currently on display; hide compares against it.
	/// </summary>
	private int detail_index;//详细index

	private Player_BattleValue_Manager pbm;

	private int zhu_index;
	private int ci_index;

	/// <summary>
	/// Profession text keys, looked up by getProfession() minus one, so professions 1 to 4 map to
	/// these entries in order.
	/// </summary>
	private string[] strProfessionKey = new string[]{"chikuang","xingshushi","wudao","moxia"};

	// Use this for initialization
	void Start () {
	
	}

	public void SetZhuCiType(int z,int c){
		zhu_index = z;
		ci_index = c;
	}

	//初始化
	public void Init(Player_BattleValue_Manager m_pbm){
		// Must be called before Show, since the detail text reads every value from pbm; the panel
		// starts hidden.
		pbm = m_pbm;
		gameObject.SetActive(false);
	}

	//返回按钮被单击
	public void BackBtn(){
		isShow = false;
		gameObject.SetActive(false);
	}

	//隐藏属性详细
	public void hide(int m_detail_index){
		// Closes only when the request is for the attribute on display, so a hide for another
		// index leaves the panel open.
		if(isShow && detail_index == m_detail_index){
			isShow = false;
			gameObject.SetActive(false);
		}
	}

	//显示属性详细
	public void Show(int m_detail_index){
		// While a detail is open, further Show calls are ignored until hide or BackBtn clears
		// isShow; the text is built once, at open time.
		if(!isShow){
			detail_index = m_detail_index;
			string str = GetInfoDetailStr(detail_index);
			label.text = str;
			gameObject.SetActive(true);
			isShow = true;
		}
	}

	//根据index获得信息详细
	public string GetInfoDetailStr(int index){
		// An index outside 1 to 19 matches no branch and returns this empty string. Text wrapped
		// in [00ff00]...[-] is an NGUI color tag that tints the enclosed part green.
		string str = string.Empty;
		float tempnum;
		string lastStr;

		//防御
		if(index == 1){

			// The defense bonus is xishu_a[4] times strength times defense. It is appended in
			// green after the defense rounded to nearest, and cast to int, so 7.9 shows as 7.
			tempnum = pbm.basicInfo.xishu_a[4]*pbm.getStr()*pbm.getDef();
			str += Const.equipchars_text[2]+":"+(int)(pbm.getDef()+0.5f)+"[00ff00]+"+((int)tempnum)+"[-]\n\n";

			tempnum = pbm.getDefXX()*100f;
			lastStr = tempnum.ToString();
			// Percent text is cut to four characters, truncating rather than rounding: getDefXX
			// 0.12345 gives 12.345 and shows as 12.3, while 0.5 gives 50, which is unchanged.
			if(lastStr.Length>4) lastStr = lastStr.Substring(0,4);

			str += Z_Tools.ui_chars_get("jianshaoshoudaodesuoyoushanghai")+":[00ff00]"+lastStr+"%[-]";

		}
		//魔防
		else if(index == 2){

			// Same layout as the defense branch, using xishu_a[5] with intelligence and magic
			// defense.
			tempnum = pbm.basicInfo.xishu_a[5]*pbm.getIntt()*pbm.getMdef();
			str += Const.equipchars_text[11]+":"+(int)(pbm.getMdef()+0.5f)+"[00ff00]+"+((int)tempnum)+"[-]\n\n";

			tempnum = pbm.getMdefXX()*100f;
			lastStr = tempnum.ToString();
			if(lastStr.Length>4) lastStr = lastStr.Substring(0,4);

			str += Z_Tools.ui_chars_get("jianshaoshoudaodejinengshanghai")+":[00ff00]"+lastStr+"%[-]";

		}
		//力量
		else if(index == 3){

			str += Const.equipchars_text[7]+":"+(int)(pbm.getStr()+0.5f)+"\n\n";

			tempnum = 0f;
			// The stat is rounded to nearest by adding 0.5 and then casting, so 12.6 becomes 13.
			// The weapon-damage line appears only when this product is nonzero.
			tempnum = pbm.basicInfo.xishu_a[0]*(int)(pbm.getStr()+0.5f)*100f;
			if(tempnum!=0f){
				// The profession name replaces XX in the template text fetched next.
				lastStr = Z_Tools.ui_chars_get(strProfessionKey[pbm.basicInfo.getProfession()-1]);
				lastStr = Z_Tools.ui_chars_get("tishengplayerwuqishanghai").Replace("XX",lastStr);
				str += lastStr+":[00ff00]"+tempnum+"%[-]\n\n";
			}

			tempnum = pbm.getStrXX()*100f;
			lastStr = tempnum.ToString();
			if(lastStr.Length>4) lastStr = lastStr.Substring(0,4);

			str += Z_Tools.ui_chars_get("zengjiahujia")+":[00ff00]"+lastStr+"%[-]";
		}
		//敏捷
		else if(index == 4){

			str += Const.equipchars_text[9]+":"+(int)(pbm.getMin()+0.5f)+"\n\n";

			tempnum = 0f;
			tempnum = pbm.basicInfo.xishu_a[2]*(int)(pbm.getMin()+0.5f)*100f;
			if(tempnum!=0f){
				lastStr = Z_Tools.ui_chars_get(strProfessionKey[pbm.basicInfo.getProfession()-1]);
				lastStr = Z_Tools.ui_chars_get("tishengplayerwuqishanghai").Replace("XX",lastStr);
				str += lastStr+":[00ff00]"+tempnum+"%[-]\n\n";
			}

			// Unlike the other percentages, getMinXX is shown without the times-100 scale and
			// without a percent sign.
			tempnum = pbm.getMinXX();
			lastStr = tempnum.ToString();
			if(lastStr.Length>4) lastStr = lastStr.Substring(0,4);

			str += Z_Tools.ui_chars_get("zengjiabaojizhi")+":[00ff00]"+lastStr+"[-]";
		}
		//智力
		else if(index == 5){

			str += Const.equipchars_text[8]+":"+(int)(pbm.getIntt()+0.5f)+"\n\n";

			tempnum = 0f;
			tempnum = pbm.basicInfo.xishu_a[1]*(int)(pbm.getIntt()+0.5f)*100f;
			if(tempnum!=0f){
				lastStr = Z_Tools.ui_chars_get(strProfessionKey[pbm.basicInfo.getProfession()-1]);
				lastStr = Z_Tools.ui_chars_get("tishengplayerwuqishanghai").Replace("XX",lastStr);
				str += lastStr+":[00ff00]"+tempnum+"%[-]\n\n";
			}

			tempnum = pbm.getInttXX()*100f;
			lastStr = tempnum.ToString();
			if(lastStr.Length>4) lastStr = lastStr.Substring(0,4);

			str += Z_Tools.ui_chars_get("zengjiajinengkangxing")+":[00ff00]"+lastStr+"%[-]";
		}
		//耐力
		else if(index == 6){

			str += Const.equipchars_text[10]+":"+(int)(pbm.getVit()+0.5f)+"\n\n";

			tempnum = 0f;
			tempnum = pbm.basicInfo.xishu_a[3]*(int)(pbm.getVit()+0.5f)*100f;
			if(tempnum!=0f){
				lastStr = Z_Tools.ui_chars_get(strProfessionKey[pbm.basicInfo.getProfession()-1]);
				lastStr = Z_Tools.ui_chars_get("tishengplayerwuqishanghai").Replace("XX",lastStr);
				str += lastStr+":[00ff00]"+tempnum+"%[-]\n\n";
			}

			tempnum = pbm.getVitXX()*100f;
			lastStr = tempnum.ToString();
			if(lastStr.Length>4) lastStr = lastStr.Substring(0,4);
			
			str += Z_Tools.ui_chars_get("zengjiaxueliangshangxian")+":[00ff00]"+lastStr+"%[-]";
		}
		//命中
		else if(index == 7){

			str += Const.equipchars_text[23]+":"+(int)(pbm.getHit()+0.5f)+"\n\n";

			tempnum = pbm.getHitXX()*100f;
			lastStr = tempnum.ToString();
			if(lastStr.Length>4) lastStr = lastStr.Substring(0,4);

			str += Z_Tools.ui_chars_get("zengjiagongjimingzhonglv")+":[00ff00]"+lastStr+"%[-]";
		}
		//闪避
		else if(index == 8){

			str += Const.equipchars_text[24]+":"+(int)(pbm.getFlee()+0.5f)+"\n\n";

			tempnum = pbm.getFleeXX()*100f;
			lastStr = tempnum.ToString();
			if(lastStr.Length>4) lastStr = lastStr.Substring(0,4);

			str += Z_Tools.ui_chars_get("zengjiaduoshangongjijilv")+":[00ff00]"+lastStr+"%[-]";
		}
		//物理抗性
		else if(index == 9){

			str += Const.equipchars_text[18]+":"+(int)(pbm.getWsdef()+0.5f)+"\n\n";

			// The second line repeats the rounded value itself rather than a scaled percentage;
			// the true damage, true defense, hp and sp branches below do the same.
			tempnum = (int)(pbm.getWsdef()+0.5f);

			str += Z_Tools.ui_chars_get("huluehujiazhi")+":[00ff00]"+tempnum+"[-]";

		}
		//额外伤害
		else if(index == 10){

			str += Const.equipchars_text[17]+":"+(int)(pbm.getDefdamage()+0.5f)+"\n\n";

			tempnum = pbm.getDefdamageXX()*100f;
			lastStr = tempnum.ToString();
			if(lastStr.Length>4) lastStr = lastStr.Substring(0,4);

			// A second text key is placed before the number to frame the extra-damage percentage.
			str += Z_Tools.ui_chars_get("duidirenzaochengewaishanghai")+":[00ff00]"+Z_Tools.ui_chars_get("duifanghujiazhide")+lastStr+"%[-]";
		}
		//真实伤害
		else if(index == 11){

			str += Const.equipchars_text[16]+":"+(int)(pbm.getTuredamage()+0.5f)+"\n\n";

			tempnum = (int)(pbm.getTuredamage()+0.5f);
			
			str += Z_Tools.ui_chars_get("bushouhujiayingxiangdeshanghai")+":[00ff00]"+tempnum+"[-]";
		}
		//真实防御
		else if(index == 12){

			str += Const.equipchars_text[15]+":"+(int)(pbm.getTuredef()+0.5f)+"\n\n";

			tempnum = (int)(pbm.getTuredef()+0.5f);
			
			str += Z_Tools.ui_chars_get("yongyuanjianmiandiaodeshanghai")+":[00ff00]"+tempnum+"[-]";
		}
		//生命力
		else if(index == 13){

			str += Const.equipchars_text[12]+":"+(int)(pbm.getAddhp()+0.5f)+"\n\n";

			tempnum = (int)(pbm.getAddhp()+0.5f);

			str += Z_Tools.ui_chars_get("addhpstr")+"[00ff00]"+tempnum+"[-]";
		}
		//精力
		else if(index == 14){

			str += Const.equipchars_text[13]+":"+(int)(pbm.getAddSp()+0.5f)+"\n\n";

			tempnum = (int)(pbm.getAddSp()+0.5f);
			
			str += Z_Tools.ui_chars_get("addspstr")+"[00ff00]"+tempnum+"[-]";
		}
		//普通攻击速度
		else if(index == 15){

			// The raw speed goes on the first line. The second line shows the part above 1.0 as a
			// whole percent: 1.25 gives 125 minus 100, so 25%.
			str += Const.equipchars_text[5]+":"+pbm.getSpeed2()+"\n\n";

			tempnum = pbm.getSpeed2()*100f;
			tempnum = (int)(tempnum - 100);
			lastStr = tempnum.ToString();
			if(lastStr.Length>4) lastStr = lastStr.Substring(0,4);

			str += Z_Tools.ui_chars_get("zengjiaputonggongjisudu")+":[00ff00]"+lastStr+"%[-]";
		}
		//移动速度
		else if(index == 16){

			str += Const.equipchars_text[6]+":"+pbm.getSpeed1()+"\n\n";

			tempnum = pbm.getSpeed1()*100f;
			tempnum = (int)(tempnum - 100);
			lastStr = tempnum.ToString();
			if(lastStr.Length>4) lastStr = lastStr.Substring(0,4);

			str += Z_Tools.ui_chars_get("zengjiayidongsudu")+":[00ff00]"+lastStr+"%[-]";
		}
		//暴击伤害
		else if(index == 17){

			str += Const.equipchars_text[1]+":"+(int)(pbm.getCrt1()+0.5f)+"\n\n";

			tempnum = pbm.getCrt1XX()*100f;
			lastStr = tempnum.ToString();
			if(lastStr.Length>4) lastStr = lastStr.Substring(0,4);

			str += Z_Tools.ui_chars_get("zengjiabaojishanghai")+":[00ff00]"+lastStr+"%[-]";
		}
		//暴击几率
		else if(index == 18){

			str += Const.equipchars_text[22]+":"+(int)(pbm.getCrt()+0.5f)+"\n\n";

			tempnum = pbm.getCrtXX()*100f;
			lastStr = tempnum.ToString();
			if(lastStr.Length>4) lastStr = lastStr.Substring(0,4);

			str += Z_Tools.ui_chars_get("zengjiabaojijilv")+":[00ff00]"+lastStr+"%[-]";
		}
		//怒气
		else if(index == 19){
			
			str += Const.equipchars_text[14]+":"+(int)(pbm.getNu()+0.5f)+"\n\n";

			tempnum = pbm.getNuXX()*100f;
			lastStr = tempnum.ToString();
			if(lastStr.Length>4) lastStr = lastStr.Substring(0,4);

			str += Z_Tools.ui_chars_get("tishengsuoyoushanghaileixingdeshanghai")+":[00ff00]"+lastStr+"%[-]";
		}

		return str;
	}

	//设置属性详细位置
	public void SetInfoTranPos(int index){
		int posx = 0;
		int posy = 0;

		if(index % 2 == 0){
			posx = -222;
		}else{
			posx = -222;
		}

		// The y height is chosen by pairs of indices, so 7 or 8 gives 20; an index above 18 falls
		// through every check and leaves y at 0.
		if(index <= 2){
			posy = 150;
		}else if(index <= 4){
			posy = 100;
		}else if(index <= 6){
			posy = 70;
		}else if(index <= 8){
			posy = 20;
		}else if(index <= 10){
			posy = -10;
		}else if(index <= 12){
			posy = -40;
		}else if(index <= 14){
			posy = -70;
		}else if(index <= 16){
			posy = -100;
		}else if(index <= 18){
			posy = -130;
		}

		// z is kept from the current position, so only x and y move.
		info_tran.localPosition = new Vector3(posx,posy,info_tran.localPosition.z);
	}
}
