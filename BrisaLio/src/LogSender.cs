/*
 * Keeps one persistent scene object that forwards game analytics events. Semicolon-separated
 * strings and dictionaries go to SL_DataStatistics, while item and coin events pass straight to
 * DCItem and DCCoin. Error reports and module-usage records are each built into one string that a
 * coroutine sends, URL-escaped, to the host read from the "logServer" config key. The static
 * reference is set in Awake and cleared only when that same object is destroyed, so getInstants
 * returns null before any instance wakes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LogSender : MonoBehaviour {
    
        private static LogSender instants = null;
       
        private void Awake() {
                // The most recently awakened instance takes the static reference, and
                // DontDestroyOnLoad keeps its GameObject across scene loads.
                instants = this;
                DontDestroyOnLoad(this.gameObject);
        }
       
        private void OnDestroy() {
                // The identity check stops an older instance being destroyed from clearing a newer
                // instance's reference.
                if (this == instants) {
                        instants = null;
                }
        }
       
        public static LogSender getInstants() {
                return instants;
        }

        // Use this for initialization
        private void Start() {
                // Goes through the string overload, so it is also skipped during the teaching
                // level.
                sendLog("startClient");
        }
        
        public void sendLog(string method) {
            if (!G_GameDataCentre.IsTeachLevel()) { //引导阶段不做数据统计
                Dictionary<string, string> gameDate = new Dictionary<string, string>();

                // The first field is the event name and each later field becomes a value keyed by
                // its position, so "levelEnd;3;win" sends "levelEnd" with {"1":"3","2":"win"}.
                string[] datas = method.Split(';');
                if (datas.Length >= 2) {
                    for (int i = 1; i < datas.Length; i++) {
                        //为日志添加key和value
                        gameDate.Add(string.Empty + i, datas[i]);
                    }
                }
                //游戏数据分析
                if (datas.Length > 0) {
                    SL_DataStatistics.SendGameData(datas[0], gameDate);
                }
                else {
                    SL_DataStatistics.SendGameData(method, gameDate);
                }
            }
        }

        public void item_buy(string itemId, string itemType, int itemCount, long virturalCurrency, string currencyType, string consumePoint = "") {
            DCItem.buy(itemId, itemType, itemCount, virturalCurrency, currencyType, consumePoint);
        }

        public void item_get(string itemId, string itemType, int itemCount, string reason) {
            DCItem.get(itemId, itemType, itemCount, reason);
        }

        public void item_consume(string itemId, string itemType, int itemCount, string reason) {
            DCItem.consume(itemId, itemType, itemCount, reason);
        }

        public void coin_get(string id, string coinType, long gain, long left) {
            DCCoin.gain(id, coinType, gain, left);
        }

		/// <summary>
		/// Unlike the string overload, this passes the dictionary through without the
		/// teaching-level check.
		/// </summary>
		public void sendLog( string method, Dictionary<string,string> gameDate){
			SL_DataStatistics.SendGameData(method, gameDate);
    	}
        
        public void sendLogError( string excption, string value ) {
            // Every read goes through PlayerDevID.getInstants(), so that instance must exist
            // before an error is logged.
            string mDevide = PlayerDevID.getInstants().DevID;
            string mChannel = PlayerDevID.getInstants().channelID;
            string zoneId = "NULL";
            if ( PlayerDevID.getInstants().zone != null ) {
                zoneId = PlayerDevID.getInstants().zone.getId();
            }
            int mDevModel = PlayerDevID.getInstants().player_dev_model;
            if (PlayerDevID.getInstants().zone != null) {
                zoneId = PlayerDevID.getInstants().zone.getId();
            }
            // Zone is "NULL" when the player has no zone, and the user id is appended as a final
            // field only when it is non-empty.
            string method = "cltry||" + excption + "||" + mDevide +  "||" + mChannel + "||" + zoneId + "||" + mDevModel + "||" + value; //犯错||写入方法||设备ID||渠道ID||区ID||设备模式
            if (!string.IsNullOrEmpty(PlayerDevID.getInstants().u_id)) {
                method += ("||" + PlayerDevID.getInstants().u_id);
            }

            StartCoroutine(sendHttpRequest(method));
        }
        
        public void sendLoadModuleUseTotle(string zoneId, string channelName, string u_id, string systemName, string moduleId, string moduleName, bool isPayment) {
            
            string method = string.Empty;
            method += "{";
            // Values are inserted as-is between quotes, and isPayment is written through bool's
            // ToString as "True" or "False".
            method += "\"method\":\"moduleUseTotle\"";
            method += ",";
            method += "\"zoneId\":\"" + zoneId + "\"";
            method += ",";
            method += "\"userId\":\"" + u_id + "\"";
            method += ",";
            method += "\"channelName\":\"" + channelName + "\"";
            method += ",";
            method += "\"systemName\":\"" + systemName + "\"";
            method += ",";
            method += "\"moduleId\":\"" + moduleId + "\"";
            method += ",";
            method += "\"moduleName\":\"" + moduleName + "\"";
            method += ",";
            method += "\"isPayment\":\"" + isPayment + "\"";
            method += "}";
            StartCoroutine(sendHttpRequest(method));
        }
        
        private IEnumerator sendHttpRequest( string msg ) {
            int width = Screen.width;
            int height = Screen.height;
            string urlStr = "http://" + FileManager.getConfigInfoForKey("logServer") + "/interface/WriteLogImpAction!writeLog.action?logInfo=";// 8080
            // EscapeDataString makes the whole message safe to place after "logInfo=" in the query
            // string.
            string paramsStr = System.Uri.EscapeDataString(msg);
            WWW www = new WWW(urlStr + paramsStr);
            // The coroutine only waits for the request to finish and never reads the response.
            yield return www;
        }

}
