using UnityEngine;

/// <summary>
/// Starts the device's location service and keeps the place in use from it once it runs.
/// </summary>
public class GioService : MonoBehaviour
{
    public bool gio_standby, isRunning;
    public float latitude, longitude, inLatitude, inLongitude;

    void Awake()
    {
        Input.location.Start();
    }

    void Update()
    {
        gio_standby = Input.location.status == LocationServiceStatus.Initializing;
        isRunning = Input.location.status == LocationServiceStatus.Running;
        if (isRunning)
        {
            inLatitude = Input.location.lastData.latitude;
            inLongitude = Input.location.lastData.longitude;
            latitude = inLatitude;
            longitude = inLongitude;
        }
    }
}
