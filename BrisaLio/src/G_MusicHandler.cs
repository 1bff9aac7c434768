/*
 * Applies the saved sound-effect and music on/off settings to G_MusicManager at start, treating a
 * stored -1 as unset and saving open in its place. About once a second it checks the microphones
 * and mutes everything while any of them is recording. Once no recording is found, all sound is
 * unmuted and Start is rerun so the saved settings apply again. While the app is paused,
 * background music is muted.
 */
using UnityEngine;

public class G_MusicHandler : MonoBehaviour
{

    public const int close = 0;          //音效关闭
    public const int open = 1;           //音效开启

    /// <summary>
    /// Remembers whether music was already muted when the app paused, so resuming does not unmute
    /// music the player turned off.
    /// </summary>
    private bool applicationMute = true;
    private bool isCall;
    private float update_time;

    void Start()
    {
        int effect = G_PlayerPrefsHandler.getInstance().getIntValue(G_PlayerPrefsHandler.key_effect);
        if (-1 == effect)
        {
            effect = open;
            G_PlayerPrefsHandler.getInstance().updateIntValue(G_PlayerPrefsHandler.key_effect, effect);
        }
        int music = G_PlayerPrefsHandler.getInstance().getIntValue(G_PlayerPrefsHandler.key_music);
        if (-1 == music)
        {
            music = open;
            G_PlayerPrefsHandler.getInstance().updateIntValue(G_PlayerPrefsHandler.key_music, music);
        }
        if (open == effect)
        {
            G_MusicManager.cancelMuteEffectMusic();
        }
        else
        {
            G_MusicManager.muteEffectMusic();
        }
        if (open == music)
        {
            G_MusicManager.cancelMuteBgMusic();
        }
        else
        {
            G_MusicManager.muteBgMusic();
        }
    }

    void Update()
    {
        update_time += Time.deltaTime;
        if (update_time >= 1)
        {
            string[] strs = Microphone.devices;
            foreach (string str in strs)
            {
                if (Microphone.IsRecording(str))
                {
                    G_MusicManager.muteAll();
                    isCall = true;
                    // Returning here skips the timer reset, so the devices are checked again every
                    // frame until no recording is found.
                    return;
                }
            }
            update_time = 0;
        }
        //  否则取消 静音
        if (isCall)
        {
            G_MusicManager.cancelMuteAll();
            Start();
            isCall = false;
        }
    } 

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            applicationMute = G_MusicManager.isBgMute;
            if (!applicationMute)
            {
                G_MusicManager.muteBgMusic();
            }
        }
        else
        {
            if (!applicationMute)
            {
                G_MusicManager.cancelMuteBgMusic();
            }
        }
    }
}
