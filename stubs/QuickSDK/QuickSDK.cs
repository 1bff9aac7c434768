// Stand-in for QuickSDK (channel sign-in and billing SDK, namespace quicksdk): this machine has no
// channel, so login never signs anyone in and every pay is answered unpaid (onPayFailed) through the
// listener the game registers with setListener. Only a test's own call to testOnlyReportPaid makes it
// report a payment as paid.
namespace quicksdk
{
    public class QuickSDK
    {
        private static QuickSDK instance;

        private QuickSDKListener listener;

        public static QuickSDK getInstance()
        {
            if (instance == null)
            {
                instance = new QuickSDK();
            }
            return instance;
        }

        /// <summary>The game's SDK callbacks go to this listener; with none set, calls answer nothing.</summary>
        public void setListener(QuickSDKListener listener)
        {
            this.listener = listener;
        }

        internal QuickSDKListener getListener()
        {
            return listener;
        }

        /// <summary>No channel account exists here: the answer is always onLoginFailed.</summary>
        public void login()
        {
            if (listener != null)
            {
                ErrorMsg msg = new ErrorMsg();
                msg.errMsg = "no channel SDK on this machine";
                listener.onLoginFailed(msg);
            }
        }

        /// <summary>Nothing is charged: the answer is always onPayFailed for the order's cpOrderID.</summary>
        public void pay(OrderInfo orderInfo, GameRoleInfo gameRoleInfo)
        {
            if (listener != null)
            {
                PayResult result = new PayResult();
                result.cpOrderID = orderInfo != null ? orderInfo.cpOrderID : null;
                result.extraParam = orderInfo != null ? orderInfo.extrasParams : null;
                result.orderID = string.Empty;
                listener.onPayFailed(result);
            }
        }

        /// <summary>
        /// For tests only: reports the order as paid through onPaySuccess. Nothing in the SDK or the
        /// game calls this.
        /// </summary>
        public void testOnlyReportPaid(OrderInfo orderInfo, string orderID)
        {
            if (listener != null)
            {
                PayResult result = new PayResult();
                result.cpOrderID = orderInfo.cpOrderID;
                result.extraParam = orderInfo.extrasParams;
                result.orderID = orderID;
                listener.onPaySuccess(result);
            }
        }
    }

    /// <summary>The platform side of the SDK; logout answers onLogoutSuccess on QuickSDK's listener.</summary>
    public class QuickSDKImp
    {
        private static QuickSDKImp instance;

        public static QuickSDKImp getInstance()
        {
            if (instance == null)
            {
                instance = new QuickSDKImp();
            }
            return instance;
        }

        public void logout()
        {
            QuickSDKListener listener = QuickSDK.getInstance().getListener();
            if (listener != null)
            {
                listener.onLogoutSuccess();
            }
        }
    }
}
