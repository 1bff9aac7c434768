/*
 * Applies the layer chosen by layerName to this object through NGUITools.SetLayer, which also sets
 * its children. Start schedules the same call four times, at 0.2, 1.2, 3.2 and 5.2 seconds, and
 * the context menu entry runs it on demand.
 */
using UnityEngine;

public class Tools_SetLayer :MonoBehaviourBase
{
	/// <summary>
	/// 要设置的LAYER
	/// </summary>
	public Enem_LayerName layerName;
	
	public enum Enem_LayerName
	{
		Floor,
		Monster,
		Player,
	}
	
	void Start ()
	{//这里统一都调一遍，这样可以保证无论是否开遮挡，角色的LAYER都对，物体的can be amobscured始终需要调整
		Invoke(SetLayer,0.2f);
		Invoke(SetLayer,1.2f);
		Invoke(SetLayer,3.2f);
		Invoke(SetLayer,5.2f);
	}
	
	/// <summary>
	/// 设置LAYER，根枚举LEYER来设置，但是不管是否开启玩家透明化设置，都调一遍，为了保证使用系统编辑器时也能通过运行游戏来自动生成
	/// 玩家的layer名为Player
	/// 怪和NPC的layer名为Monster
	/// 地面的layer名为Floor
	/// </summary>
	[ContextMenu("set it")]
	void SetLayer(){
		string layer=string.Empty;
		switch(layerName)
		{
			case Enem_LayerName.Floor:
				layer=Const.layerName_floor;
				break;
			case Enem_LayerName.Monster:
				layer=Const.layerName_monster;
				break;
			case Enem_LayerName.Player:
				layer=Const.layerName_player;
				break;
			default:
				break;
		}
		// LayerMask.NameToLayer turns the constant's name into a layer index; a name that matches
		// no layer gives -1.
		NGUITools.SetLayer(gameObject,LayerMask.NameToLayer(layer));
		}
}
