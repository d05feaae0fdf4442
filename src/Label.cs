/*
 * On every enable, a set key replaces text with its localized string from Localization.
 */
using UnityEngine;
using UnityEngine.UI;

[SLua.CustomLuaClass]

public class Label : MonoBehaviour {

    public string key { get; set; }

    public string text { get; set; }

    private void OnEnable()
    {
        if (this.key!=null)
        {
            text = Localization.Instance.Get(key);
        }
    }
}
