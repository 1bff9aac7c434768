/*
 * Waits a tenth of a second after start, logs, then loads the scene with the next build index.
 */
using System.Collections;
using UnityEngine;
public class LoadNextScene : MonoBehaviour
{
	private float waitTime = 0.1f;

	private IEnumerator Start()
	{
		yield return new WaitForSeconds(this.waitTime);
		Debug.Log("加载下一场景");
		Application.LoadLevel(Application.loadedLevel + 1);
		yield break;
	}
}
