/*
 * Shows one effect object for a player kind and starts its sound, after hiding all effects and
 * stopping any earlier sound. effectMusicIndex keeps the handle returned by G_MusicManager, and -1
 * means there is nothing to stop. hideAll and OnDestroy use that handle with effectMusic to stop
 * the sound.
 */
using UnityEngine;

public class G_PlayerEffectPanelManager : MonoBehaviour
{
    public GameObject ckEffect;
    public GameObject xssEffect;
    public GameObject wdEffect;
    public GameObject mxEffect;

    /// <summary>
    /// -1 means no sound is tracked.
    /// </summary>
    private int effectMusicIndex = -1;
    private string effectMusic = string.Empty;

    public void hideAll()
    {
        ckEffect.SetActive(false);
        xssEffect.SetActive(false);
        wdEffect.SetActive(false);
        mxEffect.SetActive(false);

        if (effectMusicIndex != -1)
        {
            G_MusicManager.stopEffectMusic(effectMusicIndex, effectMusic);
            effectMusicIndex = -1;
        }
    }
    public void changeEffect(int playerKind)
    {
        this.hideAll();
        // The WD kind shows its effect with no sound, so the index stays at the -1 set by hideAll.
        // An unknown kind shows nothing.
        switch (playerKind)
        {
            case Const.PLAYER_KIND_CK:
                ckEffect.SetActive(true);
                effectMusic = "CK01";
                effectMusicIndex = G_MusicManager.playEffectMusic(effectMusic, true, true, 0, 0);
                break;

            case Const.PLAYER_KIND_XSS:
                xssEffect.SetActive(true);
                effectMusic = "XSS01";
                effectMusicIndex = G_MusicManager.playEffectMusic(effectMusic, true, true, 0, 0);
                break;

            case Const.PLAYER_KIND_WD:
                wdEffect.SetActive(true);
                break;

            case Const.PLAYER_KIND_MX:
                mxEffect.SetActive(true);
                effectMusic = "MX01";
                effectMusicIndex = G_MusicManager.playEffectMusic(effectMusic, true, true, 0, 0);
                break;
        }
    }
    private void OnDestroy()
    {
        if (effectMusicIndex != -1)
        {
            // Stops the tracked sound so it does not keep playing after the panel is destroyed.
            G_MusicManager.stopEffectMusic(effectMusicIndex, effectMusic);
        }
    }
}
