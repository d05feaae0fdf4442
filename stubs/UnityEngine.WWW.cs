// Stand-in for the Unity engine's WWW.EscapeURL.
namespace UnityEngine
{
    public class WWW
    {
        /// <summary>Escapes a string for a URL or a form: UTF-8, space as '+'.</summary>
        public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
    }
}
