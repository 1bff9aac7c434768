/*
 * Holds three UIButton references and three public button handlers; neither Start nor the handlers
 * change any state.
 */
using UnityEngine;
public class Z_BaseTaskManager : MonoBehaviour
{
    public UIButton CurrentButton;
    public UIButton DailyButton;
    public UIButton WorldButton;

    void Start()
    {
    }

    public void CurrentButtonLogic()
    {

    }

    public void DailyButtonLogic()
    {

    }

    public void WorldButtonLogic()
    {

    }

}
