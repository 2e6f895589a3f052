// Stand-in for the Unity engine, not Unity's code: Animator, NavMeshAgent, UI, events, the event
// system and scene loading, with only what the game's scripts and the console host call.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>Stand-in only: names the state that each bool parameter plays while it is true.</summary>
    public class RuntimeAnimatorController : Object
    {
        public readonly Dictionary<string, string> boolStates = new Dictionary<string, string>();
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state, float normalizedTime)
        {
            this.state = state;
            this.normalizedTime = normalizedTime;
        }

        public float normalizedTime { get; }

        public bool IsName(string name)
        {
            return state == name;
        }
    }

    /// <summary>
    /// Each frame the current state is the state of the first true bool that the controller names,
    /// else Idle; a change of state starts its time at 0. Every state lasts 1 second.
    /// </summary>
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string state = "Idle";
        float stateTime;

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(state, stateTime);
        }

        internal override void Step(float deltaTime)
        {
            string next = "Idle";
            if (runtimeAnimatorController != null)
            {
                foreach (KeyValuePair<string, string> pair in runtimeAnimatorController.boolStates)
                {
                    if (GetBool(pair.Key))
                    {
                        next = pair.Value;
                        break;
                    }
                }
            }
            stateTime = next == state ? stateTime + deltaTime : 0f;
            state = next;
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks its transform straight toward the destination at speed units a second (no path finding).</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        bool hasDestination;
        Vector3 target;

        public Vector3 destination
        {
            get { return hasDestination ? target : transform.position; }
            set
            {
                target = value;
                hasDestination = true;
            }
        }

        internal override void Step(float deltaTime)
        {
            if (!hasDestination)
            {
                return;
            }
            Vector3 toward = target - transform.position;
            float distance = toward.magnitude;
            float step = speed * deltaTime;
            transform.position = distance <= step ? target : transform.position + toward * (step / distance);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Outline : Behaviour
    {
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    /// <summary>Its value is kept between minValue and maxValue.</summary>
    public class Slider : Behaviour
    {
        float current;
        float max = 1;

        public float minValue { get; set; }

        public float maxValue
        {
            get { return max; }
            set
            {
                max = value;
                this.value = current;
            }
        }

        public float value
        {
            get { return current; }
            set { current = Math.Max(minValue, Math.Min(max, value)); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; set; }

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelectedGameObject = selected;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();

        /// <summary>Stand-in only: the host registers the set-up that builds the scene of a build index.</summary>
        public static void AddScene(int sceneBuildIndex, Action build)
        {
            builders[sceneBuildIndex] = build;
        }

        /// <summary>Destroys the scene's objects but those kept by DontDestroyOnLoad, then builds the scene.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            if (!builders.TryGetValue(sceneBuildIndex, out Action build))
            {
                throw new ArgumentException("scene " + sceneBuildIndex + " is not in the build");
            }
            World.Unload();
            build();
        }
    }
}
