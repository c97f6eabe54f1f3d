/*
 * Each frame it rotates this object from accelerometer tilt and shows the raw reading as text.
 */
using UnityEngine;
using UnityEngine.UI;

public class RotationAcceleration : MonoBehaviour {
    public Text txtAcc;
    [Range(-1,1)]
    public float AccelerationX;
    public float hRotation = 0;
    public float vRotation = 0;
    public float SmoothTime = 0.5f;
    public bool tremor = false;

    private Vector2 tmp;
    Vector2 cur;

    private float cameraMovementSpeed = 0.4f;

    // Use this for initialization
    void Start () {
        // Starts the smoothed tilt from the current reading to avoid an initial swing.
        cur = new Vector2(Input.acceleration.x, -Input.acceleration.z);
    }

    // Update is called once per frame
    void Update () {
        
        txtAcc.text = Input.acceleration.ToString();
        hRotation -= Input.acceleration.z * cameraMovementSpeed;
        AccelerationX = Input.acceleration.x;
        float x = AccelerationX;
        if (tremor)
        {
            x += Random.Range(-0.07f, 0.07f);
        }
        // Damps toward the tilt, with x optionally jittered by up to ±0.07.
        cur = Vector2.SmoothDamp(cur, new Vector2(x, -Input.acceleration.z),ref tmp, SmoothTime);

        vRotation += AccelerationX * cameraMovementSpeed;
        // Each tilt component maps linearly to ±90 degrees, so cur.y = 0.5 gives 45 degrees of
        // pitch and cur.x = -1 gives +90 of roll, while yaw builds up from raw x.
        transform.rotation = Quaternion.Euler(Mathf.Lerp(0, 90, Mathf.Abs(cur.y)) * Mathf.Sign(cur.y), vRotation, (Mathf.Lerp(0, 90, Mathf.Abs(cur.x)) * Mathf.Sign(cur.x) * -1));
    }
}
