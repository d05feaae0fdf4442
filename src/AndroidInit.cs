using System;
using UnityEngine;

/// <summary>
/// Hands local notifications to the Android alarm plugin that LocalMsg.Start sets up.
/// </summary>
public static class AndroidInit
{
    static AndroidJavaObject Plugin
    {
        get { return new AndroidJavaClass("com.example.localtion.ChannelUtils").CallStatic<AndroidJavaObject>("getInstance"); }
    }

    /// <summary>The time goes to the plugin as milliseconds since 1970 (UTC).</summary>
    public static void NotificationMessage(string content, DateTime time, bool repeat)
    {
        Plugin.Call("SetAlarm", content, new DateTimeOffset(time).ToUnixTimeMilliseconds(), repeat);
    }

    public static void CleanNotification()
    {
        Plugin.Call("CleanAlarm");
    }
}
