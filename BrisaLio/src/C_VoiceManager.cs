/*
 * Plays voice clips one at a time from a queue. Update starts the head clip whenever nothing is
 * playing. Once g_endvoice is raised, Update publishes the clip's name in g_endvoicename so its
 * bubble can reset. StartVoice interrupts playback, clears the queue and enqueues the chosen clip
 * after half a second.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_VoiceManager : MonoBehaviour {

	List<string> m_voices = new List<string>();
	public static bool g_quxiao;
	string m_voicing = string.Empty;
	public static bool g_isauto;
	public static bool g_voicing = false;
	public static bool g_endvoice = false;
	public static string g_endvoicename = string.Empty;
	string playevoice = string.Empty;

	void Start()
	{

	}

	void Update()
	{
		if(!g_voicing)
		{
			if(m_voices.Count > 0)
			{
				m_voicing = m_voices[0];
				LocalApi.StartPlayingByAudioInfo(m_voicing);
				m_voices.RemoveAt(0);
				g_voicing = true;
			}
		}
		if(g_endvoice)
		{
			g_endvoice = false;
			g_voicing = false;
			g_endvoicename = m_voicing;
			m_voicing = string.Empty;
		}
	}

	public void AddVoice(string voicename)
	{
		m_voices.Add(voicename);
	}

	public void StartVoice(string voicename)
	{
		LocalApi.StopPlaying();
		m_voices.Clear();
		playevoice = voicename;
		g_voicing = false;
		// The interrupted clip's name is published so its bubble stops animating.
		g_endvoicename = m_voicing;
		m_voicing = string.Empty;
		Invoke("PlayVoice",0.5f);
	}

	public void PlayVoice()
	{
		m_voices.Add(playevoice);
	}

	public void StopVoice(string voicename)
	{
		LocalApi.StopPlaying();
		// The next Update sees this flag, frees the player and publishes the finished name.
		g_endvoice = true;
	}
}
