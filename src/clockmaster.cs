using System;
using UnityEngine;

/// <summary>
/// Keeps the system time and the app time, which runs diff_time apart from it, current each frame.
/// </summary>
public class clockmaster : MonoBehaviour
{
    public DateTime date_current, date_app;
    public TimeSpan diff_time;
    public int app_year, app_month, app_day, app_hour, app_min;

    void Update()
    {
        date_current = DateTime.Now;
        date_app = date_current + diff_time;
        app_year = date_app.Year;
        app_month = date_app.Month;
        app_day = date_app.Day;
        app_hour = date_app.Hour;
        app_min = date_app.Minute;
    }
}
