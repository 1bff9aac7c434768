/*
 * Base for one tutorial step driven by NewBieManager. The manager asks CanBegin, then activates
 * the step and runs DoWhenBegin. While the step is active, Unity calls Update each frame, which
 * runs the update actions. The manager asks CanFinish each frame; on true it runs DoWhenFinish,
 * sets isFinish and deactivates the step. Begin and finish tests come from optional check
 * components, and the actions are lists of NewBieDo_Base entries that skip null slots.
 */
namespace Newbie
{
  using UnityEngine;
  using System.Collections.Generic;

  public abstract class NewBieItem_Base : MonoBehaviour
  {

    private NewBieManager mag;
    protected NewBieManager Mag
    {
      get { return this.mag; }
    }

    public NewBieCheck_Base beginCheck;

    public List<NewBieDo_Base> beginDoList = new List<NewBieDo_Base>();

    public NewBieCheck_Base finishCheck;

    public List<NewBieDo_Base> finishDoList = new List<NewBieDo_Base>();

    public List<NewBieDo_Base> updateDoList = new List<NewBieDo_Base>();

    /// <summary>
    /// Once true, CanBegin and CanFinish here both return false. The manager also sets it directly.
    /// </summary>
    public bool isFinish = false;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="_mag"></param>
    public void Init(NewBieManager _mag)
    {
      mag = _mag;
    }

    /// <summary>
    /// 开始心跳
    /// </summary>
    public virtual void Update()
    {
      for (int i = 0; i < updateDoList.Count; i++)
      {
        if (updateDoList[i] != null)
        {
          updateDoList[i].Do(this.gameObject);
        }
      }
    }

    #region 进入流程
    /// <summary>
    /// 进入流程
    /// </summary>
    public virtual bool CanBegin()
    {
      if (isFinish)
        return false;

      if (beginCheck != null)
      {
        return beginCheck.Check();
      }
      // With no begin check, the step never begins by polling.
      return false;
    }

    public virtual void DoWhenBegin()
    {
      for (int i = 0; i < beginDoList.Count; i++)
      {
        if (beginDoList[i] != null)
        {
          beginDoList[i].Do(this.gameObject);
        }
      }

      // Starting a step also calls OnFinish on each update action.
      for (int i = 0; i < updateDoList.Count; i++)
      {
        if (updateDoList[i] != null)
        {
          updateDoList[i].OnFinish(this.gameObject);
        }
      }
    }
    #endregion

    #region 完成流程
    public virtual bool CanFinish()
    {
      if (isFinish)
        return false;

      if (finishCheck != null)
      {
        return finishCheck.Check();
      }
      // With no finish check, the step finishes on the first check.
      return true;
    }

    public virtual void DoWhenFinish()
    {

      for (int i = 0; i < finishDoList.Count; i++)
      {
        if (finishDoList[i] != null)
        {
          finishDoList[i].Do(this.gameObject);
        }
      }
      // Finishing also calls OnFinish on each begin action, after the finish actions run.
      for (int i = 0; i < beginDoList.Count; i++)
      {
        if (beginDoList[i] != null)
        {
          beginDoList[i].OnFinish(this.gameObject);
        }
      }

    }
    #endregion


    #region 事件触发
    /// <summary>
    /// 判断得知某个剧情完毕
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    public virtual bool CheckIsCanBeginOnReceiveEvent(params string[] e)
    {
      // By default, events never start or end a step; subclasses override this.
      return false;
    }

    public virtual bool CheckIsCanEndOnReceiveEvent(params string[] e)
    {
      return false;
    }
    #endregion

  }
}
