/*
 * A tutorial step for movement. It shows the MoveTeach UI state and ends on "startincident" with
 * id "930003", the same event that begins the attack step.
 */
namespace Newbie
{
  using UnityEngine;
  using UI;

  public class NewBieItem_Move : NewBieItem_Normal
  {
    public override void Update()
    {
      base.Update();

      if (Time.frameCount % 5 == 0)
      {
        UIFSM_TrailerLevel.SetUIState(UIFSM_TrailerLevel.Enum_State.MoveTeach);
      }
    }

    public override bool CheckIsCanEndOnReceiveEvent(params string[] e)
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
   

    public override bool CanFinish()
    {
      // Inverts the base test: it is true only once isFinish was set elsewhere, so an outside mark
      // still makes CheckFinish run the finish actions.
      if (this.isFinish)
        return true;
      return false;
    }



    public override bool CanBegin()
    {
      bool isCan = base.CanBegin();
      return isCan;
    }
  }
}
