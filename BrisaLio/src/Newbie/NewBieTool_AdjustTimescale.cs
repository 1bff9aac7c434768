/*
 * Slows game time almost to a stop while this object is enabled, and restores it when disabled,
 * using the two values below.
 */
namespace Newbie
{
  using UnityEngine;

  /// <summary>
  /// 旨在保证每次弹板的时候都停止游戏
  /// </summary>
  public class NewBieTool_AdjustTimescale : MonoBehaviour
  {
    public float enableTime = 0.001f;

    public float disableTIme = 1f;
    private void OnEnable()
    {
      Time.timeScale = this.enableTime;
    }

    private void OnDisable()
    {
      Time.timeScale = this.disableTIme;
    }
  }
}
