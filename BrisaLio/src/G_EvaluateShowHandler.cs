/*
 * Static helpers turn an evaluation score of 1 to 8 into one of four sprite names or one of four
 * text keys, pairing scores 7–8, 5–6, 3–4 and 1–2. The sprite path shows the evaluate sprite and
 * hides shang. showAdjust only converts float positions into vectors before delegating to
 * showAdjustForVector.
 */
using UnityEngine;

/// <summary>
/// 评价显示
/// </summary>
public class G_EvaluateShowHandler {
	public G_EvaluateShowHandler() {
	}
	
	public static void showAdjustForVector(int evaluateNum,UISprite shang,UISprite evaluate,UISprite evaluateBg,Vector3 evaluateCenter,Vector3 evaluateMinX,
	                          string evaluateJia,string evaluateYi,string evaluateBing,string evaluateDing){
		evaluate.gameObject.SetActive (true);
		shang.gameObject.SetActive (false);
		switch (evaluateNum) {
		case 7:
		case 8:
			evaluate.spriteName = evaluateJia ;
			break ;
		case 5:
		case 6:
			evaluate.spriteName = evaluateYi ;
			break ;
		case 3:
		case 4:
			evaluate.spriteName = evaluateBing ;
			break ;
		case 1:
		case 2:
			evaluate.spriteName = evaluateDing ;
			break ;
		// Scores outside 1–8, such as 0 or 9, also hide evaluate, and hide the background when one
		// is given.
		default:
			evaluate.gameObject.SetActive(false);
			shang.gameObject.SetActive(false);
			if(null != evaluateBg){
				evaluateBg.gameObject.SetActive(false);
			}
			break ;
			
		}
		
	}
	
	public static void showAdjust(int evaluateNum,UISprite shang,UISprite evaluate,UISprite evaluateBg
	                                ,float evaluateCenter,float evaluateMinX,
	                                string evaluateJia,string evaluateYi,string evaluateBing,string evaluateDing){

		// Both vectors keep evaluate's current local y and z and replace only x.
		Vector3 _localPosition = evaluate.transform.localPosition;
		showAdjustForVector (evaluateNum, shang, evaluate, evaluateBg, new Vector3 (evaluateCenter, _localPosition.y, _localPosition.z), new Vector3 (evaluateMinX, _localPosition.y, _localPosition.z), evaluateJia, evaluateYi, evaluateBing, evaluateDing);
		
	}
	
	/// <summary>
	/// Each key is resolved to text through Z_Tools.ui_chars_get.
	/// </summary>
	public static string getTextByEvaluate (int evaluate){
		string ret = string.Empty ;
		switch (evaluate) {
		case 8:
			ret = Z_Tools.ui_chars_get("jia");
			break ;
		case 7:
			ret = Z_Tools.ui_chars_get("jia");
			break ;
		case 6:
			ret = Z_Tools.ui_chars_get("yi") ;
			break ;
		case 5:
			ret = Z_Tools.ui_chars_get("yi") ;
			break ;
		case 4:
			ret = Z_Tools.ui_chars_get("bing");
			break ;
		case 3:
			ret = Z_Tools.ui_chars_get("bing") ;
			break ;
		case 2:
			ret = Z_Tools.ui_chars_get("ding") ;
			break ;
		case 1:
			ret = Z_Tools.ui_chars_get("ding") ;
			break ;
		// Unlike the sprite path, an out-of-range score falls back to the "jia" key instead of
		// hiding anything.
		default:
			ret = Z_Tools.ui_chars_get("jia") ;
			break ;
			
		}
		
		return ret ;
	}
}
