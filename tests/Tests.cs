/*
 * Checks the scene that Program builds and drives. Each test calls Build for a new scene, runs
 * frames or holds shuttle buttons, and then reads fields and texts through Program.Find. Find
 * returns the newest object with a name, so a new Build hides the objects left from earlier tests.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

/// <summary>Each test builds a fresh scene; one class, so they run one at a time.</summary>
public class Tests
{
    /// <summary>
    /// The app time's offset from the system time, in minutes; it is negative once the shuttle has
    /// moved the time backwards.
    /// </summary>
    static double Diff => Find<clockmaster>("clockdisp").diff_time.TotalMinutes;

    [Fact]
    public void HeaderShowsAppTimeAndScrollPanelSitsUnderIt()
    {
        Build(RuntimePlatform.LinuxPlayer, null);
        Frames(1);
        string head = Find<Text>("tx_head").text;
        Assert.Contains("app : " + Find<clockmaster>("clockdisp").date_app.ToString("yyyy/MM/dd HH:mm:ss"), head);
        // Off mobile the 300-high header sits at the top, so the scroll panel starts 300 down and
        // keeps the other 1920 - 300 = 1620 of the screen height.
        Assert.Equal(-300, Find<RectTransform>("scrollPanel").anchoredPosition.y);
        Assert.Equal(1620, Find<RectTransform>("scrollPanel").sizeDelta.y);
    }

    [Fact]
    public void MobileHeaderSitsAt70AndShowsTheLocation()
    {
        Build(RuntimePlatform.Android, new LocationInfo { latitude = 35.5f, longitude = 139.5f });
        Frames(1);
        string head = Find<Text>("tx_head").text;
        Assert.Equal(-70, Find<RectTransform>("headPanel").anchoredPosition.y);
        // On mobile the header moves down 70, so the scroll panel starts at -300 - 70 = -370.
        Assert.Equal(-370, Find<RectTransform>("scrollPanel").anchoredPosition.y);
        Assert.Contains("isMobile:True", head);
        Assert.Contains("Gio LAT  35.5 (35.5)\nGio LON 139.5 (139.5)", head);
    }

    [Fact]
    public void LogAddsLinesInOrderAndKeepsTheNewestInView()
    {
        Build(RuntimePlatform.LinuxPlayer, null);
        Frames(1);
        for (int i = 0; i < 150; i++)
        {
            Find<Logger>("Canvas").logScroll("line " + i);
        }
        Text tx = Find<Text>("tx_scroll");
        Assert.EndsWith("\nline 148\nline 149", tx.text);
        // Text's preferred height is 14 for each newline-separated piece, so 151 pieces: the 150
        // log lines plus the empty piece before the leading newline.
        Assert.Equal(151 * 14 - Find<RectTransform>("scrollPanel").sizeDelta.y, tx.rectTransform.localPosition.y);
    }

    [Fact]
    public void LogIsWipedOnlyPast15000Characters()
    {
        Build(RuntimePlatform.LinuxPlayer, null);
        Logger logger = Find<Logger>("Canvas");
        logger.logScroll(new string('x', 14999));
        logger.logScroll("a");
        // Each log line is added with a newline in front, so 1 + 14999 + 1 + 1 = 15002 characters.
        // That is past 15000, so the next call wipes the log first and leaves only "\nb".
        Assert.Equal(15002, Find<Text>("tx_scroll").text.Length);
        logger.logScroll("b");
        Assert.Equal("\nb", Find<Text>("tx_scroll").text);
    }

    [Fact]
    public void HoldingAShuttleButtonMovesTheAppTime()
    {
        Build(RuntimePlatform.LinuxPlayer, null);
        Frames(1);
        double day = planets.proper_day;
        Hold("btn_fast_R", 10);
        Frames(1);
        // 30 / 1440 of a day is 30 minutes, the offset that ten held frames of btn_fast_R are
        // expected to give.
        Assert.Equal(day + 30 / 1440.0, planets.proper_day, 4);
        Assert.Contains("diff : 00:30:00", Find<Text>("tx_head").text);
    }

    [Fact]
    public void ShuttleStepsFastBackwardsStopsAndKeepsSettingsForOtherNames()
    {
        Build(RuntimePlatform.LinuxPlayer, null);
        Hold("btn_step_R", 1);
        Assert.Equal(3, Diff);
        Hold("btn_step_R", 6);
        Assert.Equal(9, Diff);
        Hold("btn_fast_L", 2);
        Frames(5);
        Assert.Equal(3, Diff);
        Hold("btn_step_L", 1);
        // A press on an object that is not one of the four buttons: the motion set by btn_step_L
        // is expected to go on, reaching 0 after four frames and -3 after one more.
        Find<shuttle_btns>("shuttle").down(new GameObject("btn_other"));
        Frames(4);
        Assert.Equal(0, Diff);
        Frames(1);
        Assert.Equal(-3, Diff);
    }
}
