/*
 * A tutorial step for the skill10 button. It begins on "startincident" with id "930015" and keeps
 * the skill10 display and the BigSkillTeach UI state applied. It finishes only once a trailer is
 * being controlled. A click on skill10 restores normal game speed.
 */
namespace Newbie
{
  using UnityEngine;
  using UI;



  public class NewBieItem_BigSkill : NewBieItem_Normal {
    private bool isClickAttack;
    private float startAttackTime;

    public override void DoWhenBegin()
    {
      base.DoWhenBegin();
      // The base begin actions do not touch isFinish, so it is cleared here along with setting the
      // fight UI flag.
      Z_FightUI_Manager.is1100005Create = true;
      isFinish = false;


    }
    private void OnEnable()
    {
      this.isClickAttack = false;
      Const.InputBtns.onClickSkill += this.OnCLickBtnCheck;
    }

    private void OnDisable()
    {
      this.isClickAttack = false;
      Const.InputBtns.onClickSkill -= this.OnCLickBtnCheck;
    }
    private void OnCLickBtnCheck(string p)
    {
      // Only the skill10 button counts.
      if (p.Equals("skill10"))
        this.OnClickAttack();
      return;

    }

    private void OnClickAttack()
    {
      if (Time.timeScale < 1f)
      {
        Time.timeScale = 1;
      }
      this.isClickAttack = true;
      this.startAttackTime = Time.time;
    }

    public override void Update()
    {
      base.Update();

      // Re-applies the UI state every fifth frame; the skill display is refreshed every frame
      // while the fight UI exists.
      if (Time.frameCount % 5 == 0)
      {
        UIFSM_TrailerLevel.SetUIState(UIFSM_TrailerLevel.Enum_State.BigSkillTeach);
      }
      if (Z_FightUI_Manager.instance != null)
      {
        (Z_FightUI_Manager.instance).UpdateSkill10Show();
      }
    }

    public override bool CanFinish()
    {
      // Finishing is tied to trailer control, not to the click.
      if (G_GameDataCentre.Trailer_Data.IsControlingTrailer)
        return true;

      return false;
    }

    /// <param name="e"></param>
    /// <returns></returns>
    public override bool CheckIsCanBeginOnReceiveEvent(params string[] e)
    {
      if (e.Length < 2)
      {
        return false;
      }

      if (e[0].Equals("startincident") && e[1].Equals("930015"))
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Never ends on an event. The step leaves through CanFinish, or when the manager marks all
    /// steps finished.
    /// </summary>
    public override bool CheckIsCanEndOnReceiveEvent(params string[] e)
    {
      return false;
    }
  }
}
