/*
 * Plays music, sound effects and vibration from one scene instance, which is exposed as _Ins once
 * Start runs. Clips are loaded by name from the Resources sounds folder, and effects play on
 * pooled AudioSources under the SoundList child. The loop and scale methods always use the last
 * source in that pool. Effect methods do nothing when GameData.IsOpenMusic is 0, and vibration
 * does nothing when GameData.IsOpenVibrate is 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameSoundManager : MonoBehaviour
{
    static public GameSoundManager _Ins;
    AudioSource BGMPlayer;
    AudioSource GameBGM;
    List<AudioSource> m_SoundList;
    /// <summary>
    /// Clips keyed by asset name; every lookup indexes this dictionary directly, so an unknown name
    /// throws KeyNotFoundException.
    /// </summary>
    Dictionary<string,AudioClip> m_AudioClip_Dc;
	// Use this for initialization
	void Start () {
        _Ins = this;
        InitSound();
	}

    void InitSound()
    {
        m_AudioClip_Dc = new Dictionary<string, AudioClip>();
        Object[] Obj_Arr = Resources.LoadAll("sounds");
        for (int i=0;i< Obj_Arr.Length; i++)
        {
            // A non-clip asset under sounds would be null here and fail on .name, and Add throws
            // if two clips share a name.
            AudioClip AudioClip = Obj_Arr[i] as AudioClip;
            m_AudioClip_Dc.Add(AudioClip.name,AudioClip);
        }
        m_SoundList = new List<AudioSource>();
        foreach (Transform item in this.transform.Find("SoundList"))
        {
            m_SoundList.Add(item.GetComponent<AudioSource>());
        }
        BGMPlayer = this.transform.Find("BGM").GetComponent<AudioSource>();
        BGMPlayer.Stop();
        GameBGM = this.transform.Find("GameBGM").GetComponent<AudioSource>();

    }
	
    /// <summary>
    /// 震动
    /// </summary>
    public void HandVibrate()
    {
        if (GameData.IsOpenVibrate == 0)
        {
            return;
        }
        Handheld.Vibrate();
    }

	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    public void PlayBGM(string SoundName)
    {
        BGMPlayer.clip = m_AudioClip_Dc[SoundName];
        BGMPlayer.Play();
        GameBGM.Stop();
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    public void PlayGameBGM(string SoundName)
    {
        GameBGM.clip = m_AudioClip_Dc[SoundName];
        GameBGM.Play();
        BGMPlayer.Stop();
    }

    /// <summary>
    /// 关闭背景音乐
    /// </summary>
    public void StopBGM()
    {
        BGMPlayer.Stop();
    }

    /// <summary>
    /// 播放音效
    /// </summary>
    public void PlaySound(string SoundName)
    {
        if (GameData.IsOpenMusic == 0)
        {
            return;
        }
        // Takes the first idle source; when all sources are busy, the sound is dropped rather than
        // cutting one off.
        for (int i=0;i< m_SoundList.Count; i++)
        {
            if (!m_SoundList[i].isPlaying)
            {
                m_SoundList[i].loop = false;
                m_SoundList[i].clip = m_AudioClip_Dc[SoundName];
                m_SoundList[i].Play();
                break;
            }
        }
    }

    /// <summary>
    /// 播放音效
    /// </summary>
    public void PlaySoundType2(string SoundName)
    {
        if (GameData.IsOpenMusic == 0)
        {
            return;
        }
        for (int i = 0; i < m_SoundList.Count; i++) {
            // Returns when any pooled source still holds this clip, even one that has finished,
            // because PlaySound never clears a clip after playback.
            if (m_SoundList[i].clip == m_AudioClip_Dc[SoundName])
            {
                return;
            }
        }
        PlaySound(SoundName);
    }

    /// <summary>
    /// 循环播放音效
    /// </summary>
    public void PlaySoundLoop(string SoundName, bool ISLoop)
    {
        if (GameData.IsOpenMusic == 0)
        {
            return;
        }
        // The last pooled source, which PlaySound may also pick while it is idle.
        AudioSource LoopPlayer = m_SoundList[m_SoundList.Count - 1];
        if (ISLoop)
        {
            LoopPlayer.clip = m_AudioClip_Dc[SoundName];
            LoopPlayer.loop = true;
            LoopPlayer.Play();
        }
        else
        {
            // Turning looping off lets the current pass finish instead of stopping it.
            LoopPlayer.loop = false;
        }
    }


    public void PlayScaleSound(int playerID) {
        if (GameData.IsOpenMusic == 0)
        {
            return;
        }
        AudioSource LoopPlayer = m_SoundList[m_SoundList.Count - 1];
        if (LoopPlayer == null) {
            return;
        }
        // The first call starts the one-shot intro; later calls return while the intro plays, and
        // once it has ended the looping clip starts. Example: intro playing gives return; intro
        // finished gives a switch to scale_loop with loop on.
        if (LoopPlayer.clip != m_AudioClip_Dc["scale_intro"] && LoopPlayer.clip != m_AudioClip_Dc["scale_loop"]) {
            LoopPlayer.clip = m_AudioClip_Dc["scale_intro"];
            LoopPlayer.loop = false;
            LoopPlayer.Play();
        }
        if (LoopPlayer.clip == m_AudioClip_Dc["scale_loop"]) {
            return;
        }
        if (LoopPlayer.clip == m_AudioClip_Dc["scale_intro"]) {
            if (LoopPlayer.isPlaying) {
                return;
            }
            LoopPlayer.clip = m_AudioClip_Dc["scale_loop"];
            LoopPlayer.loop = true;
            LoopPlayer.Play();
        }
    }

    public void StopScaleSound(int playerID) {
        AudioSource LoopPlayer = m_SoundList[m_SoundList.Count - 1];
        // Clearing the clip makes the next PlayScaleSound start again from the intro.
        LoopPlayer.clip = null;
        LoopPlayer.Stop();
    }

}
