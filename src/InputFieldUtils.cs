using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells Lua the length of its object's InputField text in characters, where Lua's # counts the
/// bytes of the UTF-8 string.
/// </summary>
[SLua.CustomLuaClass]
public class InputFieldUtils : MonoBehaviour
{
    public int GetLength()
    {
        return GetComponent<InputField>().text.Length;
    }
}
