/*
 * Handles Android local notifications. Start records this component as the shared Instance and, on
 * Android only, hands the current activity to a Java helper's AlarmInit. The static
 * NotificationMessage overloads and CleanNotification forward to AndroidInit. The minute-based
 * overload clears earlier notifications before scheduling.
 */
using UnityEngine;

using System;

[SLua.CustomLuaClass]
public class LocalMsg : MonoBehaviour
{

    AndroidJavaObject ajo;

    public static LocalMsg Instance { get; set; }

    void Start()
    {
        Instance = this;

        if(Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        AndroidJavaClass ajc = new AndroidJavaClass("com.example.localtion.ChannelUtils");
        AndroidJavaObject jo = ajc.CallStatic<AndroidJavaObject>("getInstance");

        AndroidJavaClass jo1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        ajo = jo1.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("AlarmInit", ajo);
    }
    public static void NotificationMessage(string content,DateTime time,bool repeat)
    {
        AndroidInit.NotificationMessage(content, time, repeat);
    }

    //按天间隔通知
    public static void NotificationMessage(string content, int DayTime,bool repeat)
    {
        CleanNotification();

        // DayTime counts minutes after midnight today; for 510, h is 8 and m is 30, giving today
        // at 08:30.
        int h = DayTime / 60;
        int m = DayTime - h * 60;
        NotificationMessage(content, DateTime.Today.AddHours(h).AddMinutes(m), repeat);
    }

    public static void CleanNotification()
    {
        AndroidInit.CleanNotification();
    }
}
