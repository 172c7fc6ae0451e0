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

        /// <summary>
        /// stream is ignored and the clip holds no sample data; in Unity a streamed clip gets its
        /// data on the fly from a read callback.
        /// </summary>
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
        [NonSerialized] private float position;      // clip seconds played at syncTime
        [NonSerialized] private float syncTime;      // Time.realtimeSinceStartup of the last sync

        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;

        public AudioClip clip
        {
            get { return clip_; }
            set
            {
                clip_ = value;
                playing = false;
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

        public bool isPlaying
        {
            get
            {
                if (clip_ == null || !playing)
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
            if (playing)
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
            position = 0f;
            syncTime = Time.realtimeSinceStartup;
        }

        public void Stop()
        {
            playing = false;
            position = 0f;
        }
    }
}
