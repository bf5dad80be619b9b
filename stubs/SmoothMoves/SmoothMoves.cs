// Stand-in for the SmoothMoves 2D bone animation runtime (BoneAnimation): a small replacement
// written for this project, not the library's code. Only the members src calls. Clips have no
// content: a clip plays for its length (1 s unless a layout gives another), driven by the
// component's Update, then stops (or starts over if it loops). Colours and texture swaps are kept
// as state for the dump and the tests; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SmoothMoves
{
    /// <summary>One clip by name. No frames: only how long it plays and whether it loops.</summary>
    [Serializable]
    public class AnimationClipSM_Lite
    {
        public string animationName;
        public float length = 1f;
        public bool loop;
    }

    /// <summary>A texture swap on one bone: the bone's old atlas texture is drawn with the new one.</summary>
    public struct BoneTextureSwap
    {
        public string boneName, oldAtlasName, oldTextureName, newAtlasName, newTextureName;
        public override string ToString() { return boneName + ": " + oldAtlasName + "/" + oldTextureName + " -> " + newAtlasName + "/" + newTextureName; }
    }

    public class BoneAnimation : MonoBehaviour
    {
        /// <summary>The clips this animation holds. Empty (no layout gave clips): any name plays as a 1 s clip.</summary>
        public List<AnimationClipSM_Lite> mAnimationClips = new List<AnimationClipSM_Lite>();
        public bool updateColors;

        readonly List<BoneTextureSwap> _swaps = new List<BoneTextureSwap>();
        AnimationClipSM_Lite _current;
        float _time;
        bool _playing;

        public Color meshColor { get; private set; } = Color.white;
        /// <summary>The clip last played (null before any); whether it still plays is IsPlaying.</summary>
        public string currentClipName { get { return _current == null ? null : _current.animationName; } }
        public bool isPlaying { get { return _playing; } }
        public IList<BoneTextureSwap> textureSwaps { get { return _swaps.AsReadOnly(); } }

        AnimationClipSM_Lite Find(string clipName)
        {
            if (string.IsNullOrEmpty(clipName)) return null;
            if (mAnimationClips == null || mAnimationClips.Count == 0) return new AnimationClipSM_Lite { animationName = clipName };
            return mAnimationClips.FirstOrDefault(c => c != null && c.animationName == clipName);
        }

        public bool AnimationClipExists(string clipName) { return Find(clipName) != null; }

        public void Play(string clipName)
        {
            var clip = Find(clipName);
            if (clip == null) { Debug.LogWarning("BoneAnimation " + name + ": no clip " + clipName); return; }
            if (_playing && _current != null && _current.animationName == clipName) return;
            _current = clip; _time = 0f; _playing = true;
            Debug.Log("BoneAnimation " + name + ": play " + clipName + (clip.loop ? " (loop)" : ""));
        }

        public bool IsPlaying(string clipName) { return _playing && _current != null && _current.animationName == clipName; }

        public void Stop() { _playing = false; _time = 0f; }

        void Update()
        {
            if (!_playing || _current == null) return;
            _time += Time.deltaTime;
            if (_time < _current.length) return;
            if (_current.loop && _current.length > 0f) _time %= _current.length;
            else _playing = false;
        }

        /// <summary>Tints the whole mesh; the colour is kept for the dump.</summary>
        public void SetMeshColor(Color color) { meshColor = color; }

        /// <summary>A later swap of the same bone and old texture replaces the earlier one.</summary>
        public void SwapBoneTexture(string boneName, string oldAtlasName, string oldTextureName, string newAtlasName, string newTextureName)
        {
            var swap = new BoneTextureSwap { boneName = boneName, oldAtlasName = oldAtlasName, oldTextureName = oldTextureName, newAtlasName = newAtlasName, newTextureName = newTextureName };
            int i = _swaps.FindIndex(s => s.boneName == boneName && s.oldAtlasName == oldAtlasName && s.oldTextureName == oldTextureName);
            if (i >= 0) _swaps[i] = swap; else _swaps.Add(swap);
        }

        /// <summary>Back to the default textures: every swap is undone.</summary>
        public void RestoreTextures() { _swaps.Clear(); }
    }
}
