// Stand-in for Unity's engine (not Unity): the built-in components and assets that the game's
// scripts use. Nothing is drawn, played or simulated; they keep what the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The required type is ignored here. Unity adds the required component during
        /// AddComponent.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;

        public bool isPlaying { get; private set; }

        /// <summary>A disabled source plays nothing.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            if (enabled) isPlaying = true;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public bool GetBool(string name) { return bools.GetValueOrDefault(name); }

        public void SetBool(string name, bool value) { bools[name] = value; }
    }

    public struct AnimatorStateInfo
    {
    }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }

        public virtual void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
        public Vector2 relativeVelocity;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }

        /// <summary>How the host side clicks.</summary>
        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray()) call();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Button : UIBehaviour
    {
        /// <summary>A property: a copy made by Instantiate gets its own, without the original's listeners.</summary>
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Toggle : UIBehaviour
    {
        /// <summary>
        /// Setting isOn fires nothing in this stub, whereas Unity's Toggle raises onValueChanged
        /// when the value changes.
        /// </summary>
        public bool isOn;
    }

    public class Text : UIBehaviour
    {
        public string text = string.Empty;
    }

    public class InputField : UIBehaviour
    {
        public string text = string.Empty;
    }

    public class Image : UIBehaviour
    {
        public Sprite sprite;
    }
}
