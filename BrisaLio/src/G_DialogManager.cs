/*
 * Drives a reusable confirm dialog that is shown and hidden by moving it, not by deactivating it.
 * Info messages show a centred OK button only and clear any stored callbacks. The delete
 * confirmation shows OK and Cancel and stores callbacks that the button handlers run before
 * hiding.
 */
using UnityEngine;

public class G_DialogManager : MonoBehaviour
{
    private static Vector3 okButtonLeft = new Vector3(-75, -40, -5);
    private static Vector3 okButtonCenter = new Vector3(0, -40, -5);

    private const float showPX = 0;
    private const float showPY = 0;
    /// <summary>
    /// Hiding moves the dialog 100000 units off-screen in x and y while keeping its z.
    /// </summary>
    private const float hidePX = 100000;
    private const float hidePY = 100000;

    public Transform okButton;
    public Transform cancelButton;

    public UILabel dialogInfo;

    private System.Action okHandler;
    private System.Action cancelHandler;

    public void showCreateFail()
    {
        showInfoHandler(Z_Tools.ui_chars_get("tishi_nameExist"));
    }

    public void showDeleteFail()
    {
        showInfoHandler(Z_Tools.ui_chars_get("tishi_deleteFail"));
    }

    public void showNameIsEmpty()
    {
        showInfoHandler(Z_Tools.ui_chars_get("tishi_nameEmpty"));
    }

    private void showInfoHandler(string info)
    {
        // Handlers are cleared so a callback from an earlier delete confirmation cannot run on a
        // plain info message.
        okHandler = null;
        cancelHandler = null;
        
        okButton.localPosition = okButtonCenter;
        cancelButton.gameObject.SetActive(false);

        dialogInfo.text = info;

        show();
    }

    public void showDeleteAffirm(System.Action okHandler, System.Action cancelHandler)
    {
       

        this.okHandler = okHandler;
        this.cancelHandler = cancelHandler;

        okButton.localPosition = okButtonLeft;
        cancelButton.gameObject.SetActive(true);

        dialogInfo.text = Z_Tools.ui_chars_get("tishi_deletePlayer");

        show();
    }

    public void show()
    {
        Vector3 lp = transform.localPosition;
        transform.localPosition = new Vector3(showPX, showPY, lp.z);
    }

    public void hide()
    {
        Vector3 lp = transform.localPosition;
        transform.localPosition = new Vector3(hidePX, hidePY, lp.z);
    }

    void okButtonHandler()
    {
        // Runs the stored callback if one is set, then always hides the dialog.
        if (okHandler != null)
        {
            okHandler();
        }

        hide();
    }

    void cancelButtonHandler()
    {
        if (cancelHandler != null)
        {
            cancelHandler();
        }

        hide();
    }
}
