// A plain stand-in for the game engine's runtime: the frame loop, scenes, time, screen, GUI,
// log and random numbers. Engine is the host's side, which the example drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<GameObject> Destroyed = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> Invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The labels that GUI.Label drew in the last frame.</summary>
        public static readonly List<(Rect position, string text)> Labels = new List<(Rect, string)>();

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Application.LoadLevel(name) runs build to make that scene's objects.</summary>
        public static void RegisterScene(string name, Action build)
        {
            Scenes[name] = build;
        }

        /// <summary>A new object that stays out of the scene; its copies are in it.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { IsPrefab = true };
        }

        /// <summary>Advances the world by one frame of the given length in seconds.</summary>
        public static void Step(float deltaTime)
        {
            // In this stub Rigidbody2D bodies move after Update and the due Invokes in the same
            // frame, unlike Unity, which steps physics in fixed steps before Update.
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> behaviours = Object.FindObjectsOfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.Started))
            {
                if (behaviour.ActiveAndEnabled)
                {
                    behaviour.Started = true;
                    Call(behaviour, "Start");
                }
            }
            CallEach(behaviours, "Update");
            foreach (var invoke in Invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
            {
                Invokes.Remove(invoke);
                if (invoke.target)
                {
                    Call(invoke.target, invoke.method);
                }
            }
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                body.Step(deltaTime);
            }
            CallEach(behaviours, "LateUpdate");
            Labels.Clear();
            CallEach(behaviours, "OnGUI");
            foreach (GameObject gameObject in Destroyed.ToList())
            {
                gameObject.DestroyTree();
            }
            Destroyed.Clear();
            Objects.RemoveAll(o => o.IsDestroyed);
        }

        private static void CallEach(List<MonoBehaviour> behaviours, string method)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.Started && behaviour.ActiveAndEnabled)
                {
                    Call(behaviour, method);
                }
            }
        }

        /// <summary>Calls a method without parameters by name, private ones too; false when there is none.</summary>
        internal static bool Call(MonoBehaviour target, string method)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo info))
            {
                for (Type t = type; info == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    info = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                }
                methods[(type, method)] = info;
            }
            info?.Invoke(target, null);
            return info != null;
        }

        internal static void LoadScene(string name)
        {
            foreach (GameObject gameObject in Objects)
            {
                gameObject.IsDestroyed = true;
            }
            Objects.Clear();
            Destroyed.Clear();
            Invokes.Clear();
            Application.loadedLevelName = name;
            Scenes[name]();
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>Replaces the scene with the one registered under that name.</summary>
        public static void LoadLevel(string name)
        {
            if (Engine.Scenes.ContainsKey(name))
            {
                Engine.LoadScene(name);
            }
            else
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded");
            }
        }

        public static void Quit()
        {
            // In this stub Quit only sets a flag for the host to read, unlike Unity, where it
            // closes the player.
            Engine.QuitRequested = true;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// In this stub the screen is always 800 by 600, unlike Unity, which reports the real
        /// window size.
        /// </summary>
        public static int width { get; } = 800;
        public static int height { get; } = 600;
    }

    public static class GUI
    {
        public static void Label(Rect position, string text)
        {
            // In this stub a label is only recorded in Engine.Labels for printing and is never
            // drawn, unlike Unity, which renders it.
            Engine.Labels.Add((position, text));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static int seed
        {
            set => generator = new System.Random(value);
        }

        public static float value => (float)generator.NextDouble();

        /// <summary>An int from min up to max, max left out.</summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }
}
