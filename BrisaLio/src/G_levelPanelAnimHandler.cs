/*
 * Animation event target that tells the level info panel its animation has finished.
 */
using UnityEngine;

public class G_levelPanelAnimHandler : MonoBehaviour
{
    public void animationFinish()
    {
        G_LevelInfoPanelManager.getInstance().animFinishBackCall();
    }
}
