// Stand-in for the Unity engine: the value types, time, input, prefs and application members that the scripts call.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public struct Vector2 {
        public float x, y;

        public static implicit operator Vector2(Vector3 v) { return new Vector2 { x = v.x, y = v.y }; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, distance = (float)System.Math.Sqrt(dx * dx + dy * dy);
            if (distance <= maxDistanceDelta) return target;
            return new Vector2 { x = current.x + dx / distance * maxDistanceDelta, y = current.y + dy / distance * maxDistanceDelta };
        }
    }

    public struct Quaternion {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
    }

    public static class Mathf {
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
    }

    public static class Random {
        static System.Random random = new System.Random();

        public static int Range(int min, int max) { return random.Next(min, max); }
        /// <summary>
        /// The float range excludes max here; Unity's float Random.Range can return max.
        /// </summary>
        public static float Range(float min, float max) { return min + (max - min) * (float)random.NextDouble(); }
    }

    public static class Time {
        public static float timeScale = 1;
        /// <summary>
        /// Each frame lasts exactly 1/60 second times timeScale, unlike Unity, where deltaTime
        /// follows the real time between frames.
        /// </summary>
        public static float deltaTime { get { return Engine.frame * timeScale; } }
    }

    public static class Input {
        public static Vector3 acceleration;

        // A phone has no keys or stick, so every axis rests at 0.
        public static float GetAxis(string axisName) { return 0; }
    }

    // Kept in a small file in the working folder, so that the values outlive a restart.
    public static class PlayerPrefs {
        const string file = "prefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Load()
        {
            if (prefs == null) prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
            return prefs;
        }

        public static int GetInt(string key)
        {
            Load().TryGetValue(key, out int value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            Load()[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            prefs = null;
            File.Delete(file);
        }
    }

    public static class Application {
        public static bool quit;

        public static void Quit()
        {
            quit = true;
            System.Console.WriteLine("quit");
        }
    }
}
