using System;
using UnityEngine;

/// <summary>
/// Moves the sky's app time through clockmaster.
/// </summary>
public class starplate : MonoBehaviour
{
    clockmaster clockmaster;
    public bool clock_flag;

    void Awake()
    {
        clockmaster = GameObject.Find("clockdisp").GetComponent<clockmaster>();
    }

    /// <summary>
    /// Moves the app time by amount of unit ("min"), and keeps flag as clock_flag.
    /// </summary>
    public void flucMove(string unit, int amount, bool flag)
    {
        if (unit == "min")
        {
            clockmaster.diff_time += TimeSpan.FromMinutes(amount);
        }
        clock_flag = flag;
    }
}
