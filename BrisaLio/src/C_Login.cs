/*
 * Login screen behaviour. On start it loads the Server/LoginZoneManager prefab through Z_Tools and
 * instantiates a copy into the scene. LoginBtn reads the username and password fields.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using Sfs2X.Logging;
using LitJson;
using System.Security.Cryptography;
/*
 * 功能：UI登录界面管理
 */
public class C_Login : MonoBehaviour {
	public UIInput m_usernameinput;
	public UIInput m_userpasswordinput;
	// Use this for initialization
	void Start () {
        GameObject loginZoneManagerObj = Z_Tools.LoadResourcesPrefab("Server/LoginZoneManager");
        Instantiate(loginZoneManagerObj);
	}

    /// <summary>
    /// 登录信息
    /// </summary>
    public void LoginBtn()
    {
        string loginusername = m_usernameinput.text;
        string loginuserpassword = m_userpasswordinput.text;
    }
}
