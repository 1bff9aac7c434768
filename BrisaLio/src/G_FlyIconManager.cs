/*
 * Controls one flying icon: init sets its picture and an optional rank badge, and delayDestroy
 * removes the object once the flight time has passed.
 */
using UnityEngine;

public class G_FlyIconManager : MonoBehaviour {
    private static string stateBase = "itemstate_";

	public UISprite icon;
	public UISprite rankIcon;
    public UISprite highLightIcon;

    public void init(int rank, UIAtlas atlas, string spriteName)
    {
        highLightIcon.gameObject.SetActive(false);
        // A rank of -1 hides the badge; any other rank picks sprite "itemstate_" plus the number,
        // so rank 3 shows "itemstate_3".
        if (rank == -1)
            rankIcon.gameObject.SetActive(false);
        else
        {
            rankIcon.gameObject.SetActive(true);
            rankIcon.spriteName = stateBase + rank;
        }
        icon.atlas = atlas;
        icon.spriteName = spriteName;
    }
    public void delayDestroy(float delay) 
    {
		// Invoke finds destroyHandler by its name, so renaming that method would stop the delayed
		// destroy.
		Invoke("destroyHandler", delay);
    }
    private void destroyHandler() 
    {
		Destroy(gameObject);
    }

}
