// Stand-in for QuickSDK (channel sign-in and billing SDK, namespace quicksdk): the callback base the
// game's SDK bridge derives from and registers with QuickSDK.getInstance().setListener.
using UnityEngine;

namespace quicksdk
{
    public abstract class QuickSDKListener : MonoBehaviour
    {
        public virtual void onLoginFailed(ErrorMsg errMsg) { }

        public virtual void onLogoutSuccess() { }

        public virtual void onPaySuccess(PayResult payResult) { }

        public virtual void onPayFailed(PayResult payResult) { }
    }

    public class ErrorMsg
    {
        public string errMsg;
    }

    public class PayResult
    {
        public string cpOrderID;
        public string orderID;
        public string extraParam;
    }
}
