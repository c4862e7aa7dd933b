// Stand-in for the Unity engine: AudioClip, AudioSource and AudioMixer, kept as plain state (nothing
// is heard).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary> A sound asset: only its length in seconds. </summary>
    public class AudioClip : Object
    {
        float clipLength;

        public float length
        {
            get { return clipLength; }
        }

        /// <summary> Host side: a clip of the given name and length. </summary>
        public static AudioClip Create(string name, float length)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.clipLength = length;
            return clip;
        }
    }

    /// <summary> Plays from Play until its clip's length has passed in game time, or Stop. </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        [NonSerialized]
        bool playing;
        [NonSerialized]
        float startTime;
        [NonSerialized]
        AudioClip playingClip;

        public bool isPlaying
        {
            get
            {
                if (!playing || !clip || clip != playingClip || clip.length <= 0f)
                {
                    return false;
                }
                return Time.time - startTime < clip.length;
            }
        }

        /// <summary> Starts the clip from its beginning; a disabled or inactive source does not play. </summary>
        public void Play()
        {
            if (!isActiveAndEnabled)
            {
                return;
            }
            playing = true;
            playingClip = clip;
            startTime = Time.time;
        }

        public void Stop()
        {
            playing = false;
        }

        void OnDisable()
        {
            playing = false;
        }
    }
}

namespace UnityEngine.Audio
{
    /// <summary> Exposed mixer values kept by name. </summary>
    public class AudioMixer : Object
    {
        Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        /// <summary> Whether name was set; value is 0 when it was not. </summary>
        public bool GetFloat(string name, out float value)
        {
            return values.TryGetValue(name, out value);
        }

        protected internal override Object CloneAsset()
        {
            AudioMixer copy = (AudioMixer)base.CloneAsset();
            copy.values = new Dictionary<string, float>(values);
            return copy;
        }
    }
}
