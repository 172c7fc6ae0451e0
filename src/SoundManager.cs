/*
 * Plays one-shot effects through a pool of AudioSources found on a container, loops through a
 * separate source, and runs main music and an ambience track on two more sources, with the two
 * volume settings kept in PlayerPrefs. The volume setters set the mute flags that gate most
 * playback methods, toggle on and off button objects, and write the saved value. Music switches
 * combine a stack of requested clips with Invoke and InvokeRepeating timers: a fade-down repeats
 * every second, a delayed callback swaps the clip and starts a fade-up, and a further delayed call
 * cancels that fade-up. previousMusicVolume, previousTime and previousClip are shared by these
 * timers, so starting a new switch changes what a pending one reads. Awake keeps the first
 * instance and destroys the game objects of later ones.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class SoundManager : MonoBehaviour
{
    static SoundManager instance = null;
    /// <summary>
    /// One pending music request; checkEventClipInStack matches entries by clip alone.
    /// </summary>
    class MusicChangerClass
    {
        public AudioClip clip;
        float time;
        public MusicChangerClass(AudioClip c, float t)
        {
            clip = c;
            time = t;
        }
    }

    public static SoundManager Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Base pitches that slowMusic scales and resetTimeOfMusic restores; each play path that sets a
    /// pitch records it here.
    /// </summary>
    float originalMusicPitch,originalAmbiencePitch;
    bool efxMuted,musicMuted;
    /// <summary>
    /// Volume and duration captured when a switch starts; both fade directions derive their
    /// per-second step from them.
    /// </summary>
    float previousMusicVolume,previousTime;
    AudioClip previousClip;
    /// <summary>
    /// Awake picks it at random and SecuencialMusic advances it before playing, so the first track
    /// is the one after the random pick.
    /// </summary>
    int musicIndex;

    [Tooltip("Container object with a lot of AudioSources for manage the sound Effects.")]
    [SerializeField]
    GameObject efxSourcesContainer;
    /// <summary>
    /// Every AudioSource component on the container object itself forms the pool that one-shot
    /// effects share.
    /// </summary>
    AudioSource[] efxSource;

    [Tooltip("Container for sound effects but looped.")]
    [SerializeField]
    AudioSource loopingEfxSource;

    [Tooltip("Drag a reference to the audio source which will play the music.")]
    [SerializeField]
    AudioSource musicSource;

    [Tooltip("Drag a reference to the audio source which will play the ambience music/effects.")]
    [SerializeField]
    AudioSource ambienceMusicSource;

    [Tooltip("Base musics for the primary music source.")]
    [SerializeField]
    AudioClip[] musics;

    [Tooltip("Ambience sound track.")]
    [SerializeField]
    AudioClip ambient_music;

    [Tooltip("Music for boss appareance")]
    [SerializeField]
    AudioClip boss_music;

    [Tooltip("Buttons which has to change on order to the volume, in this case of music.")]    
    [SerializeField]
    GameObject[] musicButtons;
    [SerializeField]
    GameObject[] effectsButtons;
    [SerializeField]
    GameObject[] musicOffButtons;
    [SerializeField]
    GameObject[] effectsOffButtons;

    /// <summary>
    /// Requests are pushed by ChangeMusicTrack and popped by the Back methods; a clip still on the
    /// stack keeps the music from switching back.
    /// </summary>
    Stack<MusicChangerClass> changeMusicEvent= new Stack<MusicChangerClass>();

    //for scales
    //0->C,2->D,4->E,5->F,7->G,9->A,11->B
    int actualNote=-2;

    /// <summary>
    /// Shared by the Randomize methods and SecuencialMusic; PlaySingle uses its own fixed range of
    /// .85 to 1.15 instead.
    /// </summary>
    [SerializeField]
    private float lowPitchRange = .95f;             //The lowest a sound effect will be randomly pitched.
    [SerializeField]
    private float highPitchRange = 1.05f;			//The highest a sound effect will be randomly pitched.

    void Awake()
    {
        // Destroying the whole game object removes any other components on it too; the return
        // keeps a duplicate from touching the instance or loading data.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        instance = this;

        efxSource = efxSourcesContainer.GetComponents<AudioSource>();
        musicIndex = Random.Range(0, musics.Length);

        // Goes through the public setters, so buttons and mute flags match the stored volumes; a
        // missing key means full volume 1.
        LoadData();
    }
    // Use this for initialization
    void Start()
    {
        
    }

    void LoadData()
    {


        if (PlayerPrefs.HasKey("MusicVolume"))
            setMusicVolume(PlayerPrefs.GetFloat("MusicVolume"));
        else setMusicVolume(1f);
        if (PlayerPrefs.HasKey("EffectsVolume"))
            setEffectsVolume(PlayerPrefs.GetFloat("EffectsVolume"));
        else setEffectsVolume(1f);
    }

    void SaveData(SoundType type)
    {
        switch (type)
        {
            case SoundType.Music:
                PlayerPrefs.SetFloat("MusicVolume", musicSource.volume);
                break;
            case SoundType.Effects:
                // Source 0 stands for the whole pool because setEffectsVolume has just given every
                // pool source the same value.
                PlayerPrefs.SetFloat("EffectsVolume", efxSource[0].volume);
                break;
        }

    }

    #region volumeOptions
    /// <summary>
    /// Any value above zero unmutes and zero or below mutes; the activation event fires only when
    /// the music source was silent before.
    /// </summary>
    public void setMusicVolume(float vol)
    {
        if (vol > 0)
        {
            if(musicSource.volume==0)
                Analytics.CustomEvent("MusicActivated");
            for (int i = 0; i < musicButtons.Length; i++)
                musicButtons[i].SetActive(true);
            for (int i = 0; i < musicOffButtons.Length; i++)
                musicOffButtons[i].SetActive(false);
            musicMuted = false;
            // Only a stopped track starts; a playing one goes on at the new volume.
            if (!musicSource.isPlaying)
                musicSource.Play();
        }
        else
        {
            // Sent on every call that mutes, including the one LoadData makes when the stored
            // volume is zero.
            Analytics.CustomEvent("MusicMuted");
            for (int i = 0; i < musicButtons.Length; i++)
                musicButtons[i].SetActive(false);
            for (int i = 0; i < musicOffButtons.Length; i++)
                musicOffButtons[i].SetActive(true);
            musicMuted = true;
        }
        // Stops running fade repeats so they do not drift the volume away from the value set next;
        // a pending delayed clip swap is not cancelled.
        CancelAllInvokes();
        musicSource.volume = vol;
        // Ambience follows music at 18 percent: volume 1 gives 0.18, volume 0 silences it.
        ambienceMusicSource.volume = 0.18f * musicSource.volume;
        SaveData(SoundType.Music);
    }

    public void setEffectsVolume(float vol)
    {
        if (vol > 0)
        {
            // The looping source's volume serves as the previous effects setting for deciding
            // whether to send the activation event.
            if(loopingEfxSource.volume==0)
                Analytics.CustomEvent("SoundsActivated");
            for (int i = 0; i < effectsButtons.Length; i++)
                effectsButtons[i].SetActive(true);
            for (int i = 0; i < effectsOffButtons.Length; i++)
                effectsOffButtons[i].SetActive(false);
            efxMuted = false;

        }
        else
        {
            Analytics.CustomEvent("SoundsMuted");
            for (int i = 0; i < effectsButtons.Length; i++)
                effectsButtons[i].SetActive(false);
            for (int i = 0; i < effectsOffButtons.Length; i++)
                effectsOffButtons[i].SetActive(true);
            efxMuted = true;
        }
        // The value lands on every pool source and the looping source, but later one-shot calls
        // overwrite a pool source's volume with their own.
        for (int i = 0; i < efxSource.Length; i++)
            efxSource[i].volume = vol;
        loopingEfxSource.volume = vol;

        SaveData(SoundType.Effects);
    }
    #endregion
    /// <summary>
    /// Restores and stops the previous clip, restores base pitches, then starts the next sequential
    /// track and a random ambience clip; pending fade timers are not cancelled here.
    /// </summary>
    public void Reset()
    {
        changeMusicEvent.Clear();
        musicSource.clip = previousClip;
        if (!musicMuted)
            musicSource.Play();
        StopMusic();
        StopLoopSfx();
        StopSfx();
        resetTimeOfMusic();
        StopMusic();
        SecuencialMusic(musics);
        RandomizeAmbienceMusic(ambient_music);
    }

    #region soundAPI
    /// <summary>
    /// A positive delay defers the whole call to a coroutine that calls back with delay 0.
    /// </summary>
    public void PlaySingle(AudioClip clip,float volume = 50,bool randomPitch=false,float delay=0) {
        if (delay > 0)
            StartCoroutine(PlaySingleDelayed(clip, volume, randomPitch, delay));
        else {
            int channel = 0;
            if (clip != null && !efxMuted)
            {
                // Takes the first idle pool source, or the last one if all are busy.
                channel = checkAvailableChannel(channel);
                efxSource[channel].clip = clip;
                if (randomPitch)
                    efxSource[channel].pitch = Random.Range(.85f, 1.15f);
                else efxSource[channel].pitch = 1;
                // The volume argument is a percentage: the default 50 becomes 0.5 and replaces
                // that source's current volume.
                efxSource[channel].volume = volume / 100; ;
                efxSource[channel].Play();
            }
        }

    }
    IEnumerator PlaySingleDelayed(AudioClip clip, float volume = 50, bool randomPitch = false, float delay = 0)
    {
        yield return new WaitForSeconds(delay);
        PlaySingle(clip, volume, randomPitch,0);
        yield return null;
    }
    /// <summary>
    /// Scans recursively from the given index for a source that is not playing. With three sources
    /// all busy it returns 2, so the last source is cut off and reused.
    /// </summary>
    int checkAvailableChannel(int channel)
    {
        if (channel < efxSource.Length)
        {
            if (efxSource[channel].isPlaying)
                return checkAvailableChannel(channel + 1);
            else return channel;
        }
        else return channel-1;
    }
    /// <summary>
    /// Uses the percentage argument instead of the saved music volume, and takes the current pitch
    /// as the new base pitch.
    /// </summary>
    public void PlaySingleMusic(AudioClip clip,float volume = 50)
    {
        if (clip != null && !musicMuted)
        {
            musicSource.clip = clip;
            musicSource.volume = volume / 100;
            originalMusicPitch = musicSource.pitch;
            musicSource.Play();
        }
    }
    public void PlaySingleAmbienceMusic(AudioClip clip)
    {
        // Ambience is gated by the effects mute flag, not the music one.
        if (clip != null && !efxMuted)
        {
            ambienceMusicSource.clip = clip;
            originalAmbiencePitch = ambienceMusicSource.pitch;
            ambienceMusicSource.Play();
        }
    }

    public void PlaySingleLoopEfx(AudioClip clip, float volume = 50)
    {
        if (clip != null && !efxMuted)
        {
            loopingEfxSource.clip = clip;
            loopingEfxSource.volume = volume / 100;
            loopingEfxSource.Play();
        }
    }

    public void StopSfx() {
        for (int i = 0; i < efxSource.Length; i++)
            efxSource[i].Stop();
    }

    public void StopLoopSfx()
    {
        loopingEfxSource.Stop();
    }

    public void StopMusic() {
        musicSource.Stop();
        ambienceMusicSource.Stop();        
    }
    /// <summary>
    /// Plays on the given channel even if it is busy, with a random clip and a random pitch between
    /// the configured bounds.
    /// </summary>
    public void RandomizeSfx(float volume = 50, int channel = 0, params AudioClip[] clips)
    {
        if (clips.Length > 0 && clips != null && !efxMuted)
        {
            int rand = Random.Range(0, clips.Length);
            float randomPitch = Random.Range(lowPitchRange, highPitchRange);
            efxSource[channel].pitch = randomPitch;
            efxSource[channel].clip = clips[rand];
            efxSource[channel].volume = volume / 100;
            efxSource[channel].Play();
        }
    }
    public void RandomizeLoopingSfx(params AudioClip[] clips)
    {
        if (clips.Length > 0 && clips != null && !efxMuted)
        {
            int rand = Random.Range(0, clips.Length);
            float randomPitch = Random.Range(lowPitchRange, highPitchRange);
            loopingEfxSource.pitch = randomPitch;
            loopingEfxSource.clip = clips[rand];
            loopingEfxSource.Play();
        }
    }

    /// <summary>
    /// Advances and wraps the index: with three tracks, index 2 moves to 0. It records the clip as
    /// previousClip for Reset and BackToPrevMusic.
    /// </summary>
    void SecuencialMusic(AudioClip[] clips)
    {
        if(clips.Length > 0 && clips != null)
        {
            musicIndex = (musicIndex + 1) %clips.Length;
            float randomPitch = Random.Range(lowPitchRange, highPitchRange);
            musicSource.pitch = randomPitch;
            originalMusicPitch = musicSource.pitch;
            musicSource.clip = clips[musicIndex];
            previousClip = musicSource.clip;
            musicSource.Play();
        }
    }

    /// <summary>
    /// Like SecuencialMusic but picks any track, so the same one can repeat.
    /// </summary>
    public void RandomizeMusic(params AudioClip[] clips)
    {
        if (clips.Length > 0 && clips != null)
        {
            int rand = Random.Range(0, clips.Length);
            float randomPitch = Random.Range(lowPitchRange, highPitchRange);
            musicSource.pitch = randomPitch;
            originalMusicPitch = musicSource.pitch;
            musicSource.clip = clips[rand];
            previousClip = musicSource.clip;
            musicSource.Play();
        }
    }
    public void RandomizeAmbienceMusic(params AudioClip[] clips)
    {
        if (clips.Length > 0 && clips != null)
        {
            int rand = Random.Range(0, clips.Length);
            float randomPitch = Random.Range(lowPitchRange, highPitchRange);
            ambienceMusicSource.pitch = randomPitch;
            originalAmbiencePitch = ambienceMusicSource.pitch;
            ambienceMusicSource.clip = clips[rand];
            ambienceMusicSource.Play();
        }
    }

    /// <summary>
    /// A clip already waiting on the stack only gets pushed again, with no new fade. Otherwise the
    /// current volume, duration and clip are captured for the fades, and after time seconds the
    /// swap callback loads boss_music, whatever clip was passed.
    /// </summary>
    public void ChangeMusicTrack(AudioClip audio, float time=0)
    {
        MusicChangerClass newMusicChange = new MusicChangerClass(audio, time);
        if (!checkEventClipInStack(newMusicChange))
        {
            previousMusicVolume = musicSource.volume;
            previousTime = time;
            previousClip = musicSource.clip;
            if (audio != null)
                musicSource.clip = audio;
            // Each step lowers volume by previousMusicVolume / time once per second: volume 1 over
            // 4 seconds drops 0.25 per second. A time of 0 changes it all in one step.
            InvokeRepeating("ProgresivelyVolumeDownMainMusic", 0, 1);
            Invoke("StopDownBeginsUpBoss", time);
        }
        // Pushed in both branches, so each request needs its own Back call before the clip leaves
        // the stack.
        changeMusicEvent.Push(newMusicChange);
    }
    /// <summary>
    /// Compares clip references only; the time each entry holds plays no part.
    /// </summary>
    bool checkEventClipInStack(MusicChangerClass eventName)
    {
        foreach (MusicChangerClass _ in changeMusicEvent)
            if (_.clip == eventName.clip)
                return true;
        return false;
    }
    /// <summary>
    /// Empties the whole stack and fades to the next sequential track, reusing the volume captured
    /// by the last ChangeMusicTrack call.
    /// </summary>
    public void BackToMainMusic(float time=0)
    {
        changeMusicEvent.Clear();
        previousTime = time;
        InvokeRepeating("ProgresivelyVolumeDownMainMusic", 0, 1);
        Invoke("StopDownBeginsUpRandomMusic", time);
    }
    public void BackToRandMusic(float time=0)
    {
        // Requires a matching earlier ChangeMusicTrack; Pop on an empty stack throws
        // InvalidOperationException.
        MusicChangerClass castedClip = changeMusicEvent.Pop();
        // If the same clip was requested more than once, music changes only when its last entry is
        // popped.
        if (!checkEventClipInStack(castedClip))
        {
            previousTime = time;
            InvokeRepeating("ProgresivelyVolumeDownMainMusic", 0, 1);
            Invoke("StopDownBeginsUpRandomMusic", time);
        }
    }
    /// <summary>
    /// Same as BackToRandMusic, except the swap restores previousClip instead of advancing the
    /// sequence.
    /// </summary>
    public void BackToPrevMusic(float time = 0)
    {
        MusicChangerClass castedClip = changeMusicEvent.Pop();
        if (!checkEventClipInStack(castedClip))
        {
            previousTime = time;
            InvokeRepeating("ProgresivelyVolumeDownMainMusic", 0, 1);
            Invoke("StopDownBeginsUpPrev", time);
        }
    }

    void ProgresivelyVolumeDownMainMusic()
    {
        musicSource.volume -= previousTime > 0 ? previousMusicVolume / previousTime : previousMusicVolume;
    }
    void StopProgresiveDownFunctions()
    {
        CancelInvoke("ProgresivelyVolumeDownMainMusic");
    }

    private void StopProgresiveUpFunctions()
    {
        CancelInvoke("ProgresivelyVolumeUpMainMusic");
    }
    void StopUpBeginsDown()
    {
        CancelInvoke("ProgresivelyVolumeUpMainMusic");
        InvokeRepeating("ProgresivelyVolumeUpMainMusic", 0, 1);
        Invoke("StopProgresiveUpFunctions", previousTime);
    }
    /// <summary>
    /// Fires when the fade-down time is over. The cancel of the fade-down is scheduled rather than
    /// called directly, and the fade-up then runs for previousTime seconds.
    /// </summary>
    void StopDownBeginsUpBoss()
    {
        musicSource.clip = boss_music;
        if(!musicMuted)
            musicSource.Play();
        Invoke("StopProgresiveDownFunctions", 0);
        InvokeRepeating("ProgresivelyVolumeUpMainMusic", 0, 1);
        Invoke("StopProgresiveUpFunctions", previousTime);
    }
    void StopDownBeginsUpPrev()
    {
        
        musicSource.clip = previousClip;
        if (!musicMuted)
            musicSource.Play();
        Invoke("StopProgresiveDownFunctions", 0);
        InvokeRepeating("ProgresivelyVolumeUpMainMusic", 0, 1);
        Invoke("StopProgresiveUpFunctions", previousTime);
    }
    /// <summary>
    /// Next sequential track, with a new random pitch that becomes the base pitch.
    /// </summary>
    void StopDownBeginsUpRandomMusic()
    {
        SecuencialMusic(musics);
        Invoke("StopProgresiveDownFunctions", 0);
        InvokeRepeating("ProgresivelyVolumeUpMainMusic", 0, 1);
        Invoke("StopProgresiveUpFunctions", previousTime);
    }

    /// <summary>
    /// Cancels both fade repeats and any pending cancel-of-fade-up, but not the delayed clip swap
    /// callbacks.
    /// </summary>
    void CancelAllInvokes()
    {
        StopProgresiveDownFunctions();
        StopProgresiveUpFunctions();
        CancelInvoke("ProgresivelyVolumeUpMainMusic");
    }

    /// <summary>
    /// Same step as the fade-down, so a full cycle returns to roughly the captured volume.
    /// </summary>
    void ProgresivelyVolumeUpMainMusic()
    {
        musicSource.volume += previousTime > 0 ? previousMusicVolume / previousTime : previousMusicVolume;
    }

    public void PlayWithNoteAuto(AudioClip audio, int module = 7)
    {
        // Plays first, then advances, so the first call uses note -2.
        PlayWithNote(audio, actualNote % module);
        actualNote++;
    }
    /// <summary>
    /// The pitch is 2 raised to note/24: note 12 gives about 1.414, note -2 about 0.944. The mute
    /// flag and null clip are not checked here, and the source keeps its current volume.
    /// </summary>
    public void PlayWithNote(AudioClip audio, int note)
    {
        int channel = checkAvailableChannel(0);
        efxSource[channel].clip = audio;
        float f = Mathf.Pow(2, (note)/ 24f);
        efxSource[channel].pitch = f;
        efxSource[channel].Play();
    }
    public void resetIncrementalNote()
    {
        actualNote = -2;
    }
    public void slowMusic(float increment)
    {
        // Only factors strictly between 0.6 and 1 apply: 0.8 with a base of 1.02 gives 0.816;
        // other values leave pitch as it is.
        if (increment > .6f && increment < 1f)
        {
            musicSource.pitch = increment * originalMusicPitch;
            ambienceMusicSource.pitch = increment * originalAmbiencePitch;
        }
    }
    public void resetTimeOfMusic()
    {
        musicSource.pitch = originalMusicPitch;
        ambienceMusicSource.pitch = originalAmbiencePitch;
    }
    #endregion
}
