/*
 * Shows a live diagnostics readout and a scrolling log on a UI canvas. Awake caches scene objects
 * found by name, so every named object must exist before this component wakes. Every frame, Update
 * rebuilds the header text from platform, screen, camera, clock and location-service values. It
 * then places the scroll panel directly under the header and fills the rest of the canvas
 * reference height. Other code calls logScroll to append lines and keep the newest text in view.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class Logger : MonoBehaviour
{
    starplate starplate;
    clockmaster clockmaster;
    planets planets;
    Camera cam;
    Text tx_head, tx_scroll;

    /// <summary>
    /// Static, so the last Logger to wake sets the service that every instance reads.
    /// </summary>
    static GioService gioService;
    RectTransform rect_headPanel;
    RectTransform rect_scrollPanel;
    RectTransform rect_tx_scroll;
    CanvasScaler cs;

    void Awake()
    {
        starplate = GameObject.Find("starplate").GetComponent<starplate>();
        planets = GameObject.Find("starfield").transform.Find("planets").gameObject.GetComponent<planets>();
        clockmaster = GameObject.Find("clockdisp").GetComponent<clockmaster>();
        cam = GameObject.Find("MainCam").GetComponent<Camera>();

        gioService = GameObject.Find("SystemMaster").GetComponent<GioService>();

        rect_headPanel = GameObject.Find("headPanel").GetComponent<RectTransform>();
        rect_scrollPanel = GameObject.Find("scrollPanel").GetComponent<RectTransform>();
        rect_tx_scroll = GameObject.Find("tx_scroll").GetComponent<RectTransform>();

        tx_head = GameObject.Find("tx_head").GetComponent<Text>();
        tx_scroll = GameObject.Find("tx_scroll").GetComponent<Text>();


        // On mobile the header sits at y = -70; elsewhere it keeps its scene position.
        Vector2 HP = rect_headPanel.anchoredPosition;
        if (SystemMaster.isMobile)
        {

            HP.y = -70;
        }
        rect_headPanel.anchoredPosition = HP;

        cs = GameObject.Find("Canvas").GetComponent<CanvasScaler>();

    }

    void Update()
    {
        LoggerAct();
    }

    /// <summary>
    /// Rebuilds the whole header string every frame rather than updating parts of it, so values are
    /// never stale by more than one frame.
    /// </summary>
    void LoggerAct()
    {
        StringBuilder SB = new StringBuilder();
        SB.Append(Application.platform.ToString()+" "+Time.deltaTime.ToString());SB.Append("\n");
        SB.Append("sysLang:" + Application.systemLanguage.ToString() + " appLang:" + SystemMaster.appLang); SB.Append("\n");
        SB.Append("isFullScreen:" + Screen.fullScreen.ToString()); SB.Append("\n");
        SB.Append("DPI:" + Screen.dpi.ToString() + " w:" + Screen.width.ToString() + " h:" + Screen.height.ToString()); SB.Append("\n");
        SB.Append("Reso:" + Screen.currentResolution.ToString()); SB.Append("\n");


        SB.Append("OrthographicSize:" + cam.orthographicSize); SB.Append("\n");
        SB.Append("isMobile:" + SystemMaster.isMobile.ToString() + "  isTablet:" + SystemMaster.isTablet.ToString()); SB.Append("\n");SB.Append("\n");
        SB.Append("deviceOrientation:" + Input.deviceOrientation.ToString()); SB.Append("\n");
        SB.Append("Screen.orientation:" + Screen.orientation.ToString()); SB.Append("\n");SB.Append("\n");


        SB.Append("sys : "); SB.Append(clockmaster.date_current.ToString("yyyy/MM/dd HH:mm:ss")); SB.Append("\n");
        SB.Append("app : "); SB.Append(clockmaster.date_app.ToString("yyyy/MM/dd HH:mm:ss")); SB.Append("\n");
        SB.Append("diff : "); SB.Append(clockmaster.diff_time.ToString()); SB.Append("\n");SB.Append("\n");
        SB.Append("app day : " + clockmaster.app_year + "/" + clockmaster.app_month + "/" + clockmaster.app_day + " " + clockmaster.app_hour + ":" + clockmaster.app_min); SB.Append("\n");
        // Reads a static member through the global namespace because the instance field of the
        // same name would otherwise shadow the type.
        SB.Append("proper day : " + global::planets.proper_day); SB.Append("\n");

        SB.Append("clock_flag : " + starplate.clock_flag); SB.Append("\n");SB.Append("\n");
        SB.Append("Input.location.status : " + Input.location.status.ToString()); SB.Append("\n");
        SB.Append("gioService.gio_standby : " + gioService.gio_standby.ToString()); SB.Append("\n");
        SB.Append("gioService.gio_isRunning : " + gioService.isRunning.ToString()); SB.Append("\n");
        SB.Append("Gio LAT  " + gioService.latitude + " (" + gioService.inLatitude + ")"); SB.Append("\n");
        SB.Append("Gio LON " + gioService.longitude + " (" + gioService.inLongitude + ")"); SB.Append("\n");
        tx_head.text = SB.ToString();

        Vector2 SP = rect_scrollPanel.anchoredPosition;
        Vector2 HP = rect_headPanel.anchoredPosition;
        // Stacks the scroll panel under the header: a header at y = -70 with height 300 puts the
        // panel at y = -370.
        SP.y = HP.y - rect_headPanel.sizeDelta.y;
        rect_scrollPanel.anchoredPosition = SP;
        // The panel takes the header's width and the rest of the reference height, for example
        // 1920 - 300 = 1620.
        rect_scrollPanel.sizeDelta = new Vector2(rect_headPanel.sizeDelta.x, cs.referenceResolution.y - rect_headPanel.sizeDelta.y);
    }

    /// <summary>
    /// Appends STR on a new line and scrolls so the last line shows. It finds the text object by
    /// name on each call, and finds scrollPanel as a direct child of this object.
    /// </summary>
    public void logScroll(string STR)
    {

        GameObject TSG = GameObject.Find("tx_scroll");
        RectTransform RT = TSG.GetComponent<RectTransform>();
        Text TX = TSG.GetComponent<Text>();
        StringBuilder SB = new StringBuilder(TX.text);

        // Past 15000 characters the earlier log is dropped entirely, and the new line then starts
        // after a leading newline.
        if (SB.Length > 15000)
        {
            SB.Clear();
        }
        SB.Append("\n"); SB.Append(STR);
        TX.text = SB.ToString();
        // Grows the text rect to its preferred size so its height can be compared with the panel.
        TX.rectTransform.sizeDelta = new Vector2(TX.preferredWidth, TX.preferredHeight);
        TX.rectTransform.sizeDelta = new Vector2(TX.preferredWidth, TX.preferredHeight);
        float sp_y = this.transform.Find("scrollPanel").gameObject.GetComponent<RectTransform>().sizeDelta.y;
        float rect_y = RT.sizeDelta.y;
        // Offsets only when the text is at least as tall as the panel: with a panel of 400 and
        // text of 600, y becomes 200, so the bottom lines show.
        if (rect_y >= sp_y)
        {
            RT.localPosition = new Vector2(0.0f, -(sp_y - rect_y));
        }
    }
}
