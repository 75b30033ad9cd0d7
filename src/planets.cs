using System;
using UnityEngine;

/// <summary>
/// Keeps proper_day, the app time as days from J2000.0 (2000-01-01 12:00 UT), current each frame.
/// </summary>
public class planets : MonoBehaviour
{
    public static double proper_day;
    clockmaster clockmaster;

    void Awake()
    {
        clockmaster = GameObject.Find("clockdisp").GetComponent<clockmaster>();
    }

    void Update()
    {
        proper_day = (clockmaster.date_app.ToUniversalTime() - new DateTime(2000, 1, 1, 12, 0, 0, DateTimeKind.Utc)).TotalDays;
    }
}
