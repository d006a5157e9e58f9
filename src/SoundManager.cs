/*
 * Plays looping background music and one-shot effects from Resources/Audio. Both sources join
 * SetManager.audioList and take its mute setting on Awake. PlayBGM re-reads that setting each
 * time.
 */
using UnityEngine;

/// <summary>
/// 背景音乐和音效
/// </summary>
public class SoundManager : SingleMono<SoundManager>
{
    public AudioSource musicAudioCSource;
    public AudioSource audioSource;

    public float BGMVolume
    {
        get { return musicAudioCSource.volume; }
        set { musicAudioCSource.volume = value; }
    }

    protected override void Awake()
    {
        base.Awake();
        musicAudioCSource.loop = true;
        SetManager.Instance.audioList.Add(musicAudioCSource);
        SetManager.Instance.audioList.Add(audioSource);
        // Both sources take the current mute setting before anything plays.
        musicAudioCSource.mute = audioSource.mute = SetManager.Instance.SoundMute;
    }

    AudioClip Load(string name)
    {
        return ResManager.Instance.LoadPrefab("Audio/" + name) as AudioClip;
    }

    public void PlayBGM(string name)
    {
        // The new clip is assigned first; the overload below then decides to play or stop.
        musicAudioCSource.clip = Load(name);
        PlayBGM();
    }

    /// <summary>
    /// 重新播放当前背景音乐，静音时不播
    /// </summary>
    public void PlayBGM()
    {
        // Reading the setting here keeps music in step with changes made since Awake.
        musicAudioCSource.mute = SetManager.Instance.SoundMute;
        if (musicAudioCSource.mute)
            musicAudioCSource.Stop();
        else
            musicAudioCSource.Play();
    }

    public void StopBGM()
    {
        musicAudioCSource.Stop();
    }

    public void PlayAudio(string name)
    {
        // Effects share one source, so a new effect cuts off the previous one.
        audioSource.clip = Load(name);
        audioSource.Play();
    }
}
