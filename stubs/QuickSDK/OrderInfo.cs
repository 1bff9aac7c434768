// Stand-in for QuickSDK (channel sign-in and billing SDK, namespace quicksdk): the order and role
// records the game fills before pay (LocalApi.getOrderInfo / getGameRoleInfo, ServerSendList.PlayerMailScenePayment.cs).
namespace quicksdk
{
    public class OrderInfo
    {
        public string goodsID;
        public string goodsName;
        public string goodsDesc;
        public string quantifier;
        public string cpOrderID;
        public string extrasParams;
        public string callbackUrl;
        public float amount;
        public float price;
        public int count;
    }

    public class GameRoleInfo
    {
        public string gameRoleBalance;
        public string gameRoleID;
        public string gameRoleLevel;
        public string gameRoleName;
        public string partyName;
        public string serverID;
        public string serverName;
        public string vipLevel;
        public string roleCreateTime;
    }
}
