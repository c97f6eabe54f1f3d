using UnityEngine;

public class SimpleRotation : MonoBehaviour {
    Vector3 tmp;

    Vector3 curRot;
    public Vector3 rot;
    public float speed;
    // Use this for initialization
    void Start () {
        SensorHelper.ActivateRotation();
        // Starts at the sensor pose so the first frames do not swing.
        transform.rotation = SensorHelper.rotation;
    }
	
	// Update is called once per frame
	void Update () {
        // With speed 0 the object never turns.
        transform.rotation = Quaternion.Slerp(transform.rotation, SensorHelper.rotation, Time.deltaTime * speed);

    }
}
