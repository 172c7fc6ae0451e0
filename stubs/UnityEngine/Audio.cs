// Stand-in for UnityEngine's audio: clips carry only their length; sources track play state against unscaled real time (no sound).
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        private AudioClip()
        {
        }

        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length => frequency > 0 ? (float)samples / frequency : 0f;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.samples = lengthSamples;
            clip.channels = channels;
            clip.frequency = frequency;
            return clip;
        }
    }

    public class AudioSource : Behaviour
    {
        private AudioClip clip_;
        private float volume_ = 1f;
        private float pitch_ = 1f;
        // Play state is [NonSerialized] so Instantiate does not copy it.
        [NonSerialized] private bool playing;
        [NonSerialized] private bool paused;
        [NonSerialized] private float position;      // clip seconds played at syncTime
        [NonSerialized] private float syncTime;      // Time.realtimeSinceStartup of the last sync
        [NonSerialized] private float oneShotEnd = float.NegativeInfinity;

        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;

        public AudioClip clip
        {
            get { return clip_; }
            set
            {
                clip_ = value;
                playing = false;
                paused = false;
                position = 0f;
            }
        }

        public float volume
        {
            get { return volume_; }
            set { volume_ = Mathf.Clamp01(value); }
        }

        public float pitch
        {
            get { return pitch_; }
            set
            {
                Sync();
                pitch_ = Mathf.Clamp(value, -3f, 3f);
            }
        }

        // Playback position in the clip, in seconds.
        public float time
        {
            get
            {
                Sync();
                if (clip_ == null || clip_.length <= 0f)
                {
                    return 0f;
                }
                return loop ? position % clip_.length : Mathf.Min(position, clip_.length);
            }
            set
            {
                Sync();
                position = Mathf.Max(0f, value);
            }
        }

        public bool isPlaying
        {
            get
            {
                if (Time.realtimeSinceStartup < oneShotEnd)
                {
                    return true;
                }
                if (clip_ == null || !playing || paused)
                {
                    return false;
                }
                Sync();
                return loop || position < clip_.length;
            }
        }

        private void Sync()
        {
            float now = Time.realtimeSinceStartup;
            if (playing && !paused)
            {
                position += (now - syncTime) * Mathf.Abs(pitch_);
            }
            syncTime = now;
        }

        // Starts the clip from the beginning.
        public void Play()
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            playing = true;
            paused = false;
            position = 0f;
            syncTime = Time.realtimeSinceStartup;
        }

        public void Stop()
        {
            playing = false;
            paused = false;
            position = 0f;
            oneShotEnd = float.NegativeInfinity;
        }

        public void Pause()
        {
            Sync();
            paused = true;
        }

        public void UnPause()
        {
            Sync();
            paused = false;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (clip == null || !isActiveAndEnabled)
            {
                return;
            }
            float p = Mathf.Abs(pitch_);
            float end = p > 0f ? Time.realtimeSinceStartup + clip.length / p : float.PositiveInfinity;
            oneShotEnd = Mathf.Max(oneShotEnd, end);
        }
    }
}
