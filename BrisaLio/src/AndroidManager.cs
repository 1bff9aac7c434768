/*
 * Bridges to Android by calling GetInfoFromAndroid on the current Unity activity with a function
 * name. Replies arrive as strings in AndroidSendMessage, which stores the device id and model
 * through LocalApi. The static instance is set in Start and the object survives scene loads, so
 * getInstants returns null until Start has run.
 */
using UnityEngine;

public class AndroidManager : MonoBehaviour {

	 public AndroidManager()
    {
    }

    private static AndroidManager Instants=null;

    public static AndroidManager getInstants()
    {
        return Instants;
    }

    private void Start()
    {
        Instants = this;

         DontDestroyOnLoad(this.gameObject);

    }
	
    public void CallAndroidFunction(string function_name)
    {
       AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
       AndroidJavaObject activity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
       activity.Call("GetInfoFromAndroid", new object[] { function_name });
    }


    public void GetDeviceIDFromAndroid()
    {
        CallAndroidFunction("DeviceID");
    }


    // Update is called once per frame
	void Update () {
	
	}

    public void AndroidSendMessage(string message)
    {
        // A DeviceID message must split into at least three fields (tag, id, model). They are
        // stored joined as "id;model".
        string[] rs = Z_Tools.SplitStringToArray(message);
        if (rs[0].Equals("DeviceID"))
        {
            string DevID=rs[1];
            string model=rs[2];

            LocalApi.getInstants().setDevID(DevID + ";" + model);
        }
        else if (message.Equals("doSdkLogin"))
        {
            CallAndroidFunction("doSdkLogin");
        }
    }

}
