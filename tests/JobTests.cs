/*
 * Drives the scripts through the runner's scene as a user would. Each test gets a fresh scene from
 * Program.Build, presses the view's buttons, sets the stub sensors and advances time with
 * Program.Wait or single Engine.Frame calls. It then checks screens, camera, model, transforms and
 * console output. The constructor resets the gyro, the acceleration and the console writer, and
 * runs a first frame before any test step.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share the engine's static state: one class runs the tests one after another.
public class JobTests
{
    const float Step = 1 / 30f;
    readonly StringWriter output = new StringWriter();
    readonly Object3DOnCamera view;
    readonly SimpleRotation simple;
    readonly RotationAcceleration tilt;

    public JobTests()
    {
        // Captures the console so that the ad stub's line can be asserted; each test's instance
        // gets a new writer.
        Console.SetOut(output);
        // The phone upright, turned 30 degrees to the left: yaw 330 in Unity's world.
        Input.gyro.attitude = Quaternion.Euler(60, 90, 90);
        Input.acceleration = new Vector3();
        (view, simple, tilt) = Program.Build();
        // Wakes the behaviours with the pose set above already in place.
        Engine.Frame(Step);
    }

    /// <summary>
    /// Opens the camera, starts calibrating and waits past the end of calibration: the calibration
    /// test sees screen 4 at 8.5 s and the model by 12 s.
    /// </summary>
    void Calibrate()
    {
        view.Btn_1_Click();
        view.Btn_2_Click();
        Program.Wait(12);
    }

    [Fact]
    public void OpeningTheCameraShowsAnAdAndPlaysTheFeed()
    {
        view.Btn_1_Click();
        Assert.Contains("interstitial ca-app-pub-3940256099942544/1033173712 shown", output.ToString());
        Assert.Equal(2, view.screenN);
        Assert.True(view.webCamTexture.isPlaying);
        Assert.Same(view.webCamTexture, view.imgCam.texture);
    }

    [Fact]
    public void CalibrationPlacesTheModelBehindThePhonesYaw()
    {
        view.Btn_1_Click();
        view.Btn_2_Click();
        Assert.Equal(3, view.screenN);
        Program.Wait(8.5f);
        Assert.Equal(4, view.screenN);
        view.BtnExit_Click();
        Assert.Equal(4, view.screenN);
        Program.Wait(3.5f);
        Assert.True(view.goModel.activeSelf);
        // Behind the phone's yaw: 330 + 180 = 510, which wraps to 150.
        Assert.Equal(150, view.goModel.transform.eulerAngles.y, 0.01);
        Assert.Equal(80, Camera.main.fieldOfView);
        Assert.Equal(0, view.imgCalibComplet.color.a);
        Assert.Equal(1, view.imgCam.color.r);
    }

    [Fact]
    public void GoingBackShowsAnAdAndScreen1WhereEscapeQuits()
    {
        Calibrate();
        output.GetStringBuilder().Clear();
        view.BtnExit_Click();
        Assert.Contains("interstitial", output.ToString());
        Assert.Equal(1, view.screenN);
        Assert.False(view.goModel.activeSelf);
        Assert.Equal(179, Camera.main.fieldOfView);
        Assert.False(Input.gyro.enabled);
        view.Btn_1_Click();
        view.BtnExit_Click();
        Assert.Equal(1, view.screenN);
        Assert.False(Application.quitRequested);
        Input.keysDown.Add(KeyCode.Escape);
        Engine.Frame(Step);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void LookingAroundKeepsTheObjectOnALevelCircle()
    {
        view.transform.rotation = Quaternion.Euler(90, 0, 0);
        Engine.Frame(Step);
        Assert.Equal(0, view.transform.position.x, 1e-4);
        Assert.Equal(0, view.transform.position.z, 1e-4);
        Calibrate();
        // Turned 90 degrees to the right and looking 20 degrees down.
        Input.gyro.attitude = Quaternion.Euler(0, 290, 270);
        Program.Wait(3);
        Assert.Equal(20, view.transform.eulerAngles.x, 0.05);
        Assert.Equal(90, view.transform.eulerAngles.y, 0.05);
        // A level circle of radius 10: y stays 0 although the view pitches 20 degrees down.
        Assert.Equal(-10, view.transform.position.x, 0.01);
        Assert.Equal(0, view.transform.position.y, 0.01);
        Assert.Equal(0, view.transform.position.z, 0.01);
    }

    [Fact]
    public void TiltingTurnsTheObjectAndShowsTheReading()
    {
        Input.acceleration = new Vector3(0.5f, 0, -0.5f);
        Program.Wait(5);
        Assert.Equal("(0.5, 0.0, -0.5)", tilt.txtAcc.text);
        Assert.Equal(45, tilt.transform.eulerAngles.x, 0.01);
        // 315 is the stub's wrapping of −45 degrees into 0–360.
        Assert.Equal(315, tilt.transform.eulerAngles.z, 0.01);
        float yaw = tilt.vRotation;
        Engine.Frame(Step);
        // vRotation grows by 0.2 per frame, and tremor leaves that step unchanged.
        Assert.Equal(yaw + 0.2, tilt.vRotation, 1e-4);
        tilt.tremor = true;
        Engine.Frame(Step);
        Assert.Equal(yaw + 0.4, tilt.vRotation, 1e-4);
    }

    [Fact]
    public void SimpleRotationStartsAtThePhonesPoseAndHoldsAtSpeed0()
    {
        Assert.Equal(330, simple.transform.eulerAngles.y, 0.01);
        simple.speed = 0;
        Input.gyro.attitude = Quaternion.Euler(0, 290, 270);
        // With speed 0, a second in a different pose leaves the yaw at 330.
        Program.Wait(1);
        Assert.Equal(330, simple.transform.eulerAngles.y, 0.01);
    }
}
