/*
 * A menu button that swaps its background sprite between two variants and, when clicked, plays a
 * UI sound and sends itself to a named method on a target object.
 */
using UnityEngine;

public class G_RankMenuBtnManager : MonoBehaviour
{
  public GameObject target;
  public string functionName;

  public UISprite bg;


  public void changeState(bool isSelect)
  {
    if (isSelect)
    {
      // Replace changes every occurrence, so a name like "tab_2" becomes "tab_1"; a name without
      // the digit stays as it is.
      bg.spriteName = bg.spriteName.Replace("2", "1");
    }
    else
    {
      bg.spriteName = bg.spriteName.Replace("1", "2");
    }
  }
  
  void OnClick()
  {
    if (string.IsNullOrEmpty(functionName))
      return;
    
    // Without a target the message goes to this button's own object.
    if (target == null)
      target = this.gameObject;

    G_MusicManager.playEffectMusic(UIEffectMusicManager.s_musicType.UI01.ToString());
    target.SendMessage(functionName, this.gameObject, SendMessageOptions.DontRequireReceiver);
  }
}
