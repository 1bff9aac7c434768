/*
 * Animates one floating tip. Init sets the text, sizes the background from the label's measured
 * text and sets depth from the layer index. Update then moves the tip toward a point 100 above the
 * manager's show position and, once it arrives and the manager's wait time runs out, fades the
 * label and background together.
 */
using UnityEngine;

public class Z_Tip_TipLabel : MonoBehaviour {

	public UILabel label;
	public UISprite bg_sp;

	public Vector3 TipLabelEndPos =new Vector3 (0,100,0);

	Z_Tip_Manager tip_manager;
	Z_Tip_MonoManager tip_monoManager;

	void Start () {

	}

	public void Init(int ceng_index , string str , Color color  , Z_Tip_Manager m_tip_manager , Z_Tip_MonoManager m_tip_monoManager) {
		
		tip_manager = m_tip_manager;
		tip_monoManager = m_tip_monoManager;
		
		// Drops one trailing newline so it adds no empty line to the measured size.
		if(str.EndsWith("\n")){
			str = str.Substring(0 , str.Length - 1);
		}

		label.text = str;
		
		int str_length = str.Length;
		
		int text_length = Z_Tools.GetLabelTextLength(label);
		int text_kuan = Z_Tools.GetLabelTextKuan(label);

		// Pads the measured text by 25 and 20, so a text 200 by 30 gives a background of 225 by
		// 50.
		int bg_sp_length = text_length + 25;
		int bg_sp_kuan = text_kuan + 20;
		
		bg_sp.transform.localScale = new Vector3(bg_sp_length , bg_sp_kuan , bg_sp.transform.localScale.z);

		label.color = color;

		bg_sp.color = Color.white;

		TipLabelEndPos = new Vector3(tip_manager.showposition.x , tip_manager.showposition.y + 100f , -2000 - ceng_index);

		this.transform.localPosition = new Vector3(this.transform.localPosition.x , this.transform.localPosition.y , -2000 - ceng_index);

		label.transform.localPosition = new Vector3(0,0 , label.transform.localPosition.z);
		
	}

	public void Update () {

		if(label.color.a > 0){
			this.transform.localPosition = Vector3.MoveTowards(this.transform.localPosition , TipLabelEndPos , tip_monoManager.TipLabelMoveSpeed * Time.deltaTime);
			
			if(this.transform.localPosition.Equals(TipLabelEndPos)){
				// waitTime belongs to the shared manager, so every tip that has arrived counts
				// down the same value.
				if(tip_manager.waitTime > 0){
					tip_manager.waitTime -= Time.deltaTime;
				}else{
					label.color = Vector4.MoveTowards(label.color , new Vector4(label.color.r , label.color.g , label.color.b , 0) , 0.6f * Time.deltaTime);
					bg_sp.color = new Color(1, 1 , 1 , label.color.a);
				}
			}
		}
	}
}
