/*
 * Static audio manager with one looping background source on a prefab kept across scene loads and
 * a pool of 22 effect sources added to a second prefab instance. Both objects are created lazily
 * by whichever play, mute or index call first needs them. The effect pool is split into fixed
 * ranges: slots 0-4 for system sounds, 5-9 for the local player, 10-14 for other players and 15-21
 * for enemies. Play calls return the slot index so callers can later stop or unloop that sound.
 */
using UnityEngine;
using System;
using System.Threading;


public class G_MusicManager
{
    public const int SYSTEMAUDIOSOURCE = 5;         //系统5个
    public const int FIGHTAUDIOSOURCE_PLAYERSELF = 5;    //自己5个
    public const int FIGHTAUDIOSOURCE_OTHERPLAYER = 5;//其他玩家5个
    public const int FIGHTAUDIOSOURCE_ENEMY = 7;//敌人7个
    /// <summary>
    /// Must equal the four counts above added up (5+5+5+7); the enemy range ends here.
    /// </summary>
    public const int effectAudioSource = 22;

    public static string audioPrefabPath = "Prefabs/Audio/";
    public static string musicPath = "Asset/Audio/";
    public static string bgPrefabName = "music_bg";
    public static string effectPrefabName = "music_effect";

    public static bool hardwareMute;

    public static AudioSource bgMusicSource; 	//默认播放源
    public static AudioSource[] effectMusicSources;

    public static GameObject bgMusicObj;
    public static GameObject effectMusicObj;

    /// <summary>
    /// These flags are the source of truth: initBgObj and initEftObj copy them onto new sources,
    /// and the volume setters reapply them, so muting before anything exists still holds.
    /// </summary>
    public static bool isBgMute = false;  //当前背景音乐  静音状态
    public static bool isEffectMute = false;  //当前副音乐  静音状态

    public static bool bgIsLocal = false;
    /// <summary>
    /// Gates playEffectMusic and cancleLoop, but not playFightSoundEffect when it is called
    /// directly.
    /// </summary>
    public static bool isCanPlayEffect = true;

    public static int currentIndex = 0;

    private static void initBgObj()
    {
        bgMusicObj = (GameObject)GameObject.Instantiate(Resources.Load(audioPrefabPath + bgPrefabName) as GameObject);
        GameObject.DontDestroyOnLoad(bgMusicObj);
        bgMusicSource = bgMusicObj.GetComponent<AudioSource>();
        bgMusicSource.mute = isBgMute;
    }

    private static void initEftObj()
    {
        effectMusicObj = (GameObject)GameObject.Instantiate(Resources.Load(audioPrefabPath + effectPrefabName) as GameObject);
        // Each source starts non-looping and idle until a play call assigns a clip, with the
        // current effect mute flag already applied.
        effectMusicSources = new AudioSource[effectAudioSource];
        for (int i = 0; i < effectAudioSource; i++)
        {
            AudioSource source = effectMusicObj.AddComponent<AudioSource>();
            source.playOnAwake = false;
            source.loop = false;
            source.mute = isEffectMute;
            effectMusicSources[i] = source;
        }
    }

    #region 1.播放音乐
    //根据名字获取相应的AudioClip
    public static AudioClip getAudioClipByName(string name, bool isEff)
    {
        // Only background requests get defaults: an empty name becomes Music1003, and a name that
        // fails to load falls back to Music1003 in fight levels or Music03 elsewhere. Effect
        // requests return null when the clip is missing.
        if (string.IsNullOrEmpty(name) && !isEff)
        {//没有找到相应的场景配置音乐
            name = "Music1003";
        }

        AudioClip clip = Resources.Load(musicPath + name) as AudioClip;
        if (null == clip && !string.IsNullOrEmpty(name) && !isEff)
        {
            if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT)
            {
                clip = Resources.Load(musicPath + "Music1003") as AudioClip;
            }
            else
            {
                clip = Resources.Load(musicPath + "Music03") as AudioClip;
            }
        }
        return clip;
    }

    public static void  playBgMusic(string musicName)
    {
        if (null == bgMusicObj)
        {
            // Runs only when the background object is first created, before the source exists.
            AudioSettings.speakerMode = AudioSpeakerMode.Raw;
            Thread.Sleep(0);
            AudioSettings.speakerMode = AudioSpeakerMode.Stereo;
            initBgObj();
        }

        bgMusicSource.loop = true;

        // Stops the old track but leaves its asset loaded (isUnload false), unlike the effect
        // slots, which pass true.
        clearClip(bgMusicSource, false);
        bgMusicSource.clip = getAudioClipByName(musicName, false);

        bgMusicSource.Play();
    }

    public static void clearClip(AudioSource audio, bool isUnload)
    {
        // Does nothing when no clip is set, and it never clears the clip reference, so callers
        // assign the replacement themselves.
        if (null != audio.clip)
        {
            audio.Stop();
            if (isUnload)
            {
                Resources.UnloadAsset(audio.clip);
            }
        }
    }
    #endregion


    //0.播放音效
    public static int playEffectMusic(string musicName, bool isSelf = true, bool isLoop = false, int actorType = 0, int soundType = 0)
    {
        if (isCanPlayEffect)
        {
            // soundType 0 selects the system range; any other value goes to the fight ranges
            // chosen by isSelf and actorType.
            if (soundType == 0)
            {
                // Always yields 0-4: the first idle system slot, or slot 0 when all five are busy,
                // which cuts off whatever slot 0 was playing.
                int audioIndex = getAudioIndexBySys();
                if (audioIndex >= 0 && audioIndex < effectMusicSources.Length)
                {
                    AudioSource source = effectMusicSources[audioIndex];
                    clearClip(source, true);
                    source.clip = getAudioClipByName(musicName, true);
                    source.loop = isLoop;
                    if (isSelf)
                    {
                        source.volume = 1f;
                    }
                    else
                    {
                        source.volume = 1f;
                    }

                    source.Play();
                    return audioIndex;
                }
            }
            else
            {
                return playFightSoundEffect(musicName, isSelf, isLoop, actorType, soundType);
            }
        }
        // Returned when isCanPlayEffect is false; a negative result means nothing was played.
        return -1;
    }

    public static int playFightSoundEffect(string musicName, bool isSelf, bool isLoop = false, int actorType = 0, int soundType = 0)
    {
        // Unlike the system range there is no fallback slot: if every source in the chosen group
        // is busy, -1 comes back and the sound is dropped.
        int audioIndex = getAudioIndexByFight(actorType, isSelf);
        if (audioIndex >= 0 && audioIndex < effectMusicSources.Length)
        {
            AudioSource source = effectMusicSources[audioIndex];
            clearClip(source, true);

            source.clip = getAudioClipByName(musicName, true);
            source.loop = isLoop;
            if (isSelf)
            {
                source.volume = 1f;
            }
            else
            {
                source.volume = 1f;
            }
            source.Play();
            return audioIndex;
        }
        return -1;
    }
    //0.1停止效果声音
    public static void stopEffectMusic(int audioIndex, string name)
    {
        // audioIndex must be a slot returned by a play call, not -1.
        AudioSource source = effectMusicSources[audioIndex];
        // The name check keeps a stale index from stopping a different sound that has since taken
        // the slot.
        if (null != source && null != source.clip && name.Equals(source.clip.name))
        {
            source.Stop();
            source.loop = false;
            source.clip = null;
        }
    }
    //0.2跳过循环
    public static void cancleLoop(int audioIndex)
    {
        if (isCanPlayEffect)
        {
            AudioSource source = effectMusicSources[audioIndex];
            source.loop = false;
            source.clip = null;
        }
    }

    //系统提示音效索引
    public static int getAudioIndexBySys()
    {
        int audioIndex = 0;
        if (null == effectMusicObj)
        {
            initEftObj();
        }
        for (int i = 0; i < SYSTEMAUDIOSOURCE; i++)
        {
            AudioSource source = effectMusicSources[i];
            if (!source.isPlaying)
            {
                // Clearing the idle source's clip here means clearClip in the caller then finds
                // nothing to stop or unload.
                source.clip = null;
                audioIndex = i;
                break;
            }
        }
        return audioIndex;
    }

    //获取战斗音效索引
    public static int getAudioIndexByFight(int actorType, bool isSelf)
    {
        // Example: a non-self call with actorType 3 scans slots 15-21, while actorType 0 scans
        // 10-14; isSelf ignores actorType and scans 5-9.
        int index = -1;
        if (null == effectMusicObj)
        {
            initEftObj();
        }
        if (isSelf)
        {
            for (int i = SYSTEMAUDIOSOURCE; i < SYSTEMAUDIOSOURCE + FIGHTAUDIOSOURCE_PLAYERSELF; i++)
            {
                AudioSource source = effectMusicSources[i];
                if (!source.isPlaying)
                {
                    source.clip = null;
                    index = i;
                    break;
                }
            }
        }
        else if (actorType == 0)
        {
            for (int i = SYSTEMAUDIOSOURCE + FIGHTAUDIOSOURCE_PLAYERSELF; i < SYSTEMAUDIOSOURCE + FIGHTAUDIOSOURCE_PLAYERSELF + FIGHTAUDIOSOURCE_OTHERPLAYER; i++)
            {
                AudioSource source = effectMusicSources[i];
                if (!source.isPlaying)
                {
                    source.clip = null;
                    index = i;
                    break;
                }
            }
        }
        else
        {
            for (int i = SYSTEMAUDIOSOURCE + FIGHTAUDIOSOURCE_PLAYERSELF + FIGHTAUDIOSOURCE_OTHERPLAYER; i < effectAudioSource; i++)
            {
                AudioSource source = effectMusicSources[i];
                if (!source.isPlaying)
                {
                    source.clip = null;
                    index = i;
                    break;
                }
            }
        }
        return index;
    }
    #region 全局静音
    public static void muteAll()
    {
        muteBgMusic();
        muteEffectMusic();
    }

    public static void cancelMuteAll()
    {
        cancelMuteBgMusic();
        cancelMuteEffectMusic();
    }
    #endregion

    #region 暂停背景音乐
    public static void pauseBgMusic()
    {
        if (null != bgMusicObj)
        {
            bgMusicSource.Pause();
        }
    }
    #endregion

    #region 背景音乐静音
    public static void muteBgMusic()
    {
        // Creates the background object if needed so the mute lands on a real source; the cancel
        // methods only update the flag when nothing exists yet.
        if (null == bgMusicObj)
        {
            initBgObj();
        }
        bgMusicSource.mute = true;
        isBgMute = true;
    }

    public static void muteEffectMusic()
    {
        if (null == effectMusicObj)
        {
            initEftObj();
        }
        int arrLength = effectMusicSources.Length;
        for (int i = 0; i < arrLength; i++)
        {
            effectMusicSources[i].mute = true;
        }
        isEffectMute = true;
    }

    public static void cancelMuteBgMusic()
    {
        if (null != bgMusicObj)
        {
            bgMusicSource.mute = false;
        }
        isBgMute = false;
    }

    public static void cancelMuteEffectMusic()
    {
        if (null != effectMusicObj)
        {
            int arrLength = effectMusicSources.Length;
            for (int i = 0; i < arrLength; i++)
            {
                effectMusicSources[i].mute = false;
            }
        }
        // Leaves the flag false even without an effect object, so a later initEftObj creates the
        // pool unmuted.
        isEffectMute = false;
    }

    public static void bgVolume(float vol)
    {
        if (null != bgMusicObj)
        {
            bgMusicSource.volume = vol;
            bgMusicSource.mute = isBgMute;
        }
    }

    public static void effectVolume(float vol)
    {
        if (null != effectMusicObj)
        {

            int arrLength = effectMusicSources.Length;
            for (int i = 0; i < arrLength; i++)
            {
                effectMusicSources[i].volume = vol;
                effectMusicSources[i].mute = isEffectMute;
            }
        }

    }
    #endregion

    /// <summary>
    /// The background and every effect source get the same volume; each half does nothing for an
    /// object not yet created.
    /// </summary>
    public static void setMusicVolume(float vol)
    {
        bgVolume(vol);
        effectVolume(vol);
    }

    #region 重设音源组件

    public static void resetSource()
    {
        // Expects both objects to exist already; the sources stay in place but lose their clips.
        bgMusicSource.clip = null;
        int arrLength = effectMusicSources.Length;
        for (int i = 0; i < arrLength; i++)
        {
            effectMusicSources[i].clip = null;
        }
    }
    #endregion

    public static void clearUnuseAudio()
    {
        if (effectMusicSources != null)
        {
            int arrLength = effectMusicSources.Length;
            for (int i = 0; i < arrLength; i++)
            {
                // Drops references to clips on idle sources without unloading the assets.
                if (effectMusicSources[i] != null && null != effectMusicSources[i].clip)
                {
                    if (!effectMusicSources[i].isPlaying)
                        effectMusicSources[i].clip = null;
                }

            }
        }
    }

}
