 /// <summary>
 /// Lists three rotation sources: quaternion, orientation with acceleration, and magnetic field.
 /// </summary>
 public enum RotationFallbackType
{
    RotationQuaternion,

    OrientationAndAcceleration,
    MagneticField
}
