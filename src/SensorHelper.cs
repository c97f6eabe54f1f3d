using UnityEngine;

public static class SensorHelper
{
    public static void ActivateRotation()
    {
        Input.gyro.enabled = true;
    }

    public static void DeactivateRotation()
    {
        Input.gyro.enabled = false;
    }

    /// <summary>
    /// The gyroscope's right-handed attitude in Unity's left-handed world, looking out of the
    /// phone's back.
    /// </summary>
    public static Quaternion rotation
    {
        get
        {
            Quaternion q = Input.gyro.attitude;
            return Quaternion.Euler(90, 0, 0) * new Quaternion(q.x, q.y, -q.z, -q.w);
        }
    }
}
