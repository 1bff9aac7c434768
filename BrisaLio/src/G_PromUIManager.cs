/*
 * Sets up a prompt popup that shows one of five child panels, chosen by an integer type, and
 * reacts to confirmation. init hides all five children first. For types 0 to 4 it then activates
 * the matching child and sets Z_Hall_MonoManager.isCloseFuncBtns; any other type leaves every
 * child hidden and the flag untouched. submit runs the stored callback, or destroys the popup when
 * no callback was given.
 */
using System;
using UnityEngine;

public class G_PromUIManager : MonoBehaviour
{
    public GameObject promLevelMap;

    public GameObject promChangeCity;

    public GameObject promDialog;

    public GameObject promBuy;

    public GameObject promShowFututa;

    private Action backCall;

    public void init(Action backCall, int type)
    {
        this.backCall = backCall;
        this.promLevelMap.SetActive(false);
        this.promChangeCity.SetActive(false);
        this.promDialog.SetActive(false);
        this.promBuy.SetActive(false);
        this.promShowFututa.SetActive(false);
        switch (type)
        {
            case 0:
                this.promLevelMap.SetActive(true);
                Z_Hall_MonoManager.isCloseFuncBtns = true;
                break;
            case 1:
                this.promChangeCity.SetActive(true);
                Z_Hall_MonoManager.isCloseFuncBtns = true;
                break;
            case 2:
                this.promDialog.SetActive(true);
                Z_Hall_MonoManager.isCloseFuncBtns = true;
                break;
            case 3:
                this.promBuy.SetActive(true);
                Z_Hall_MonoManager.isCloseFuncBtns = true;
                break;
            case 4:
                this.promShowFututa.SetActive(true);
                Z_Hall_MonoManager.isCloseFuncBtns = true;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Ignored while Const.GameActorControl is false. Before running the callback it sets that flag
    /// to false, so a second submit is blocked until something sets the flag back.
    /// </summary>
    public void submit()
    {
        if (!Const.GameActorControl)
        {
            return;
        }
        if (this.backCall != null)
        {
            Const.setGameActorControl(false);
            this.backCall();
        }
        else
        {
            this.hide();
        }
    }

    /// <summary>
    /// Deactivates and then immediately destroys the popup's own GameObject, so the component must
    /// not be used after this call.
    /// </summary>
    public void hide()
    {
        base.gameObject.SetActive(false);
        UnityEngine.Object.DestroyImmediate(base.gameObject, true);
    }
}
