/*
 * Singleton lookup from keys to translated strings for the current language. The language comes
 * from the saved "I2 Language" preference or, if that is empty, from the system language name such
 * as "English".
 */
using SimpleJson;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

[SLua.CustomLuaClass]
public class Localization
{
    public static readonly Localization Instance = new Localization();

    public Dictionary<string, string> _wordDict;

    public void Init()
    {
        string language = GetLanguage();
        _wordDict = DataUtility.GetLocalizationDictionaryByLanguage(language);
    }

    public string Get(string key)
    {
        string value = "";
        // Init must run first so that _wordDict is set. A missing key is logged and returned
        // unchanged, so the UI shows the key itself.
        if (!_wordDict.TryGetValue(key, out value))
        {
            Debug.LogError("key:[" + key + "]  no exist");
            return key;
        }
        return value;
    }

    private static string GetLanguage()
    {
        string language = PlayerPrefs.GetString("I2 Language");
        if (String.IsNullOrEmpty(language))
        {
            language = Application.systemLanguage.ToString();
        }
        return language;
    }
}
