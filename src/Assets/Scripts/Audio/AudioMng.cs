/*
 * Plays background music and sound effects from a clip list indexed by the EAudioClip number. One
 * source loops music after an optional delay, and the other plays effects one-shot, so several
 * effects can overlap. Awake registers the first instance as Instance, and Start applies the saved
 * mute settings from PlayerData to both sources.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDeclare;

public class AudioMng : MonoBehaviour
{
    public static AudioMng Instance = null;

    public List<AudioClip> m_clipList = new List<AudioClip>();  //one clip per EAudioClip
    public AudioSource m_bgmSource;     //the one music source
    public AudioSource m_effectSource;  //effects, once each

    public void playClipLoopBgm(EAudioClip clip, float delaySeconds)
    {
        m_bgmSource.clip = m_clipList[(int)clip];
        m_bgmSource.loop = true;
        m_bgmSource.PlayDelayed(delaySeconds);
    }

    public void playClipOnceEffect(EAudioClip clip)
    {
        m_effectSource.PlayOneShot(m_clipList[(int)clip]);
    }

    public void toggleMainAudio(ESoundState state)
    {
        m_bgmSource.mute = state == ESoundState.e_close;
    }

    public void toggleEffectAudio(ESoundState state)
    {
        m_effectSource.mute = state == ESoundState.e_close;
    }

    void Awake()
    {
        // A second AudioMng only logs the error and Instance keeps the first one, but the second
        // still runs its own Start.
        if (Instance != null)
        {
            Debug.LogError("Instance != null");
            return;
        }
        Instance = this;
    }

    void Start()
    {
        toggleMainAudio(PlayerData.getSoundSetting());
        toggleEffectAudio(PlayerData.getEffectSoundSetting());
    }
}
