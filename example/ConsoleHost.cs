using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Mirror;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The console host: does the Unity player's part. It registers the scenes' set-ups, runs frames
    /// of 0.1 s and carries out one command a line (see README).
    /// </summary>
    public class ConsoleHost
    {
        /// <summary>
        /// Every frame this host runs advances the game by this many seconds, so "wait 1" becomes
        /// 10 frames.
        /// </summary>
        const float FrameLength = 0.1f;

        /// <summary>The animator bools and states that the scripts use, printed by show.</summary>
        static readonly string[] AnimatorBools = { "Walk", "SprintJump", "SprintSlide", "isHeRunning", "isHeFighting" };

        readonly TextWriter output;
        public readonly SceneSetups Setups = new SceneSetups();

        public bool Running { get; private set; } = true;

        public ConsoleHost(TextWriter output)
        {
            this.output = output;
            EngineLoop.Reset();
            // Only BuildMatch sets this to true, so the host starts out not hosting a match.
            NetworkServer.active = false;
            // Lets game code that quits the application stop the host the same way the quit
            // command does.
            Application.quitting += () => Running = false;
            // Build indexes 3 and 4 are not registered, so loading either of them throws in
            // SceneManager.LoadScene.
            AddScene(0, Setups.BuildMainMenu);
            AddScene(1, Setups.BuildDeckBuilder);
            AddScene(2, Setups.BuildLoading);
            AddScene(5, Setups.BuildMatch);
            SceneManager.LoadScene(0);
            EngineLoop.RunFrame(FrameLength);
        }

        /// <summary>
        /// Wraps each builder so that every load prints its index first: loading index 5 prints
        /// "scene 5" and then builds the match.
        /// </summary>
        void AddScene(int index, Action build)
        {
            SceneManager.AddScene(index, () =>
            {
                output.WriteLine("scene " + index);
                build();
            });
        }

        /// <summary>Carries out one command; a line it cannot carry out prints one error line.</summary>
        public void Execute(string line)
        {
            // Repeated spaces give no empty words, and a blank line prints nothing.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return;
            }
            try
            {
                Run(words);
            }
            catch (Exception exception)
            {
                output.WriteLine("error: " + exception.Message);
            }
        }

        void Run(string[] words)
        {
            // The key is the name plus the argument count: "axis Horizontal 0.5" gives "axis/2". A
            // known name with the wrong count falls through to default and is reported as an
            // unknown command.
            switch (words[0] + "/" + (words.Length - 1))
            {
                case "click/1":
                    Click(words[1]);
                    break;
                case "key/1":
                    // Enum.TryParse is case-sensitive here, so the word must match a KeyCode name
                    // exactly.
                    if (!Enum.TryParse(words[1], out KeyCode key))
                    {
                        throw new ArgumentException("no key " + words[1]);
                    }
                    Input.PressKey(key);
                    break;
                case "rightclick/0":
                    Input.PressMouseButton(1);
                    break;
                case "axis/2":
                    // The invariant culture makes "0.5" parse with a dot whatever the machine's
                    // locale.
                    Input.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                    break;
                case "wait/1":
                    Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "show/0":
                    Show();
                    break;
                case "join/0":
                    // This needs an active object named NetworkManager, which exists only once the
                    // match scene is built; anywhere else Find throws.
                    Find("NetworkManager").GetComponent<NetworkRoomManager>().clientIndex += 1;
                    break;
                case "quit/0":
                    Running = false;
                    break;
                default:
                    // A remote command needs at least an object and a method. "remote GameManager
                    // Foo 3" calls ReceiveCommand("GameManager", "Foo", ["3"]), and with exactly
                    // three words the argument array is empty.
                    if (words[0] != "remote" || words.Length < 3)
                    {
                        throw new ArgumentException("unknown command: " + string.Join(" ", words));
                    }
                    NetworkServer.ReceiveCommand(words[1], words[2], words[3..]);
                    EngineLoop.RunFrame(FrameLength);
                    break;
            }
        }

        static GameObject Find(string name)
        {
            // GameObject.Find searches only active objects and also accepts a path such as
            // "Canvas/Play", which is the form Show prints.
            return GameObject.Find(name) ?? throw new ArgumentException("no object " + name);
        }

        void Click(string name)
        {
            GameObject target = Find(name);
            Button button = target.GetComponent<Button>() ?? throw new ArgumentException(name + " is not a button");
            // A locked button is refused rather than clicked, and no frame is run.
            if (!button.interactable)
            {
                throw new InvalidOperationException(name + " is not interactable");
            }
            // The target is selected before the listeners run, so a listener that reads
            // EventSystem.current.currentSelectedGameObject sees the clicked button.
            EventSystem.current.SetSelectedGameObject(target);
            button.onClick.Invoke();
            EngineLoop.RunFrame(FrameLength);
        }

        void Wait(float seconds)
        {
            if (seconds < 0)
            {
                throw new ArgumentException("wait needs seconds of 0 or more");
            }
            // The frame count is round(seconds / 0.1): 1 gives 10 frames, and 0.25 gives 2.5,
            // which Math.Round takes to the even 2. The loop also stops early once Running turns
            // false.
            for (int frame = 0; frame < Math.Round(seconds / FrameLength) && Running; frame++)
            {
                EngineLoop.RunFrame(FrameLength);
            }
        }

        /// <summary>One line for each active object that shows something.</summary>
        void Show()
        {
            // Objects come in hierarchy order. Each one with at least one recognised component
            // gets a single line, for example "Canvas/Slider slider 2500/10000".
            foreach (GameObject shown in UnityEngine.Object.FindObjectsOfType<GameObject>())
            {
                var parts = new List<string>();
                Text text = shown.GetComponent<Text>();
                if (text != null)
                {
                    parts.Add("\"" + text.text + "\"");
                }
                Slider slider = shown.GetComponent<Slider>();
                if (slider != null)
                {
                    parts.Add(string.Format(CultureInfo.InvariantCulture, "slider {0:0.#}/{1:0.#}", slider.value, slider.maxValue));
                }
                Button button = shown.GetComponent<Button>();
                if (button != null)
                {
                    parts.Add(button.interactable ? "button" : "button locked");
                }
                Outline outline = shown.GetComponent<Outline>();
                if (outline != null)
                {
                    parts.Add(outline.enabled ? "outline on" : "outline off");
                }
                // Any MeshRenderer counts; in the match these are the Outline objects of the
                // board's fields.
                if (shown.GetComponent<MeshRenderer>() != null)
                {
                    parts.Add("board outline");
                }
                if (shown.GetComponent<Camera>() != null)
                {
                    parts.Add("camera at " + shown.transform.position);
                }
                Animator animator = shown.GetComponent<Animator>();
                if (animator != null)
                {
                    parts.Add("at " + shown.transform.position + " facing " + shown.transform.forward);
                    if (animator.GetCurrentAnimatorStateInfo(0).IsName("RoundKick"))
                    {
                        parts.Add("RoundKick");
                    }
                    // Only the bools named in AnimatorBools are printed, and only those that are
                    // true.
                    foreach (string name in AnimatorBools)
                    {
                        if (animator.GetBool(name))
                        {
                            parts.Add(name);
                        }
                    }
                }
                if (parts.Count > 0)
                {
                    output.WriteLine(PathOf(shown) + " " + string.Join(" ", parts));
                }
            }
        }

        /// <summary>
        /// Walks up through the parents, so a child Play under Canvas gives "Canvas/Play".
        /// </summary>
        static string PathOf(GameObject gameObject)
        {
            Transform parent = gameObject.transform.parent;
            return parent == null ? gameObject.name : PathOf(parent.gameObject) + "/" + gameObject.name;
        }
    }
}
