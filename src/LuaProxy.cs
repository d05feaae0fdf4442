using System;
using SLua;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hands a UI object to its Lua script: forwards the object's life cycle and the application's
/// pause, focus and quit to Lua handlers, binds the object's fields into the script's table and
/// reports clicks on the buttons among them. A page plays its open and close animation.
/// </summary>
[SLua.CustomLuaClass]
public class LuaProxy : MonoBehaviour
{
    /// <summary>An object bound into the Lua table under its name.</summary>
    [Serializable]
    public class LuaField
    {
        public string name;
        public UnityEngine.Object obj;
    }

    /// <summary>The application's events: (1 or 0 for the state, "pause", "focus" or "quit").</summary>
    public static Action<int, string> OnApplicationEvent;

    /// <summary>The Animator states of a page, by PlayPageAni's argument: 0 opens, 1 closes.</summary>
    private static readonly string[] pageAnis = { "Open", "Close" };

    public bool isPage;
    public bool closeUpdate;
    public bool closeLateUpdate;
    public bool isAvoidClickTwice = true;
    public int avoidMillisecond = 500;
    public LuaField[] fields = new LuaField[0];
    public LuaTable Owner;

    public Action OnAwake;
    public Action OnStart;
    public Action OnEnabled;
    public Action OnDisabled;
    public Action OnDestroyed;
    public Action OnUpdate;
    public Action OnLateUpdate;
    public Action<int, string> OnEvented;

    private Animator animator;
    private DateTime lastClick = DateTime.MinValue;

    private void Awake()
    {
        animator = GetComponent<Animator>();
        if (OnAwake != null) OnAwake();
    }

    private void Start()
    {
        if (OnStart != null) OnStart();
    }

    private void OnEnable()
    {
        if (OnEnabled != null) OnEnabled();
    }

    private void OnDisable()
    {
        if (OnDisabled != null) OnDisabled();
    }

    private void OnDestroy()
    {
        if (OnDestroyed != null) OnDestroyed();
    }

    private void Update()
    {
        if (!closeUpdate && OnUpdate != null) OnUpdate();
    }

    private void LateUpdate()
    {
        if (!closeLateUpdate && OnLateUpdate != null) OnLateUpdate();
    }

    private void OnApplicationPause(bool pause)
    {
        if (OnApplicationEvent != null) OnApplicationEvent(pause ? 1 : 0, "pause");
    }

    private void OnApplicationFocus(bool focus)
    {
        if (OnApplicationEvent != null) OnApplicationEvent(focus ? 1 : 0, "focus");
    }

    private void OnApplicationQuit()
    {
        if (OnApplicationEvent != null) OnApplicationEvent(1, "quit");
    }

    /// <summary>
    /// Sets Owner and puts each field into it under its name; a click on a field that is a Button
    /// calls OnEvented with the field's index and name.
    /// </summary>
    public void RegistUIBind(LuaTable owner)
    {
        Owner = owner;
        for (int i = 0; i < fields.Length; i++)
        {
            LuaField field = fields[i];
            int index = i;
            owner[field.name] = field.obj;
            Button button = field.obj as Button;
            if (button != null)
            {
                button.onClick.AddListener(() => Clicked(index, field.name));
            }
        }
    }

    /// <summary>A click within avoidMillisecond of the last one is ignored when isAvoidClickTwice.</summary>
    private void Clicked(int index, string name)
    {
        DateTime now = DateTime.UtcNow;
        if (isAvoidClickTwice && (now - lastClick).TotalMilliseconds < avoidMillisecond)
        {
            return;
        }
        lastClick = now;
        if (OnEvented != null) OnEvented(index, name);
    }

    /// <summary>Plays the page's open (0) or close (1) animation; false when it is no page or has no Animator.</summary>
    public bool PlayPageAni(int type)
    {
        if (!isPage || !animator)
        {
            return false;
        }
        animator.enabled = true;
        animator.Play(pageAnis[type]);
        return true;
    }

    public void StopPageAni()
    {
        if (animator)
        {
            animator.enabled = false;
        }
    }
}
