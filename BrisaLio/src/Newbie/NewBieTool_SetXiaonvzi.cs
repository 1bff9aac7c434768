/*
 * Slides a UI figure onto the screen and off again. MoveIn tweens it into its shown position and
 * turns off actor control. A click after that tween ends calls MoveOut, which tweens it off to the
 * right, restores actor control and deactivates the object.
 */
namespace Newbie
{
  using UnityEngine;

  /// <summary>
  /// 设置小女生
  /// </summary>
  public class NewBieTool_SetXiaonvzi : MonoBehaviour {
    private BoxCollider bc;
    /// <summary>
    /// 动画
    /// </summary>
    public void MoveIn()
    {
      TweenPosition twP = TweenPosition.Begin(this.gameObject, 0.5f, new Vector3(0, -100, -50));
      // Ignoring the time scale keeps the tween moving while the game is slowed.
      twP.ignoreTimeScale = true;
      Const.GameActorControl = false;
      twP.onFinished += delegate(UITweener a) {
        startTime  = Time.time;
        isStart = true;
        canClick = true;
        };
    }

    bool canClick;
    private float startTime;
    private bool isStart = false;
    private void OnClick() {
      if (!canClick) {
        return;
      }

      isStart = false;
      MoveOut();

      if (bc) {
        bc.enabled = false;
      }
    }
    public void Update() {
      // Any playing trailer sends the figure off screen.
      if (G_GameDataCentre.Trailer_Data.IsPlaying) {
        MoveOut();
      }
    }
    /// <summary>
    /// 移出屏幕
    /// </summary>
    public void MoveOut() {
      TweenPosition twP = TweenPosition.Begin(this.gameObject, 0.5f, new Vector3(1000, -100, -50));
      twP.ignoreTimeScale = true;
      Const.GameActorControl = true;
      twP.onFinished += delegate(UITweener a) {
        // Guards against the object being destroyed before the tween ends.
        if (gameObject!=null) {
            gameObject.SetActive(false); 
        }
      };
    }
  }
}
