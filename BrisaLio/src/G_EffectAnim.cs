using UnityEngine;

public class G_EffectAnim : MonoBehaviour
{
	public GameObject prefab;

	public bool isLoop;

	private GameObject obj;

	public G_EffectAnim()
	{
	}

	public void show()
	{
		if (isLoop)
		{
			// Looping mode spawns a new effect every 2 seconds, replacing the previous
			// one.
			InvokeRepeating("showHandler", 0, 2);
		}
		else
		{
			showHandler1();
		}
	}
	private void showHandler1()
	{
		obj = Object.Instantiate(prefab) as GameObject;

		obj.transform.parent = transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = new Vector3(1,1,1);
	}
	private void showHandler()
	{
		if (null != obj)
		{
			obj.SetActive(false);
			Destroy(obj);
		}
		obj = Object.Instantiate(prefab) as GameObject;

		obj.transform.parent = transform;
		obj.transform.localPosition = new Vector3(0, -2, 0);
		obj.transform.localScale = new Vector3(90, 22.5f, 90);
	}

	public void hide()
	{
		if (isLoop)
		{
			// Only the latest instance exists; earlier looped copies were already destroyed.
			CancelInvoke("showHandler");
		}

		if (null != obj)
		{
			obj.SetActive(false);
			Destroy(obj);
		}
	}
}
