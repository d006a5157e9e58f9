// Stand-in for the Unity engine (UnityEngine): not Unity's code; only the members this game calls. Assets, data-only components (no sound, no physics, no rendering), attributes, KeyCode.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // ---- assets the host creates ----
    public class Sprite : Object { }

    public class AudioClip : Object
    {
        public AudioClip() { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Material() { }
        public void SetColor(string propertyName, Color value) => colors[propertyName] = value;
        /// <summary>The colour last set; clear (0,0,0,0) if never set.</summary>
        public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out var c) ? c : default;
    }

    // ---- components as data ----
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }

        /// <summary>No sound: isPlaying stays true until Stop (a disabled source can't play, as in Unity).</summary>
        public void Play()
        {
            if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            isPlaying = true;
        }
        public void Stop() { isPlaying = false; }

        /// <summary>A source with a clip plays when it is enabled (Unity's play on awake).</summary>
        internal override void EngineEnabled() { if (clip != null) isPlaying = true; }
        internal override void EngineDisabled() => isPlaying = false;
        internal override void CopyFrom(Component src, Func<Object, Object> map)
        {
            base.CopyFrom(src, map);
            var s = (AudioSource)src;
            clip = s.clip; volume = s.volume; pitch = s.pitch; loop = s.loop; mute = s.mute;
        }
    }

    public class AudioListener : Behaviour { }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        internal override void CopyFrom(Component src, Func<Object, Object> map)
        {
            var s = (Rigidbody)src;
            isKinematic = s.isKinematic;
        }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider { }

    public class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public float constantMax, constantMin;
        }
    }

    // ---- attributes ----
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public enum KeyCode
    {
        Escape = 27, R = 114, S = 115, W = 119,
    }
}
