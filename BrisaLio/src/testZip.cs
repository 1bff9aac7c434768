/*
 * On start, unzips Test2/Server.zip under the data folder into Test2/Server.
 */
using UnityEngine;

public class testZip : MonoBehaviour {
	// Use this for initialization
	void Start () {
		FolderZipper.UnZipFiles (Application.dataPath + "/Test2/Server.zip", Application.dataPath + "/Test2/Server/", string.Empty);
	}
}
