// Stand-in for the Unity engine and the phone it runs on (sensors, camera, keys): only what the
// scripts call, with the real arithmetic, and the engine's own part that runs the scene's frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
  public struct Vector2 {
    public float x, y;

    public Vector2(float x, float y) { this.x = x; this.y = y; }

    public static Vector2 SmoothDamp(Vector2 current, Vector2 target, ref Vector2 velocity, float smoothTime) {
      return new Vector2(Damp(current.x, target.x, ref velocity.x, smoothTime), Damp(current.y, target.y, ref velocity.y, smoothTime));
    }

    // A critically damped spring, solved exactly over one frame.
    static float Damp(float current, float target, ref float velocity, float smoothTime) {
      float omega = 2 / smoothTime, decay = MathF.Exp(-omega * Time.deltaTime);
      float push = (velocity + omega * (current - target)) * Time.deltaTime;
      velocity = (velocity - omega * push) * decay;
      return target + (current - target + push) * decay;
    }
  }

  public struct Vector3 {
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);

    public void Normalize() {
      float length = MathF.Sqrt(x * x + y * y + z * z);
      this = length > 1e-5f ? this * (1 / length) : new Vector3();
    }

    public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
  }

  public struct Quaternion {
    const float Rad = MathF.PI / 180;
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

    Quaternion(N.Quaternion q) : this(q.X, q.Y, q.Z, q.W) { }

    N.Quaternion Numeric => new N.Quaternion(x, y, z, w);

    // Turns about z, then x, then y.
    public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad));

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.Numeric, b.Numeric, Math.Clamp(t, 0, 1)));

    public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.Numeric * b.Numeric);

    public static Vector3 operator *(Quaternion q, Vector3 v) {
      var r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.Numeric);
      return new Vector3(r.X, r.Y, r.Z);
    }

    public Vector3 eulerAngles => new Vector3(Degrees(MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
      Degrees(MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))), Degrees(MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

    static float Degrees(float radians) => (radians / Rad + 360) % 360;
  }

  public struct Color {
    public float r, g, b, a;

    public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
    public static Color black => new Color { a = 1 };

    public static Color Lerp(Color a, Color b, float t) =>
      new Color { r = Mathf.Lerp(a.r, b.r, t), g = Mathf.Lerp(a.g, b.g, t), b = Mathf.Lerp(a.b, b.b, t), a = Mathf.Lerp(a.a, b.a, t) };
  }

  public static class Mathf {
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    public static float Abs(float f) => Math.Abs(f);
    public static float Sign(float f) => f >= 0 ? 1 : -1;
  }

  public static class Random {
    public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
  }

  public static class Time {
    public static float deltaTime;
  }

  public enum KeyCode { Escape }

  public class Gyroscope {
    public bool enabled;
    public Quaternion attitude = new Quaternion(0, 0, 0, 1);
  }

  public static class Input {
    public static Vector3 acceleration;
    public static readonly Gyroscope gyro = new Gyroscope();
    // The keys down in the coming frame.
    public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
  }

  public class Camera {
    /// <summary>
    /// A settable field here, whereas Unity's Camera.main is read-only and finds the camera tagged
    /// MainCamera.
    /// </summary>
    public static Camera main;
    public float fieldOfView = 60;
  }

  public static class Application {
    public static bool quitRequested;

    /// <summary>
    /// Only sets the flag that the runner checks, whereas Unity's Quit closes the player.
    /// </summary>
    public static void Quit() => quitRequested = true;
  }

  public static class Debug {
    public static void Log(object message) => Console.WriteLine(message);
  }

  public class RangeAttribute : Attribute {
    public RangeAttribute(float min, float max) { }
  }

  public class WaitForSeconds {
    internal readonly float end;

    public WaitForSeconds(float seconds) { end = Engine.time + seconds; }
  }

  public class Texture {
  }

  public class Material {
    public Texture mainTexture;
  }

  public struct WebCamDevice {
    public string name;
  }

  public class WebCamTexture : Texture {
    public static WebCamDevice[] devices = new WebCamDevice[0];
    /// <summary>
    /// Fixed at 640 by 480 and the device name is ignored, whereas Unity's texture opens that
    /// device and reports its frame size.
    /// </summary>
    public readonly int width = 640, height = 480;

    public WebCamTexture(string deviceName) { }

    public bool isPlaying { get; private set; }

    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
  }

  public class Transform {
    public Vector3 position;
    public Quaternion rotation = new Quaternion(0, 0, 0, 1);
    public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
    public Vector3 forward => rotation * new Vector3(0, 0, 1);
  }

  public class GameObject {
    public readonly Transform transform = new Transform();
    public bool activeSelf { get; private set; } = true;

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : MonoBehaviour, new() {
      // Awake and Start wait for the next Engine.Frame here, whereas Unity calls Awake inside
      // AddComponent when the GameObject is active.
      var behaviour = new T { gameObject = this };
      Engine.behaviours.Add(behaviour);
      return behaviour;
    }
  }

  public class MonoBehaviour {
    internal bool awake;

    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public static void print(object message) => Debug.Log(message);

    public void StartCoroutine(IEnumerator routine) {
      if (routine.MoveNext()) {
        Engine.routines.Add(routine);
      }
    }
  }

  // The engine's own part, which no script calls: the scene's behaviours, run a frame at a time.
  public static class Engine {
    internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
    internal static readonly List<IEnumerator> routines = new List<IEnumerator>();
    internal static float time;

    public static void Clear() {
      behaviours.Clear();
      routines.Clear();
    }

    // Awake, then Start, for each new behaviour on an active GameObject; Update on each active one;
    // then each coroutine whose wait is over. The keys are down for this frame alone.
    public static void Frame(float seconds) {
      Time.deltaTime = seconds;
      time += seconds;
      var waking = behaviours.FindAll(b => !b.awake && b.gameObject.activeSelf);
      waking.ForEach(b => { b.awake = true; Call(b, "Awake"); });
      waking.ForEach(b => Call(b, "Start"));
      behaviours.FindAll(b => b.awake && b.gameObject.activeSelf).ForEach(b => Call(b, "Update"));
      foreach (var routine in routines.ToArray()) {
        // Each yield must be a WaitForSeconds: the cast throws on yield return null or any other
        // value, which Unity accepts.
        if (((WaitForSeconds)routine.Current).end <= time && !routine.MoveNext()) {
          routines.Remove(routine);
        }
      }
      Input.keysDown.Clear();
    }

    static void Call(MonoBehaviour b, string method) =>
      b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(b, null);
  }
}

namespace UnityEngine.UI {
  public class RawImage {
    public Texture texture;
    public Material material;
    public Color color = Color.white;
  }

  public class Image {
    public Color color = Color.white;
  }

  public class Text {
    public string text;
  }
}
