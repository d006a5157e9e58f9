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
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
        public float length { get; private set; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Material() { }
        public Material(Material source) { name = source.name; foreach (var kv in source.colors) colors[kv.Key] = kv.Value; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public void SetColor(string propertyName, Color value) => colors[propertyName] = value;
        /// <summary>The colour last set; clear (0,0,0,0) if never set.</summary>
        public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out var c) ? c : default;
        /// <summary>No shaders here: a property exists once a colour was set on it.</summary>
        public bool HasProperty(string propertyName) => colors.ContainsKey(propertyName);
    }

    // ---- components as data ----
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }
        public float time { get; set; }

        /// <summary>No sound: isPlaying stays true until Stop (a disabled source can't play, as in Unity).</summary>
        public void Play()
        {
            if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            isPlaying = true; time = 0f;
        }
        public void Stop() { isPlaying = false; time = 0f; }
        public void Pause() => isPlaying = false;
        public void UnPause() { if (isActiveAndEnabled && clip != null) isPlaying = true; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }

        internal override void EngineEnabled() { if (playOnAwake && clip != null) { isPlaying = true; time = 0f; } }
        internal override void EngineDisabled() => isPlaying = false;
        internal override void CopyFrom(Component src, Func<Object, Object> map)
        {
            base.CopyFrom(src, map);
            var s = (AudioSource)src;
            clip = s.clip; volume = s.volume; pitch = s.pitch; loop = s.loop; mute = s.mute; playOnAwake = s.playOnAwake;
        }
    }

    public class AudioListener : Behaviour { }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1f;
        internal override void CopyFrom(Component src, Func<Object, Object> map)
        {
            var s = (Rigidbody)src;
            isKinematic = s.isKinematic; useGravity = s.useGravity; velocity = s.velocity; mass = s.mass;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        internal override void CopyFrom(Component src, Func<Object, Object> map) { var s = (Collider)src; enabled = s.enabled; isTrigger = s.isTrigger; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        public Vector3 center { get; set; }
        internal override void CopyFrom(Component src, Func<Object, Object> map)
        {
            base.CopyFrom(src, map);
            var s = (BoxCollider)src; size = s.size; center = s.center;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        internal override void CopyFrom(Component src, Func<Object, Object> map) { base.CopyFrom(src, map); fieldOfView = ((Camera)src).fieldOfView; }
    }

    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        internal override void CopyFrom(Component src, Func<Object, Object> map)
        {
            base.CopyFrom(src, map);
            var s = (Light)src; color = s.color; intensity = s.intensity;
        }
    }

    public class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public float constantMax, constantMin;
            public MinMaxCurve(float constant) { constantMax = constant; constantMin = 0f; }
            public float constant { get => constantMax; set => constantMax = value; }
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }
    }

    // ---- attributes ----
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class SpaceAttribute : Attribute { public readonly float height; public SpaceAttribute() : this(8f) { } public SpaceAttribute(float height) { this.height = height; } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    /// <summary>AddComponent adds the named components first when missing, as Unity does.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        RightShift = 303, LeftShift = 304,
    }
}
