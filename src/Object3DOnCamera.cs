/*
 * Runs a four-screen flow in which SetScreen shows one object from goScreen by its 1-based number
 * and the button handlers move between screens. Screen 3 fades in the webcam feed and a
 * calibration image, then switches to screen 4, turns on SensorHelper rotation, shows the model
 * and zooms the field of view from 179 to 80. Update turns this object toward the sensor rotation
 * and keeps it at a fixed horizontal distance. Escape acts as the exit button.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Object3DOnCamera : MonoBehaviour
{
    public WebCamTexture webCamTexture;
    public RawImage imgCam;
    /// <summary>
    /// Index screenN-1 is read, so this array needs at least four entries.
    /// </summary>
    public GameObject[] goScreen;
    public int screenN = 1;
    public Image imgCalibComplet;
    public GameObject btnExit;

    bool isGyroAvaliable;
    public GameObject goModel;
    public float speed = 3.0f;
    public float distance = 10.0f;
    
    bool onCalibration = false;

    public void SetScreen(int number)
    {
        if (goScreen[screenN-1] != null)
        {
            goScreen[screenN - 1].SetActive(false);
        }
        // Leaving screen 4 stops sensor rotation and hides the model, so the next calibration
        // starts from the wide view.
        if (screenN == 4 && number != 4)
        {
            Camera.main.fieldOfView = 179;
            SensorHelper.DeactivateRotation();
            isGyroAvaliable = false;
            goModel.SetActive(false);
        }
        // Awake also reaches this branch, because screenN starts at 1.
        if (screenN == 1)
        {
            Camera.main.fieldOfView = 179;
            goModel.SetActive(false);
        }

        screenN = number;
        if (goScreen[screenN - 1] != null)
        {
            goScreen[screenN - 1].SetActive(true);
        }
    }

    public void Btn_1_Click()
    {
        AdMobeController.ShowInterstitial();
        SetScreen(2);
        Show(true);
    }

    public void Btn_2_Click()
    {
        SetScreen(3);
        // Both coroutines run at once, so the feed fades in during the calibration wait.
        StartCoroutine (SlowShowCameraImage());
        StartCoroutine (CalibrationScreen());
    }

    /// <summary>
    /// Fades the feed from black in twenty steps of 0.08 s, then sets it white.
    /// </summary>
    IEnumerator SlowShowCameraImage()
    {
        float f = 1;
        while (f >= 0 )
        {
            imgCam.color = Color.Lerp(Color.white, Color.black, f);
            yield return new WaitForSeconds(0.08f);
            f -= 0.05f;
        }
        imgCam.color = Color.white;
    }

    IEnumerator CalibrationScreen()
    {
        onCalibration = true;
        // After a random 5–6 s wait, the image alpha rises by 0.05 every 0.08 s.
        yield return new WaitForSeconds(Random.Range(5f, 6f));
        var c = imgCalibComplet.color;
        for (float f = 0; f <= 1; f += 0.05f)
        {
            c.a = f;
            imgCalibComplet.color = c;
            yield return new WaitForSeconds(0.08f);
        }

        //end calibration

        SetScreen(4);
        SensorHelper.ActivateRotation();
        isGyroAvaliable = true;
        // After one second, the model's yaw is set to the device heading plus 180 degrees.
        yield return new WaitForSeconds(1);
        goModel.transform.eulerAngles = new Vector3(0, 180 + SensorHelper.rotation.eulerAngles.y, 0);
        //окончен старт показа картинки, меняем картинку на модель

        for (float f = 1; f >= 0; f -= 0.05f)
        {
            c.a = f;
            imgCalibComplet.color = c;
            yield return new WaitForSeconds(0.08f);
        }
        // The float loop may stop just above zero, so alpha is forced to zero here.
        c.a = 0;
        imgCalibComplet.color = c;
        goModel.SetActive(true);
        // Twelve steps (f = 0 to 0.99) take the view from 179 to about 80.99, so it is then set to
        // exactly 80.
        for (float f = 0; f <= 1; f += 0.09f)
        {
            Camera.main.fieldOfView = Mathf.Lerp(179, 80, f);
            yield return new WaitForSeconds(0.01f);
        }
        Camera.main.fieldOfView = 80;

        onCalibration = false;
    }

    public void BtnExit_Click()
    {
        // Exit is ignored during calibration, because the coroutine would still switch to screen 4
        // afterwards.
        if (onCalibration)
        {
            return;
        }
        if (screenN == 1)
        {
            //точно выходим из приложения
            Application.Quit();
        }
        if (screenN == 4)
        {
            AdMobeController.ShowInterstitial();
            SetScreen(1);
        }
        if (screenN == 2)
        {
            SetScreen(1);
        }
    }


    void InitCam()
    {
        // Uses the first listed camera, so at least one device must exist.
        webCamTexture = new WebCamTexture (WebCamTexture.devices [0].name);
        print (webCamTexture.width + " " + webCamTexture.height);
        Debug.Log("Camera devices:");
        foreach (WebCamDevice device in WebCamTexture.devices) {
            Debug.Log(device.name);
        }
        imgCam.texture = webCamTexture;
        imgCam.material.mainTexture = webCamTexture;
    }

    public void Show(bool bShow)
    {
        gameObject.SetActive(bShow);
        // The webcam texture is created on the first call only.
        if (webCamTexture == null)
        {
            InitCam();
        }
        if (bShow)
        {
            webCamTexture.Play();
        }
        else
        {
            webCamTexture.Stop();
        }
    }

    void Awake()
    {
        SetScreen(1);
    }


    void Update()
    {
        if (isGyroAvaliable)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, SensorHelper.rotation, Time.deltaTime * speed);
        }

        // The facing is flattened to the horizontal plane, so with distance 10 and facing +z the
        // position is (0,0,-10).
        Vector3 tmp = transform.forward;
        tmp.y = 0;
        tmp.Normalize();
        transform.position = tmp * -distance ;

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BtnExit_Click();
        }
    }
}
