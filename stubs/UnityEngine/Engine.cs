/*
 * Stand-in for the Unity engine: time, screen, log, saved preferences, renderers, particles and
 * sound, and Host, the engine's own loop, which the example and the tests drive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static float frame;
        public static float timeScale = 1f;
        public static float deltaTime => frame * timeScale;
    }

    public static class Screen
    {
        public static int height => 1080;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Kept in a file in the working directory, so that the next start sees what this one saved.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(FileName);
        }
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    // Alive for its duration after Play; Pause holds it where it is.
    public class ParticleSystem : Component
    {
        const float duration = 1f;
        float time;
        bool playing;
        public bool isPlaying => playing;
        public bool IsAlive() => playing || time > 0f && time < duration;
        public void Pause() => playing = false;

        public void Play()
        {
            if (time >= duration) time = 0f;
            playing = true;
        }

        internal void Tick(float dt)
        {
            if (!playing) return;
            time = Math.Min(time + dt, duration);
            playing = time < duration;
        }
    }

    public class AudioClip : Object
    {
        public string name;
        public float length;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    // Play prints the clip's name, so that a run shows what plays.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop;
        float left;
        public bool isPlaying { get; private set; }
        public void Stop() => isPlaying = false;

        public void Play()
        {
            Console.WriteLine("sound " + clip.name);
            left = clip.length;
            isPlaying = true;
        }

        internal void Tick(float dt)
        {
            left -= dt;
            if (!loop && left <= 0f) isPlaying = false;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class Host
    {
        // One frame: Start for scripts that have not started, Update, physics and triggers,
        // particle and sound timers, then the destroys that are due.
        public static void Frame(float seconds)
        {
            Time.frame = seconds;
            foreach (var m in Scripts().Where(m => !m.started))
                if (Runs(m)) { m.started = true; m.Send("Start"); }
            foreach (var m in Scripts().Where(m => m.started))
                if (Runs(m)) m.Send("Update");
            Physics.Step(Time.deltaTime);
            foreach (var c in GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList())
            {
                (c as ParticleSystem)?.Tick(Time.deltaTime);
                (c as AudioSource)?.Tick(seconds);
            }
            Object.EndFrame(Time.deltaTime);
        }

        // Removes every object, as a fresh start of the program would.
        public static void Clear()
        {
            foreach (var g in GameObject.all.ToList()) g.destroyed = true;
            GameObject.all.Clear();
            Object.ClearPending();
            Physics.Clear();
            Time.timeScale = 1f;
        }

        static List<MonoBehaviour> Scripts() => GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        static bool Runs(MonoBehaviour m) => m && m.enabled && m.gameObject.activeInHierarchy;
    }
}
