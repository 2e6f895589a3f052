// Stand-in for the Unity engine, not Unity's code: the player loop, time, input, the log, the
// application, the maths types and the plain components (Rigidbody, placeholders), with only what
// the game's scripts and the console host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Stand-in only: the engine's player loop, which the console host drives one frame at a time.
    /// </summary>
    public static class EngineLoop
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
            public int frame;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static int frameCount;

        /// <summary>
        /// One frame: Start of every active, enabled behaviour that has not started (also those made
        /// by a Start), then Update of each started one, then the coroutines, then the engine's own
        /// components. A script's exception is logged and the frame goes on, as in Unity.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            bool startedAny = true;
            while (startedAny)
            {
                startedAny = false;
                foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
                {
                    if (!behaviour.started && behaviour != null && behaviour.isActiveAndEnabled)
                    {
                        behaviour.started = true;
                        startedAny = true;
                        Send(behaviour, "Start");
                    }
                }
            }
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (behaviour.started && behaviour != null && behaviour.isActiveAndEnabled)
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (!routines.Contains(routine) || routine.frame == frameCount)
                {
                    continue;
                }
                if (routine.owner == null)
                {
                    routines.Remove(routine);
                    continue;
                }
                routine.wait -= deltaTime;
                if (routine.wait <= 0.0001f)
                {
                    Advance(routine);
                }
            }
            foreach (Component component in Object.FindObjectsOfType<Component>())
            {
                if (component != null && (!(component is Behaviour behaviour) || behaviour.enabled))
                {
                    component.Step(deltaTime);
                }
            }
            Input.EndFrame();
        }

        /// <summary>Empties the scene and forgets coroutines and input, for a new start of the host.</summary>
        public static void Reset()
        {
            World.kept.Clear();
            World.Unload();
            routines.Clear();
            Input.Reset();
            frameCount = 0;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
        }

        internal static void StopCoroutine(IEnumerator body)
        {
            routines.RemoveAll(routine => routine.body == body);
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            routines.RemoveAll(routine => routine.owner == owner);
        }

        static void Advance(Routine routine)
        {
            try
            {
                if (routine.body.MoveNext())
                {
                    routine.wait = routine.body.Current is WaitForSeconds seconds ? seconds.seconds : 0f;
                    routine.frame = frameCount;
                    return;
                }
            }
            catch (Exception exception)
            {
                Debug.LogError(exception);
            }
            routines.Remove(routine);
        }

        static void Send(MonoBehaviour target, string message)
        {
            Type type = target.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type declaring = type; method == null && declaring != typeof(MonoBehaviour); declaring = declaring.BaseType)
                {
                    method = declaring.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                messages[(type, message)] = method;
            }
            try
            {
                method?.Invoke(target, null);
            }
            catch (TargetInvocationException exception)
            {
                Debug.LogError(exception.InnerException);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        Space = 32
    }

    /// <summary>Answers what the host pressed for the next frame, and the axis values it holds.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<int> mouseButtons = new HashSet<int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return mouseButtons.Contains(button);
        }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        /// <summary>Stand-in only: the host presses a key for the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            keys.Add(key);
        }

        /// <summary>Stand-in only: the host presses a mouse button for the next frame.</summary>
        public static void PressMouseButton(int button)
        {
            mouseButtons.Add(button);
        }

        /// <summary>Stand-in only: the host holds an axis at a value until it sets another.</summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        internal static void EndFrame()
        {
            keys.Clear();
            mouseButtons.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            axes.Clear();
        }
    }

    /// <summary>The player's log: standard error, so standard output carries only the host's lines.</summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        static string dataPath;

        /// <summary>Raised by Quit; the host ends.</summary>
        public static event Action quitting;

        /// <summary>A folder for saves: by default one under the user's local application data.</summary>
        public static string persistentDataPath
        {
            get
            {
                dataPath = dataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = value; }
        }

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public Vector3 normalized
        {
            get
            {
                float length = magnitude;
                return length > 0 ? this * (1 / length) : new Vector3(0, 0, 0);
            }
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        public static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static Vector3 operator *(float d, Vector3 a)
        {
            return a * d;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public static class Mathf
    {
        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }
    }

    /// <summary>Moves its transform by velocity times the frame's length each frame. Nothing more.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        internal override void Step(float deltaTime)
        {
            transform.position = transform.position + velocity * deltaTime;
        }
    }

    /// <summary>Blank placeholder for card art.</summary>
    public class Sprite : Object
    {
    }

    /// <summary>Blank placeholder: nothing is rendered; the host prints active ones as board outlines.</summary>
    public class MeshRenderer : Component
    {
    }

    /// <summary>Blank placeholder: nothing is rendered; the host prints where active cameras stand.</summary>
    public class Camera : Behaviour
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }
}
