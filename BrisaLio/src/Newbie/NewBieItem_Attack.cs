/*
 * A tutorial step for the attack button. It begins on "startincident" with id "930003" and waits
 * for an attack click. After the click it keeps passing 16 to recivedControlkey for 1.3 seconds,
 * and only then may it finish.
 */
namespace Newbie
{
  using UnityEngine;
  using UI;


  public class NewBieItem_Attack : NewBieItem_Normal
  {
    private bool isClickAttack;
    private float startAttackTime;
    private void OnEnable()
    {
      this.isClickAttack = false;
      // Subscribed only while enabled; OnDisable removes it, so inactive steps ignore clicks.
      Const.InputBtns.onClickAttack += this.OnClickAttack;
    }

    private void OnDisable()
    {
      this.isClickAttack = false;
      Const.InputBtns.onClickAttack -= this.OnClickAttack;
    }
    private void OnClickAttack()
    {

      // Restores normal speed if the game was slowed, e.g. by NewBieTool_AdjustTimescale.
      if (Time.timeScale < 1f)
      {
        Time.timeScale = 1;
      }
      // Only the first click sets the start time; later clicks do not extend the wait.
      if (!this.isClickAttack)
      {
        this.startAttackTime = Time.time;
      }
      this.isClickAttack = true;
    }

    public override void Update()
    {
      base.Update();

      // Re-applies the teaching UI state every fifth frame.
      if (Time.frameCount % 5 == 0)
      {
        UIFSM_TrailerLevel.SetUIState(UIFSM_TrailerLevel.Enum_State.AttackTeach);
      }

      if (Time.frameCount % 20 == 0)
      {
        if (!G_GameDataCentre.Trailer_Data.IsPlaying)
        {
          G_LevelManager.instance.SetTrailerAnimSpriteAlpha(0);
        }
      }
    }

    public override bool CanFinish()
    {
      // Runs on every check, so the AI stays paused while this step is current.
      RENLETEC_WorldManager.getInstance().setPauseAiOnOff(true);

      if (!this.isClickAttack)
      {
        return false;
      }

      // Example: after a click at 10.0 s, checks until 11.3 s return false.
      if (this.startAttackTime + 1.3f > Time.time)
      {
        RENLETEC_GameController.getInstance().recivedControlkey(16);
        return false;
      }
      return true;

    }

    public override void DoWhenFinish()
    {
      base.DoWhenFinish();
    }

    /// <param name="e"></param>
    /// <returns></returns>
    public override bool CheckIsCanBeginOnReceiveEvent(params string[] e)
    {
      if (e.Length < 2)
      {
        return false;
      }

      if (e[0].Equals("startincident") && e[1].Equals("930003"))
      {
        return true;
      }
      return false;
    }
  }
}
