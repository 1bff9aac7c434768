/*
 * Runs the newbie tutorial as a list of steps, with at most one current. Update polls while
 * isCheck is set. With no current step, it starts the first unfinished step whose CanBegin holds
 * and drives the trailer UI state; with a current step, it checks CanFinish and closes the step.
 * CheckAll does the same from passed-in events. The end of "cg.mp4" runs finishCGDo once, and
 * destroying the manager clears its global references and marks guide 1 finished.
 */
namespace Newbie
{
  using UnityEngine;
  using System.Collections.Generic;
  using UI;

  public class NewBieManager : MonoBehaviour
  {
    /// <summary>
    /// Resources folder for step prefabs; CreateNewbie appends the name.
    /// </summary>
    public const string path = "Prefabs/UI/NewbieGuide/GSC/";

    /// <summary>
    /// 所有的引导列表
    /// </summary>
    public List<NewBieItem_Base> newBieList = new List<NewBieItem_Base>();

    public NewBieDo_Base finishCGDo;


    /// <summary>
    /// 当前引导对象
    /// </summary>
    private NewBieItem_Base currentNewbie;

    public System.Action onFinish;

    /// <summary>
    /// Returns null, with an error log, when the prefab is missing or has no NewBieManager on its
    /// root.
    /// </summary>
    public static NewBieManager CreateNewbie(string newbiename)
    {
      GameObject prefab;
      GameObject newbieObj;
      // 读取资源
      string objPath = NewBieManager.path + newbiename;
      prefab = Resources.Load(objPath) as GameObject;
      if (prefab == null)
      {
        Debug.LogError("没有找到新手引导文件:" + objPath);
        return null;
      }
      newbieObj = GameObject.Instantiate(prefab) as GameObject;


      // 检查脚本
      NewBieManager manager = newbieObj.GetComponent<NewBieManager>();
      if (manager == null)
      {
        Debug.LogError("新手引导文件有问题:" + objPath);
        return null;
      }
      return manager;
    }

    public NewBieItem_Base CurrentNewbie
    {
      get { return currentNewbie; }
      set { currentNewbie = value; }
    }

    /// <summary>
    /// 打开状态
    /// </summary>
    public bool isCheck = false;

    public void Awake()
    {
      // Registered globally so other code can reach this object; OnDestroy clears it.
      G_GameDataCentre.Trailer_Data.Newbie_GO = gameObject;
      G_IncidentTools.getInstance().onFinishCG += this.DoOnFinishCG;
    }

    /// <summary>
    /// Counts handled CG ends so the finish action runs only once.
    /// </summary>
    public int funcgcount = 0;
    private void DoOnFinishCG(string cgName)
    {
      if (cgName.Equals("cg.mp4"))
      {
        if (funcgcount > 0)
          return;
        funcgcount++;
        this.doFinishCG();
      }
    }

    private void doFinishCG()
    {
      if (finishCGDo != null)
      {
        finishCGDo.Do(this.gameObject);
      }
    }

    /// <summary>
    /// 设置UI状态
    /// </summary>
    /// <param name="_state"></param>
    public void SetFsmState(UIFSM_TrailerLevel.Enum_State _state)
    {
      UIFSM_TrailerLevel.SetUIState(_state);
    }

    public void OnDestroy()
    {
      G_IncidentTools.getInstance().onFinishCG -= this.DoOnFinishCG;
      G_GameDataCentre.Trailer_Data.Newbie_GO = null;

      Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(1);
    }

    /// <summary>
    /// 判断引导指向
    /// </summary>
    /// <param name="e"></param>
    public void CheckAll(params string[] e)
    {
      // The current step's end test runs before the begin scan, so one event can end a step and
      // start the next.
      if (CurrentNewbie != null && CurrentNewbie.CheckIsCanEndOnReceiveEvent(e))
      {
        CurrentNewbie.DoWhenFinish();
        CurrentNewbie.isFinish = true;
        CurrentNewbie.gameObject.SetActive(false);
        CurrentNewbie = null;
      }

      // 进入引导
      if (CurrentNewbie == null)
      {
        // This scan does not skip finished steps and does not call Init.
        for (int i = 0; i < newBieList.Count; i++)
        {
          if (newBieList[i].CheckIsCanBeginOnReceiveEvent(e))
          {
            CurrentNewbie = newBieList[i];
            CurrentNewbie.gameObject.SetActive(true);
            CurrentNewbie.DoWhenBegin();
            break;
          }
        }
      }
    }

    public void Update()
    {
      if (!isCheck)
        return;

      if (CurrentNewbie == null)
      {
        CheckCanOpen();
        if (!G_GameDataCentre.Trailer_Data.IsControlingTrailer)
        {
          // Runs only if no step started. The state follows the furthest finished of steps 3, 2, 1
          // and 0; e.g. with steps 0 and 1 finished it sets AttackTeach. Needs at least four steps
          // in the list.
          if (CurrentNewbie == null && Time.frameCount % 5 == 0)
          {
            if (newBieList[3] != null && newBieList[3].isFinish)
              UIFSM_TrailerLevel.SetUIState(UIFSM_TrailerLevel.Enum_State.Trailer);
            else
              if (newBieList[2] != null && newBieList[2].isFinish)
                UIFSM_TrailerLevel.SetUIState(UIFSM_TrailerLevel.Enum_State.NormalBattle);
              else
                if (newBieList[1] != null && newBieList[1].isFinish)
                  UIFSM_TrailerLevel.SetUIState(UIFSM_TrailerLevel.Enum_State.AttackTeach);
                else
                  if (newBieList[0] != null && newBieList[0].isFinish)
                    UIFSM_TrailerLevel.SetUIState(UIFSM_TrailerLevel.Enum_State.MoveTeach);
          }
        }
        else
        {
          // While a trailer is controlled, the Trailer state is applied every frame.
          UIFSM_TrailerLevel.SetUIState(UIFSM_TrailerLevel.Enum_State.Trailer);
        }
      }
      else
      {
        CheckFinish();
      }
    }

    /// <summary>
    /// 开始检查是否可以开启引导
    /// </summary>
    private void CheckCanOpen()
    {
      int funbc = newBieList.Count;
      for (int i = 0; i < funbc; i++)
      {
        NewBieItem_Base tempItem = newBieList[i];
        if (tempItem.isFinish)
          continue;

        // 是否可以开启
        if (tempItem.CanBegin())
        {
          // 启动
          CurrentNewbie = tempItem;
          // Init, activate, then the begin actions, in that order; the loop stops at the first
          // match.
          CurrentNewbie.Init(this);
          CurrentNewbie.gameObject.SetActive(true);
          CurrentNewbie.DoWhenBegin();
          break;
        }
      }
    }

    /// <summary>
    /// 开始检查是否可以取消
    /// </summary>
    private void CheckFinish()
    {
      if (CurrentNewbie == null)
        return;


      // Called every frame, so any side effects in a step's CanFinish repeat each frame.
      if (CurrentNewbie.CanFinish())
      {
        CurrentNewbie.DoWhenFinish();
        CurrentNewbie.isFinish = true;
      }

      // A separate test, so steps marked finished elsewhere are also closed.
      if (CurrentNewbie.isFinish)
      {
        CurrentNewbie.gameObject.SetActive(false);
        CurrentNewbie = null;
      }

      // Trailer names mark earlier steps finished by setting only isFinish. cg00_2 marks step 0,
      // cg00_3 marks steps 0–1, cg00_4 marks steps 0–2, and cg00_5 marks all. This runs only while
      // a step is current.
      if (G_GameDataCentre.Trailer_Data.IsControlingTrailer)
      {
        if (G_GameDataCentre.Trailer_Data.go_trailer != null)
        {
          string trailername = G_GameDataCentre.Trailer_Data.go_trailer.name;
          if (trailername.Equals("cg00_2"))
          {
            newBieList[0].isFinish = true;
          }
          else
            if (trailername.Equals("cg00_3"))
            {
              newBieList[0].isFinish = true;
              newBieList[1].isFinish = true;
            }
            else
              if (trailername.Equals("cg00_4"))
              {
                newBieList[0].isFinish = true;
                newBieList[1].isFinish = true;
                newBieList[2].isFinish = true;
              }
              else
                if (trailername.Equals("cg00_5"))
                {
                  for (int i = 0; i < newBieList.Count; i++)
                  {
                    newBieList[i].isFinish = true;
                  }
                }
        }
      }

    }

    /// <summary>
    /// True when every step is finished, and also for an empty list.
    /// </summary>
    private bool isAllFinish()
    {
      for (int i = 0; i < newBieList.Count; i++)
      {
        if (!newBieList[i].isFinish)
        {
          return false;
        }
      }

      return true;
    }
  }
}
