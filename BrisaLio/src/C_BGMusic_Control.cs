/*
 * Keeps one music source alive across scene loads, looping at a shared 0.5 volume, and lets static
 * callers switch it to the city clip.
 */
using UnityEngine;

public class C_BGMusic_Control : MonoBehaviour {
	
	public AudioSource m_music;
	public AudioClip m_main;
	public AudioClip m_city;
	
	private static C_BGMusic_Control g_Instance;
	
	private static float g_volume = 0.5f;

	void Start () {
        g_Instance = this;
        g_Instance.m_music.loop = true;
        g_Instance.m_music.volume = g_volume;
        DontDestroyOnLoad(this);
    }
	
	public static void ChangeMusic()
	{
        // Needs Start to have run first; any other load name changes nothing.
        if ("TestTask" == Const.LoadName)
        {
            //playmusic
            g_Instance.m_music.clip = g_Instance.m_city;
            g_Instance.m_music.loop = true;
            g_Instance.m_music.volume = g_volume;
            g_Instance.m_music.Play();
        }
        else
        {
        }
	}
}
