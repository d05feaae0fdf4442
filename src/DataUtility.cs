using System.Collections.Generic;
using UnityEngine;

public static class DataUtility
{
    /// <summary>
    /// The word table of a language, from Resources/Localization/{language}.json; a language with no
    /// file gets the English table.
    /// </summary>
    public static Dictionary<string, string> GetLocalizationDictionaryByLanguage(string language)
    {
        TextAsset asset = Resources.Load<TextAsset>("Localization/" + language) ?? Resources.Load<TextAsset>("Localization/English");
        return SimpleJson.SimpleJson.DeserializeObject<Dictionary<string, string>>(asset.text);
    }
}
