using UnityEngine;

/// <summary>The platform and version sent with each HTTP request.</summary>
public static class PlatformUtil
{
    public static string GetPlatformName()
    {
        return Application.platform.ToString();
    }

    public static string getShortVersion()
    {
        return Application.version;
    }
}
