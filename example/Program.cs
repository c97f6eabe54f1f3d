// Does the engine's part and no more: builds the scene that the scripts expect, wired as the
// inspector would, runs its frames and hands on the taps and sensor readings typed on standard input.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// One frame's length: 30 frames make a second of script time.
    /// </summary>
    const float Frame = 1 / 30f;
    const string Usage = "lines: Btn_1_Click, Btn_2_Click, BtnExit_Click, SetScreen N, Show true|false, escape,"
        + " gyro X Y Z, tilt X Y Z, tremor on|off, wait SECONDS";

    /// <summary>
    /// Clears the engine's behaviours and coroutines, then sets the fields the scripts read as the
    /// inspector would: four inactive screens, a transparent calibration mark and one camera device
    /// named Back camera. Awake and Start wait for the next Engine.Frame.
    /// </summary>
    public static (Object3DOnCamera, SimpleRotation, RotationAcceleration) Build()
    {
        Engine.Clear();
        Camera.main = new Camera();
        WebCamTexture.devices = new[] { new WebCamDevice { name = "Back camera" } };
        var view = new GameObject().AddComponent<Object3DOnCamera>();
        view.goScreen = new GameObject[4];
        for (int i = 0; i < view.goScreen.Length; i++)
        {
            view.goScreen[i] = new GameObject();
            view.goScreen[i].SetActive(false);
        }
        view.goModel = new GameObject();
        view.imgCam = new RawImage { material = new Material() };
        view.imgCalibComplet = new Image();
        view.imgCalibComplet.color.a = 0;
        var simple = new GameObject().AddComponent<SimpleRotation>();
        simple.speed = 5;
        var tilt = new GameObject().AddComponent<RotationAcceleration>();
        tilt.txtAcc = new Text();
        return (view, simple, tilt);
    }

    // Runs the given seconds of frames, 30 a second.
    public static void Wait(float seconds)
    {
        // Rounds the frame count to the nearest whole: 1 s gives 30 frames, 0.04 s (1.2 frames)
        // gives one and 0.06 s (1.8 frames) gives two.
        for (float frames = seconds / Frame; frames > 0.5f; frames--)
        {
            Engine.Frame(Frame);
        }
    }

    public static void Main()
    {
        // float.Parse and the status line then use a point as the decimal separator on any locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        var (view, simple, tilt) = Build();
        Engine.Frame(Frame);
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            // A blank line leaves no words, so w[0] throws and the usage text is printed; a
            // missing argument fails the same way.
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (w[0])
                {
                    case "escape":
                        // The key is down for one frame only, because Engine.Frame clears it
                        // afterwards.
                        Input.keysDown.Add(KeyCode.Escape);
                        Engine.Frame(Frame);
                        break;
                    case "gyro":
                        // Sensor lines only store a reading; scripts see it on the next frame.
                        Input.gyro.attitude = Quaternion.Euler(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3]));
                        break;
                    case "tilt":
                        Input.acceleration = new Vector3(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3]));
                        break;
                    // Any other word falls to the default case, finds no method named tremor and
                    // so prints the usage text.
                    case "tremor" when w[1] == "on" || w[1] == "off":
                        tilt.tremor = w[1] == "on";
                        break;
                    case "wait":
                        Wait(float.Parse(w[1]));
                        break;
                    default:
                        // Finds a public instance method declared on Object3DOnCamera itself:
                        // "SetScreen 3" calls it with "3" converted to the parameter's type.
                        var method = typeof(Object3DOnCamera).GetMethod(w[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                        var parameters = method.GetParameters();
                        method.Invoke(view, parameters.Length == 0 ? null : new[] { Convert.ChangeType(w[1], parameters[0].ParameterType) });
                        break;
                }
                var feed = view.webCamTexture != null && view.webCamTexture.isPlaying ? "playing" : "stopped";
                var model = view.goModel.activeSelf ? "shown" : "hidden";
                Console.WriteLine($"screen{view.screenN} view {Camera.main.fieldOfView:0.#} feed {view.imgCam.color.r:0.##} {feed}"
                    + $" mark {view.imgCalibComplet.color.a:0.##} model {model} {view.goModel.transform.eulerAngles}"
                    + $" object {view.transform.eulerAngles} {view.transform.position} simple {simple.transform.eulerAngles}"
                    + $" tilt {tilt.txtAcc.text} {tilt.transform.eulerAngles}");
            }
            catch (Exception e)
            {
                // An exception thrown inside the invoked method comes wrapped, so its own message
                // is shown; any other failure gives the usage text.
                Console.WriteLine(e is TargetInvocationException ? e.InnerException.Message : Usage);
            }
        }
        // Printed only when a script asked to quit, not when input ran out.
        if (Application.quitRequested)
        {
            Console.WriteLine("quit");
        }
    }
}
