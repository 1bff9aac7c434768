/*
 * A tutorial step for the first skill. It begins on "startincident" with id "930004" and watches
 * for a click on the skill button that fits the player's actor kind. It finishes once that button
 * is clicked. It also ends on any event whose second value is a number above 930004.
 */
namespace Newbie
{
  using UnityEngine;
  using UI;


  /// <summary>
  /// 引导玩家攻击
  /// </summary>
  public class NewBieItem_Skill1 : NewBieItem_Normal
  {
    private bool isClickAttack;
    private void OnEnable()
    {
      this.isClickAttack = false;
      Const.InputBtns.onClickSkill += this.OnClickCheck;
    }

    private void OnDisable()
    {
      this.isClickAttack = false;
      Const.InputBtns.onClickSkill -= this.OnClickCheck;
    }

    private void OnClickCheck(string p)
    {
      // Actor kinds 4 and 2 use "skill03"; every other kind uses "skill02".
      if (RENLETEC_WorldManager.getInstance().playerSelf.ActorKind == 4 || RENLETEC_WorldManager.getInstance().playerSelf.ActorKind == 2)
      {
        if (p.Equals("skill03"))
          this.OnClickAttack();
      }
      else
          if (p.Equals("skill02"))
            this.OnClickAttack();
      return;

    }

    private void OnClickAttack()
    {
      // Restores normal speed if the game was slowed.
      if (Time.timeScale < 1f)
      {
        Time.timeScale = 1;
      }
      this.isClickAttack = true;
    }

    public override void Update()
    {
      base.Update();

      if (Time.frameCount % 5 == 0)
      {
        UIFSM_TrailerLevel.SetUIState(UIFSM_TrailerLevel.Enum_State.SkillTeach);
      }

      // Every twentieth frame it skips the trailer dialog and hides t2 when set.
      if (Time.frameCount % 20 == 0)
      {
        G_TrailerDialogManager.getInstance().trailerSkip();
        if (G_GameDataCentre.Trailer_Data.t2 != null)
        {
          G_GameDataCentre.Trailer_Data.t2.Hide();
        }
      }
    }

    public override bool CanFinish()
    {
      // Pauses the AI on each check while this step is current.
      RENLETEC_WorldManager.getInstance().setPauseAiOnOff(true);
      return this.isClickAttack;
    }

    public override void DoWhenFinish()
    {
      base.DoWhenFinish();
    }

    /// <summary>
    /// 开始播放
    /// 930004
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    public override bool CheckIsCanBeginOnReceiveEvent(params string[] e)
    {
      if (e.Length < 2)
      {
        return false;
      }

      if (e[0].Equals("startincident") && e[1].Equals("930004"))
      {
        return true;
      }
      return false;
    }

    public override bool CheckIsCanEndOnReceiveEvent(params string[] e)
    {
      if (e.Length < 2)
      {
        return false;
      }
      // The first value is not checked here. Text that cannot be parsed leaves 0, which returns
      // false. Example: "930005" returns true and "930004" returns false.
      int num = 0;
      int.TryParse(e[1], out num);
      if (num > 930004)
      {
        return true;
      }

      return false;
    }
  }
}
