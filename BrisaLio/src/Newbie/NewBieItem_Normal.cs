/*
 * Adds begin conditions. No tutorial trailer may be playing or controlled, and every name in
 * trailerName must already be in GalvaTraManager.finishedTrailerName; then the base check applies.
 * On begin it disables up/down on the touch pad.
 */
namespace Newbie
{
  using UnityEngine;

  public class NewBieItem_Normal : NewBieItem_Base
  {
    public string[] trailerName;

    public override bool CanBegin()
    {
      if (isFinish)
        return false;

      // 如果正在播新手教程剧情，或者正在播放cg，则不能进入引导了
      if (G_GameDataCentre.Trailer_Data.IsPlaying || G_GameDataCentre.Trailer_Data.IsControlingTrailer)
      {
        return false;
      }

      // An empty trailerName adds no condition.
      for (int i = 0; i < trailerName.Length; i++)
      {
        if (!GalvaTraManager.finishedTrailerName.Contains(trailerName[i]))
        {
          return false;
        }     
      }
      return base.CanBegin();
    }

    public override void DoWhenBegin()
    {
      base.DoWhenBegin();
      NGUITouchPad x = GameObject.FindObjectOfType<NGUITouchPad>();
      if (x != null)
      {
        x.setUpDownOnOff(false);
      }
    }
  }
}
