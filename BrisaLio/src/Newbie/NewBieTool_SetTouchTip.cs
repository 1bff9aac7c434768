/*
 * Shows a touch hint at a given spot. The first Set creates the hint from prefab under the parent
 * of the fight UI manager. Later calls move it and show it again, and Hide deactivates it.
 */
namespace Newbie {
  using UnityEngine;

  /// <summary>
  /// 设置触摸提示
  /// </summary>
  public class NewBieTool_SetTouchTip : MonoBehaviour {
    public GameObject prefab;

    private GameObject tip;

    /// <summary>
    /// 设置提示
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="isLocalPos"></param>
    public void Set(Vector3 pos, bool isLocalPos = true) {
      // 使用自动初始化的方法
      if (tip == null) {
        tip = GameObject.Instantiate(prefab) as GameObject;
        // Requires Z_FightUI_Manager.instance to exist on the first call.
        tip.transform.parent = Z_FightUI_Manager.instance.gameObject.transform.parent;
        tip.transform.localScale = Vector3.one;
      }

      if (tip) {
        // pos is local to the hint's parent when isLocalPos is true, otherwise world space.
        if (isLocalPos) {
          tip.transform.localPosition = pos;
        }
        else {
          tip.transform.position = pos;
        }

        if (!tip.activeSelf)
          tip.SetActive(true);
      }
    }

    /// <summary>
    /// 隐藏提示
    /// </summary>
    public void Hide() {
      if (tip && tip.activeSelf) {
        tip.SetActive(false);
      }
    }
  }
}
