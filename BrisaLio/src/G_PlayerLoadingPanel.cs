/*
 * Shows one player's load progress as a whole-number percentage and a sprite fill of progress /
 * 100; values are not clamped here, so 150 shows as 150%.
 */
using UnityEngine;

public class G_PlayerLoadingPanel : MonoBehaviour
{
    public UILabel progressLabel;

    public UISprite progressIcon;

    float currentProgress = 0;

    float totalProgress = 100.0f;

    public void resetProgress()
    {
        currentProgress = 0;
        refreshProgress();
    }

    public void setProgress(float progress)
    {
        currentProgress = progress;
        refreshProgress();
    }

    public void addProgress(float addProgress)
    {
        currentProgress += addProgress;
        refreshProgress();
    }

    public void refreshProgress()
    {
        progressLabel.text = ((int)currentProgress) + "%";

        progressIcon.fillAmount = currentProgress / totalProgress;
    }
}
