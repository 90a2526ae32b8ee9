// Plain stand-ins, not rebuilt: the vehicle-physics asset (RCC_CarControllerV3, RCC_CameraConfig,
// RCC_Camera, RCC_Settings), the analytics and ad services (GoogleAnalyticsV4, AdsHandler,
// UnityAdsHelper: each prints what it was asked) and the camera's image effect (Brightness).
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl;
}

public class RCC_CameraConfig : MonoBehaviour
{
    public float distance = 10, height = 5;
}

/// <summary>Keeps itself height above and distance behind playerCar.</summary>
public class RCC_Camera : MonoBehaviour
{
    public static RCC_Camera instance;
    public Transform playerCar;
    public float distance = 10, height = 5;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (playerCar)
        {
            transform.position = playerCar.position + new Vector3(0, height, -distance);
        }
    }

    public void GetCameras()
    {
    }
}

public class RCC_Settings
{
    static RCC_Settings settings;
    public bool useSteeringWheelForSteering, useAccelerometerForSteering;

    public static RCC_Settings instance => settings ??= new RCC_Settings();
}

public class GoogleAnalyticsV4
{
    public static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

    public void LogScreen(string title) => System.Console.WriteLine("analytics: screen " + title);
}

public class AdsHandler
{
    public static AdsHandler Instance = new AdsHandler();

    public void LoadAd() => System.Console.WriteLine("ads: load ad");
}

public class UnityAdsHelper
{
    public static void ShowAd(string placement) => System.Console.WriteLine("ads: show " + placement);
}

public class Brightness : MonoBehaviour
{
    public float brightness = 1;
}
