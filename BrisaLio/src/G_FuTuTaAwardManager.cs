/*
 * Shows one reward slot on the tier summary panel. refresh fills the slot from an itemObject: a
 * negative ID leaves it empty, type 3 shows an animated soul icon with its kind marker, and any
 * other type shows a plain item sprite. Every refresh then puts the slot in its locked look.
 * getHandler later switches the slot to its obtained look with a short move-and-shrink animation,
 * and OnClick opens an info tip for the stored object.
 */
using UnityEngine;

public class G_FuTuTaAwardManager : MonoBehaviour {
    public UISprite iconAward;
    public UISprite iconQuality;
    public GameObject iconGet;
    public GameObject iconLock;
    public UILabel labelNum;

    public GameObject hunPanelObj;
    public UISprite iconHun;
    public UISprite iconHunKind;
    public UISprite iconHunLv;

    /// <summary>
    /// Set by refresh and read by getRank and OnClick, so refresh must run before either of them,
    /// or they dereference null.
    /// </summary>
    itemObject iob;
    private static string stateBase = "itemstate_";
    //动画数据
    private Vector3 getFromPos = new Vector3(0,0,-30);
    private Vector3 getToPos = new Vector3(15,6,-30);
    /// <summary>
    /// The obtained mark starts at scale 180x300 and shrinks to 45x75 while it moves from
    /// getFromPos to getToPos.
    /// </summary>
    private Vector3 getFromScale = new Vector3(180,300,1);
    private Vector3 getToScale = new Vector3(45,75,1);

	/// <summary>
	/// 1金币图标 2钻石图标
	/// </summary>
    private static string goldSpriteAltas = "Atlas_items_1";
    private static string goldSpriteName = "icon_gold";
    private static string diamondSpriteName = "icon_diamond";
	
    public void refresh(itemObject iob ,int size){
		this.iob = iob;
		// A negative basicID marks an empty slot, which shows no icon and no count.
		if(0 > iob.basicID){
			labelNum.text = string.Empty;
			iconAward.gameObject.SetActive(false); 
		}else if(iob.type == 3){
			hunPanelObj.SetActive(true);
			iconAward.gameObject.SetActive(false);
            UISpriteAnimation effectSoulLvAnimation = iconHunLv.GetComponent<UISpriteAnimation>();
            UISpriteAnimation hunAnimation = iconHun.GetComponent<UISpriteAnimation>();
			// A count of one or less shows no label, so only stacks read like X3.
			if(iob.num >1){
				labelNum.text = "X"+iob.num;
			}else{
				labelNum.text = string.Empty;
			}
            hunshuxing_Data hd = (hunshuxing_Data)iob.Data;

			int quality = hd.getRank();
			UIAtlas uiat = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
			iconHun.atlas = uiat;
			
			// The kind is padded to two digits. Kind 3 gives prefix soul_kind_03 and first frame
			// soul_kind_03_000, and the same prefix drives the sprite animation.
			string atlasNewHunName = "soul_kind_" + hd.getKind().ToString("d2");
			iconHun.spriteName = atlasNewHunName + "_000";
            hunAnimation.namePrefix = atlasNewHunName;
			
			iconHunKind.atlas = uiat;
			iconHunKind.spriteName = "soul_kind1_" + hd.getKind1().ToString("d2");
			
			iconHunKind.depth = 5;
			iconHun.depth = 10;
			// Kind 3 animates at 20 frames per second and every other kind at 10.
			if(hd.getKind() == 3)
            {
                hunAnimation.framesPerSecond = 20; 
            }else
            {
                hunAnimation.framesPerSecond = 10; 
            }

            iconHun.transform.localScale = new Vector3 (50,50,1);

			iconQuality.spriteName = stateBase+quality;		
			
			iconHunKind.enabled = true;
			hunAnimation.enabled = true;
			
			iconHunLv.atlas = uiat;
			effectSoulLvAnimation.enabled = true;
		}else{
			labelNum.text = string.Empty;
			hunPanelObj.SetActive(false);
			iconAward.gameObject.SetActive(true);
			// Resource_List holds the atlas name at index 0 and the sprite name at index 1.
			iconAward.atlas = Z_Tools.GetUIAtlasByName(iob.Resource_List[0].ToString());
			iconAward.spriteName = iob.Resource_List[1].ToString();	
		}

		// This runs after every branch. Rank -1 hides the quality frame, and any other rank
		// selects itemstate_ plus the rank, for example itemstate_4, which replaces the quality
		// sprite set for souls above.
		if(getRank() == -1){
			iconQuality.gameObject.SetActive(false);
		}else{
			iconQuality.gameObject.SetActive(true);
			iconQuality.spriteName = stateBase+getRank();
		}
		// Each refresh resets the slot to locked, and only getHandler reveals the obtained mark.
		iconGet.SetActive(false);
		iconLock.SetActive(true);
	}
	
    public void getHandler(){
        iconLock.SetActive(false);
        iconGet.SetActive(true);
        Z_Tools.playPositionAnim(iconGet,0.5f,getFromPos,getToPos,0);
        Z_Tools.playScaleAnim(iconGet,0.5f,getFromScale,getToScale,3);
	}
	
	public int getRank(){
		return iob.Rank;
	}
	
	public void OnClick(){
		// Only -1 is excluded here, and types other than 1, 2 and 3 open nothing. Items open tip
		// kind 0 without the object, while souls open tip kind 5 with it.
		if(iob.basicID!=-1)
        {
            switch(iob.type)
            {
                case 1:
                case 2:
                    Z_Tip_Manager.getInstants().StartTipPopItemInfo (0,iob.basicID.ToString (),(itemObject)null, null);//显示道具
                break;
            
                case 3:
                    //显示武魂
                    Z_Tip_Manager.getInstants().StartTipPopItemInfo (5, iob.basicID.ToString (),iob, null);
                break;
            }             
        }
	}
}
