// Stand-in for Realistic Car Controller: the car controller's settings that the game reads and
// sets, and the car's audio children. Nothing drives: the example moves the bus.
using UnityEngine;

public static class RCC
{
    public static void SetMobileController(RCC_Settings.MobileController mobileController) => RCC_Settings.Instance.mobileController = mobileController;
}

public class RCC_Settings
{
    public enum MobileController
    {
        TouchScreen,
        Gyro,
        SteeringWheel,
        Joystick
    }

    public static RCC_Settings Instance { get; } = new RCC_Settings();

    public MobileController mobileController;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool NGear;
    public bool semiAutomaticGear;
    public float speed;

    void Awake()
    {
        // The car controller gathers its engine sounds under one child, each with an AudioSource.
        GameObject allAudioSources = new GameObject("All Audio Sources");
        allAudioSources.transform.parent = transform;
        GameObject engineSound = new GameObject("Engine Sound");
        engineSound.transform.parent = allAudioSources.transform;
        engineSound.AddComponent<AudioSource>();
    }
}

public struct VehicleTransform
{
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 rigidLinearVelocity;
    public Vector3 rigidAngularVelocity;
}
