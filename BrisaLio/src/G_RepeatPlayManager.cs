/*
 * Spawns copies of animPrefab as children of this object, once or every duration seconds starting
 * at Start, and hides the most recent copy on request.
 */
using UnityEngine;


public class G_RepeatPlayManager : MonoBehaviour 
{
    public GameObject animPrefab;
    public float duration;
    public bool isRepeat;
    private GameObject obj;

    void Start()
    {
        show();
    }

    public void show()
    {
        if (isRepeat)
        {
            // The first call runs immediately. Each tick adds a new instance while obj tracks only
            // the newest, so hide deactivates just that one.
            InvokeRepeating("showHandler", 0, duration);
        }
        else 
        {
            showHandler();
        }
    }
    public void hide()
    { 
        if (isRepeat)
        {
            CancelInvoke("showHandler");
            if (null != obj)
            {
                obj.SetActive(false);
            }
        }else
        {
            // Relies on obj having been set when Start ran showHandler.
            obj.SetActive(false);
        }
    }
    private void showHandler()
    {
        obj = Instantiate(animPrefab) as GameObject;
        obj.transform.parent = transform;
        obj.transform.localPosition = Vector3.zero;       
    }
}
