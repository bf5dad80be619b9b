// Stand-in for Unity's audio (AudioSource, AudioClip, AudioListener and UnityEngine.Audio's mixer,
// groups and snapshots): a small replacement written for this project. No sound is made: each play
// and stop is logged, and the sources keep their state (clip, loop, isPlaying, mixer group).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A blank clip: a name and, when known, a length in seconds (0 = unknown).</summary>
    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        AudioClip _clip;
        Audio.AudioMixerGroup _group;
        public AudioClip clip { get { return _clip; } set { _clip = value; } }
        public Audio.AudioMixerGroup outputAudioMixerGroup { get { return _group; } set { _group = value; } }
        public bool loop;
        public bool playOnAwake = true;
        public float volume = 1f;
        public bool mute;

        bool playing;
        float startedAt;
        readonly List<float> oneShotsEnd = new List<float>();

        /// <summary>Played until Stop; a clip of known length that does not loop ends after that length.</summary>
        public bool isPlaying
        {
            get
            {
                oneShotsEnd.RemoveAll(t => t <= Time.time);
                bool main = playing && _clip != null && (loop || _clip.length <= 0 || Time.time - startedAt < _clip.length);
                return main || oneShotsEnd.Count > 0;
            }
        }

        string Where { get { return (_group != null ? _group.name + " " : "") + "on " + name; } }

        void OnEnable() { if (playOnAwake && _clip != null) Play(); }
        void OnDisable() { playing = false; oneShotsEnd.Clear(); }

        public void Play()
        {
            if (_clip == null) return;
            playing = true;
            startedAt = Time.time;
            Debug.Log("[audio] play " + _clip.name + (loop ? " (loop) " : " ") + Where);
        }

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) return;
            if (clip.length > 0) oneShotsEnd.Add(Time.time + clip.length);
            Debug.Log("[audio] play " + clip.name + " " + Where);
        }

        public void Stop()
        {
            bool was = isPlaying;
            playing = false;
            oneShotsEnd.Clear();
            if (was) Debug.Log("[audio] stop " + Where);
        }

        public void Pause() { if (playing) Debug.Log("[audio] pause " + Where); playing = false; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; internal set; }
        internal string path;
    }

    /// <summary>
    /// A mixer asset. The real one comes from the editor; this blank one holds each group a path
    /// names (made on first lookup, then kept) and exposes each parameter it is asked for, at 0 dB.
    /// </summary>
    public class AudioMixer : Object
    {
        readonly List<AudioMixerGroup> groups = new List<AudioMixerGroup>();
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public AudioMixerGroup[] FindMatchingGroups(string subPath)
        {
            var found = groups.Where(g => g.path == subPath || g.path.EndsWith("/" + subPath) || g.path.StartsWith(subPath + "/")).ToArray();
            if (found.Length > 0) return found;
            var made = new AudioMixerGroup { name = subPath.Substring(subPath.LastIndexOf('/') + 1), path = subPath, audioMixer = this };
            groups.Add(made);
            return new[] { made };
        }

        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) { values.TryGetValue(name, out value); return true; }
        public bool ClearFloat(string name) { return values.Remove(name); }
    }

    public class AudioMixerSnapshot : Object
    {
        /// <summary>The snapshot most recently transitioned to.</summary>
        public static AudioMixerSnapshot Current { get; private set; }
        public void TransitionTo(float timeToReach)
        {
            Current = this;
            Debug.Log("[audio] snapshot " + name + " over " + timeToReach.ToString(System.Globalization.CultureInfo.InvariantCulture) + "s");
        }
    }
}
