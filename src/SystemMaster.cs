using UnityEngine;

/// <summary>
/// Tells whether the device is a mobile or a tablet, and the app's language; set in Awake.
/// </summary>
public class SystemMaster : MonoBehaviour
{
    public static bool isMobile, isTablet;
    public static string appLang;

    void Awake()
    {
        isMobile = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
        // A tablet is a mobile whose screen is 7 inches or more across.
        isTablet = isMobile && System.Math.Sqrt(Screen.width * Screen.width + Screen.height * Screen.height) / Screen.dpi >= 7;
        appLang = Application.systemLanguage == SystemLanguage.Japanese ? "ja" : "en";
    }
}
