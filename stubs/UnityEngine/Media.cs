/*
 * Stand-ins for the engine parts that show or play something: sound, animation, sprites, camera
 * and canvas. There is no rendering or audio device: a sound or an animation that starts prints a
 * line ("[audio] clip", "[anim] clip"), and a sprite is a blank placeholder known by its name.
 */
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>
        /// Seconds of sound in the clip's file.
        /// </summary>
        public float length { get; internal set; }
    }

    public class AudioSource : Behaviour
    {
        float startedAt;
        bool playing;

        public AudioClip clip;
        public bool loop;

        /// <summary>
        /// True from Play until Stop or, unless it loops, until the clip's length has gone by.
        /// </summary>
        public bool isPlaying
        {
            get { return playing && clip != null && (loop || Time.realtimeSinceStartup - startedAt < clip.length); }
        }

        public void Play()
        {
            startedAt = Time.realtimeSinceStartup;
            playing = true;
            Debug.Log("[audio] " + (clip != null ? clip.name : "(no clip)"));
        }

        public void Stop()
        {
            playing = false;
        }
    }

    public class Animation : Behaviour
    {
        /// <summary>
        /// The clip played last.
        /// </summary>
        public string clipName { get; private set; }

        public bool Play(string animation)
        {
            clipName = animation;
            Debug.Log("[anim] " + animation);
            return true;
        }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;

        /// <summary>
        /// The state played last.
        /// </summary>
        public string clipName { get; private set; }

        public void Play(string stateName)
        {
            clipName = stateName;
            Debug.Log("[anim] " + stateName);
        }

        /// <summary>
        /// Moves the animation on by deltaTime; with no clip data there is nothing to move.
        /// </summary>
        public void Update(float deltaTime)
        {
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName, int order)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute
    {
    }
}
