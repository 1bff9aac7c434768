/*
 * Button click handler that hides the level map through the shared G_LevelManager instance.
 */
using UnityEngine;

public class G_LevelMapBackBtn : MonoBehaviour
{
    private void OnClick()
    {
        G_LevelManager.instance.hideLevelMap();
    }
}
