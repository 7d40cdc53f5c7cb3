// Stand-in for what UnityEngine draws, animates and plays: plain records that the scripts set and
// the host reads back. Nothing is rendered and no sound is heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class Texture : Object { }
    public class Material : Object { public Color color = Color.white; }
    public class MovieTexture : Texture
    {
        public float duration = 1f;
        double playingUntil = -1;
        /// <summary>The movie's own sound.</summary>
        public AudioClip audioClip;
        public bool isPlaying => Host.clock < playingUntil;
        public void Play() => playingUntil = Host.clock + duration;
        public void Stop() => playingUntil = -1;
    }

    public class Renderer : Behaviour
    {
        public Material material;
        public int sortingOrder;
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
    public class MeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        /// <summary>The viewport, in parts of the screen.</summary>
        public Rect rect = new Rect(0, 0, 1, 1);
    }

    public class Animator : Behaviour
    {
        /// <summary>Triggers set and not yet consumed by a state (the host's record of what was fired).</summary>
        public readonly HashSet<string> triggers = new HashSet<string>();
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetTrigger(string name) => triggers.Add(name);
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) ? (int)v : 0;
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float level = 1f;
        /// <summary>Kept between 0 and 1, as Unity clamps it.</summary>
        public float volume { get => level; set => level = Mathf.Clamp01(value); }
        public bool loop, playOnAwake = true, mute;
        double playingUntil = -1;
        /// <summary>How many times Play or PlayOneShot started a sound here.</summary>
        public int plays;
        public bool isPlaying => playingUntil >= 0 && (loop || Host.clock < playingUntil);
        public void Play()
        {
            plays++;
            playingUntil = Host.clock + (clip ? clip.length : 0f);
        }
        public void PlayDelayed(float delay)
        {
            Play();
            playingUntil += delay;
        }
        public void PlayOneShot(AudioClip shot) => PlayOneShot(shot, 1f);
        public void PlayOneShot(AudioClip shot, float volumeScale)
        {
            plays++;
            if (shot) playingUntil = System.Math.Max(playingUntil, Host.clock + shot.length);
        }
        public void Stop() => playingUntil = -1;
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }
}
