/*
 * Drives the built scene from text commands. Start puts back the statics that survive between runs
 * in one process, builds the tree with Scene.Build, activates it and runs one frame. Run skips
 * blank and # lines, echoes the rest and passes it to RunCommand, which splits off a path and then
 * waits, shows, toggles or calls a method. Toggles and calls are followed by one frame, show by
 * none, and wait by its own count. A call goes through Find, then FindMethod on the object or its
 * PersistentCall target, then the active and interactable checks, argument conversion and
 * reflection.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Zensator.DinoDungeonExplorer;

namespace DinoDungeonExample
{
    /// <summary>
    /// Plays Unity's part: builds the scene, runs the frames and turns typed commands into the
    /// scripts' handler calls, one frame after each.
    /// </summary>
    public class Game
    {
        /// <summary>
        /// Seconds per frame. Every frame step passes it, and wait divides by it: wait 2 gives 2 /
        /// (1/30) = 60 frames.
        /// </summary>
        public const float FrameTime = 1f / 30f;

        public GameObject Root { get; private set; }

        /// <summary>
        /// A fresh start, as a new run of the game: the statics a new process would have, the scene
        /// built and activated, then one frame.
        /// </summary>
        public static Game Start()
        {
            // Statics keep their values between Starts in one process, so each is put back to what
            // a fresh launch sees; otherwise a selection, quiz list or login from an earlier game
            // would carry into this one.
            PlayerLoop.Clear();
            Application.QuitRequested = false;
            DdInventorySlot.Selected = null;
            DdWindow_UI.count = 0;
            DdNetDataCenter.Quizzes.Clear();
            DdNetDataCenter.Stage = 0;
            NetworkManager.isLogin = false;
            NetworkManager.isGuestLogin = false;

            // Scene.Build returns the root inactive, so activating it here, after the whole tree
            // is wired, brings the scene up; the frame lets it run once before the first command.
            var game = new Game { Root = Scene.Build() };
            game.Root.SetActive(true);
            PlayerLoop.Frame(FrameTime);
            return game;
        }

        /// <summary>
        /// The object at a path that runs from a root object, as Transform.Find takes it; null when
        /// there is none.
        /// </summary>
        public GameObject Find(string path)
        {
            // Split only at the first slash: "Root/Scenes/Lobby" gives the root name Root and the
            // rest, Scenes/Lobby, for Transform.Find; a path with no slash names the root itself.
            var parts = path.Split('/', 2);
            var root = PlayerLoop.Roots.FirstOrDefault(r => r.name == parts[0]);
            if (root == null || parts.Length == 1) return root;
            var found = root.transform.Find(parts[1]);
            return found == null ? null : found.gameObject;
        }

        public void Run(string line)
        {
            line = line.Trim();
            if (line == "" || line.StartsWith("#")) return;
            Console.WriteLine("> " + line);
            // Parse failures are reported and the loop goes on. Examples are a bad number after
            // wait, an argument that will not convert, or a quoted path with no closing quote.
            // Other exceptions pass up.
            try
            {
                RunCommand(line);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException)
            {
                Console.WriteLine("Refused: can't read " + line);
            }
        }

        void RunCommand(string line)
        {
            string path, rest;
            // A quoted path may hold spaces: "Root/A B" OnClick gives path Root/A B and rest
            // OnClick. With no closing quote, end is -1 and Substring throws, which Run reports.
            if (line.StartsWith("\""))
            {
                int end = line.IndexOf('"', 1);
                path = line.Substring(1, end - 1);
                rest = line.Substring(end + 1).Trim();
            }
            else
            {
                var split = line.Split(' ', 2);
                path = split[0];
                rest = split.Length > 1 ? split[1].Trim() : "";
            }

            if (path == "wait")
            {
                // Seconds become whole frames, rounded: wait 0.5 gives 15 frames, and anything
                // under half a frame gives none. No extra frame follows.
                int frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / FrameTime);
                for (int i = 0; i < frames; i++) PlayerLoop.Frame(FrameTime);
                return;
            }
            if (path == "show")
            {
                Show(rest.Trim('"'));
                return;
            }
            if (path == "toggle")
                Toggle(rest.Trim('"'));
            else
            {
                // The method name ends at the first space, and the remainder, spaces included, is
                // one argument: SetText a b passes "a b".
                var split = rest.Split(' ', 2);
                Call(path, split[0], split.Length > 1 ? split[1] : null);
                // A selection lasts only until the next call command that isn't OnClick_Select,
                // refused or not; wait, show and toggle keep it.
                if (split[0] != nameof(DdInventorySlot.OnClick_Select)) DdInventorySlot.Selected = null;
            }
            PlayerLoop.Frame(FrameTime);
        }

        void Call(string path, string method, string arg)
        {
            var go = Find(path);
            if (go == null)
            {
                Console.WriteLine("Refused: no object at " + path);
                return;
            }
            object[] given = arg == null ? new object[0] : new[] { ParseArg(arg) };

            // The object's own components are searched first; only if none has the method are all
            // components on the PersistentCall target's object tried.
            var target = FindMethod(go, method, given.Length);
            var call = go.GetComponent<PersistentCall>();
            if (target.method == null && call != null && call.Target != null)
                target = FindMethod(call.Target.gameObject, method, given.Length);

            // SetActive with a bool is applied to the GameObject directly when no component offers
            // it. It is refused only when the parent is hidden, so a hidden object under a visible
            // parent can be shown and a root object can always be set.
            if (target.method == null && method == "SetActive" && given.Length == 1 && given[0] is bool active)
            {
                var parent = go.transform.parent;
                if (parent != null && !parent.gameObject.activeInHierarchy)
                    Console.WriteLine("Refused: " + path + " is in a hidden panel");
                else
                    go.SetActive(active);
                return;
            }
            if (target.method == null)
            {
                Console.WriteLine("Refused: no " + method + " on " + path);
                return;
            }
            if (!go.activeInHierarchy)
            {
                Console.WriteLine("Refused: " + path + " is not active");
                return;
            }
            var button = go.GetComponent<Button>();
            var toggle = go.GetComponent<UnityEngine.UI.Toggle>();
            if ((button != null && !button.interactable) || (toggle != null && !toggle.interactable))
            {
                Console.WriteLine("Refused: " + path + " is not interactable");
                return;
            }

            var parameters = target.method.GetParameters();
            // Given values are converted to the parameter types, and the rest take the defaults
            // FindMethod checked for: Foo(int a, bool b = false) with argument 3 gets 3 and false.
            var args = parameters.Select((p, i) => i < given.Length ? Convert(given[i], p.ParameterType) : p.DefaultValue).ToArray();
            // An exception inside the handler is logged and the frame still runs; conversion
            // errors from the line above reach Run instead.
            try
            {
                target.method.Invoke(target.component, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        /// <summary>
        /// Components are tried in GetComponents order, and each offers its first public method
        /// with the name, at least argCount parameters and defaults beyond them: with argCount 0,
        /// OnClick() and Foo(int x = 1) match, Foo(int x) does not.
        /// </summary>
        static (Component component, MethodInfo method) FindMethod(GameObject go, string name, int argCount)
        {
            foreach (var component in go.GetComponents<Component>())
            {
                var method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length >= argCount
                        && m.GetParameters().Skip(argCount).All(p => p.HasDefaultValue));
                if (method != null) return (component, method);
            }
            return (null, null);
        }

        static object ParseArg(string arg)
        {
            // Integers first, then true or false in any case, else the raw text: "3" gives 3,
            // "False" gives false, "1.5" stays a string for Convert.
            if (int.TryParse(arg, out var number)) return number;
            if (bool.TryParse(arg, out var flag)) return flag;
            return arg;
        }

        static object Convert(object value, Type type)
        {
            // Enum.Parse accepts a member name or a number; other types convert with invariant
            // culture, and "1.5" into an int parameter throws FormatException, reported by Run.
            if (type.IsEnum) return Enum.Parse(type, value.ToString());
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        void Toggle(string path)
        {
            // Same refusals as Call in the same order, but without the PersistentCall fallback or
            // the parent check.
            var go = Find(path);
            var toggle = go == null ? null : go.GetComponent<UnityEngine.UI.Toggle>();
            if (toggle == null) Console.WriteLine("Refused: no toggle at " + path);
            else if (!go.activeInHierarchy) Console.WriteLine("Refused: " + path + " is not active");
            else if (!toggle.interactable) Console.WriteLine("Refused: " + path + " is not interactable");
            else toggle.isOn = !toggle.isOn;
        }

        void Show(string path)
        {
            var go = Find(path);
            if (go == null)
            {
                Console.WriteLine("No object at " + path);
                return;
            }
            var line = $"{path}: activeSelf={go.activeSelf} activeInHierarchy={go.activeInHierarchy}";
            var text = go.GetComponent<Text>();
            // Newlines in the text are escaped so each object stays on one output line.
            if (text != null) line += $" text=\"{text.text?.Replace("\n", "\\n")}\"";
            var image = go.GetComponent<Image>();
            if (image != null) line += " sprite=" + (image.sprite == null ? "none" : image.sprite.name);
            var toggle = go.GetComponent<UnityEngine.UI.Toggle>();
            if (toggle != null) line += $" isOn={toggle.isOn} interactable={toggle.interactable}";
            var button = go.GetComponent<Button>();
            if (button != null) line += " interactable=" + button.interactable;
            var animator = go.GetComponent<Animator>();
            if (animator != null && animator.CurrentState != null) line += " animator=" + animator.CurrentState;
            Console.WriteLine(line);
        }
    }
}
