/// <summary>
/// Exposes a Unity FrameAnimation component to Lua scripts through SLua, with one static wrapper
/// per playback method or property. Each wrapper reads the component from the first Lua stack slot,
/// calls or assigns the matching C# member, and pushes a leading true before any result. If a step
/// throws, the wrapper hands the exception to SLua's error reporting instead. reg builds the Lua
/// type table in a fixed order: open the table, add the six methods, add the twelve properties,
/// then close it with a metatable whose base is MonoBehaviour. The static delegate fields are
/// shared by every reg call, so each wrapper delegate is created only once.
/// </summary>
public class Lua_FrameAnimation : SLua.LuaObject {
    /// <summary>
    /// Cached delegates for the wrappers below. reg fills each one on first use and reuses it
    /// afterwards. Holding them in static fields keeps the delegates reachable for as long as the
    /// class is loaded, which matters because native Lua code keeps calling them through function
    /// pointers.
    /// </summary>
    private static LuaInterface.LuaCSFunction playFunc;
    private static LuaInterface.LuaCSFunction playReverseFunc;
    private static LuaInterface.LuaCSFunction pauseFunc;
    private static LuaInterface.LuaCSFunction resumeFunc;
    private static LuaInterface.LuaCSFunction stopFunc;
    private static LuaInterface.LuaCSFunction rewindFunc;
    private static LuaInterface.LuaCSFunction getSecondsFunc;
    private static LuaInterface.LuaCSFunction setSecondsFunc;
    private static LuaInterface.LuaCSFunction getBeginFunc;
    private static LuaInterface.LuaCSFunction setBeginFunc;
    private static LuaInterface.LuaCSFunction getStepFunc;
    private static LuaInterface.LuaCSFunction setStepFunc;
    private static LuaInterface.LuaCSFunction getCountFunc;
    private static LuaInterface.LuaCSFunction setCountFunc;
    private static LuaInterface.LuaCSFunction getFowardFunc;
    private static LuaInterface.LuaCSFunction setFowardFunc;
    private static LuaInterface.LuaCSFunction getAutoPlayFunc;
    private static LuaInterface.LuaCSFunction setAutoPlayFunc;
    private static LuaInterface.LuaCSFunction getLoopFunc;
    private static LuaInterface.LuaCSFunction setLoopFunc;
    private static LuaInterface.LuaCSFunction getIsPlayingFunc;
    private static LuaInterface.LuaCSFunction setIsPlayingFunc;
    private static LuaInterface.LuaCSFunction getSpritePathFunc;
    private static LuaInterface.LuaCSFunction setSpritePathFunc;
    private static LuaInterface.LuaCSFunction getPrePathFunc;
    private static LuaInterface.LuaCSFunction setPrePathFunc;
    private static LuaInterface.LuaCSFunction getSpriteFramesFunc;
    private static LuaInterface.LuaCSFunction setSpriteFramesFunc;
    /// <summary>
    /// FrameCount has a getter delegate but no setter field, because reg registers that property as
    /// read-only.
    /// </summary>
    private static LuaInterface.LuaCSFunction getFrameCountFunc;

    /// <summary>
    /// The attribute marks the method as a native-callable LuaCSFunction so AOT builds can call it
    /// from Lua. Every wrapper in this class carries the same attribute and follows the same
    /// try/catch shape.
    /// </summary>
    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int Play(System.IntPtr l) {
        try {
            // Slot 1 holds the Lua self object. The cast goes through object, so a wrong component
            // type throws InvalidCastException, and the catch below reports it to Lua instead of
            // letting it escape into native code.
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            a.Play();
            // Pushes only the success flag, and the return value 1 tells Lua how many values were
            // pushed. A Lua call such as anim:Play() therefore gets back just true on success.
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception c) {
            // Any exception from checkSelf, the cast or the call itself is passed to SLua's error
            // routine. Its return value is used as the count of values left for Lua, so the same
            // exit path serves every failure.
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int PlayReverse(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            // Same flow as Play: self from slot 1, then the call, then the success flag alone.
            a.PlayReverse();
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int Pause(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            // Same flow as Play. No arguments are read from the Lua stack, so any extra Lua
            // arguments are ignored.
            a.Pause();
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int Resume(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            // Same flow as Pause. Any check on the current playback state is left to
            // FrameAnimation.Resume itself.
            a.Resume();
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int Stop(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            // Same flow as the other playback wrappers. Only the success flag is returned to Lua.
            a.Stop();
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int Rewind(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            // Same flow as the other playback wrappers. Whether playback keeps running after the
            // rewind is decided inside FrameAnimation, not here.
            a.Rewind();
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_Seconds(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            // Getters push the flag first and the property value second, hence the return value of
            // 2. For example, with Seconds at 0.5, Lua receives true and then 0.5.
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, a.Seconds);
            return 2;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_Seconds(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            float v;
            // Slot 2 holds the assigned value because slot 1 is self. For example, Lua
            // anim.Seconds = 0.25 arrives here with the component at 1 and 0.25 at 2, and
            // checkType converts that number to float.
            SLua.LuaObject.checkType(l, 2, out v);
            // The value is stored with no range check in this wrapper, so zero or negative
            // durations reach the component unchanged.
            a.Seconds = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_Begin(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            // Same two-value getter shape as get_Seconds, here for the integer Begin.
            SLua.LuaObject.pushValue(l, a.Begin);
            return 2;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_Begin(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            int v;
            // The Lua number must convert to int. A conversion failure throws inside checkType and
            // goes through the catch, so Begin stays unchanged.
            SLua.LuaObject.checkType(l, 2, out v);
            a.Begin = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_Step(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            // Returns true followed by the current Step value.
            SLua.LuaObject.pushValue(l, a.Step);
            return 2;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_Step(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            int v;
            // Step is read from slot 2 as an int. This wrapper does not check for zero or negative
            // steps.
            SLua.LuaObject.checkType(l, 2, out v);
            a.Step = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_Count(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            // Count is pushed as the second return value, after the success flag.
            SLua.LuaObject.pushValue(l, a.Count);
            return 2;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_Count(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            int v;
            // Count is assigned directly. Any check against the number of frames available is left
            // to FrameAnimation.
            SLua.LuaObject.checkType(l, 2, out v);
            a.Count = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_Foward(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            // Foward keeps the component's own spelling, so Lua scripts must use that exact name.
            SLua.LuaObject.pushValue(l, a.Foward);
            return 2;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_Foward(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            bool v;
            // Reads a boolean from slot 2 for the Foward direction flag.
            SLua.LuaObject.checkType(l, 2, out v);
            a.Foward = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_AutoPlay(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            // Returns true followed by the AutoPlay flag.
            SLua.LuaObject.pushValue(l, a.AutoPlay);
            return 2;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_AutoPlay(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            bool v;
            // AutoPlay is converted from slot 2 and assigned as is.
            SLua.LuaObject.checkType(l, 2, out v);
            a.AutoPlay = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_Loop(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            // Returns true followed by the Loop flag.
            SLua.LuaObject.pushValue(l, a.Loop);
            return 2;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_Loop(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            bool v;
            // Loop is read from slot 2 and written straight to the component.
            SLua.LuaObject.checkType(l, 2, out v);
            a.Loop = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_IsPlaying(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            // Returns true followed by the IsPlaying state as the component reports it.
            SLua.LuaObject.pushValue(l, a.IsPlaying);
            return 2;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_IsPlaying(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            bool v;
            // IsPlaying is writable from Lua. Assigning it bypasses Play, Pause and Stop and sets
            // the property directly.
            SLua.LuaObject.checkType(l, 2, out v);
            a.IsPlaying = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_SpritePath(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            // Pushes the SpritePath string after the success flag.
            SLua.LuaObject.pushValue(l, a.SpritePath);
            return 2;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_SpritePath(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            string v;
            // SpritePath is read from slot 2 as a string and assigned directly.
            SLua.LuaObject.checkType(l, 2, out v);
            a.SpritePath = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_PrePath(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            // Returns true followed by the PrePath string.
            SLua.LuaObject.pushValue(l, a.PrePath);
            return 2;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_PrePath(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            string v;
            // PrePath is read from slot 2 as a string and assigned directly.
            SLua.LuaObject.checkType(l, 2, out v);
            a.PrePath = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_SpriteFrames(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            // Casting to object selects the general pushValue overload, which suits a List<Sprite>
            // that has no dedicated overload.
            SLua.LuaObject.pushValue(l, (object)a.SpriteFrames);
            return 2;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int set_SpriteFrames(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            System.Collections.Generic.List<UnityEngine.Sprite> v;
            // The generic checkType reads a List<Sprite> from slot 2. Lua must pass an object of
            // that type, and a mismatch throws into the catch below.
            SLua.LuaObject.checkType<System.Collections.Generic.List<UnityEngine.Sprite>>(l, 2, out v);
            // The list object read from Lua is assigned as the new frame set.
            a.SpriteFrames = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    [LuaInterface.SluaMonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
    public static int get_FrameCount(System.IntPtr l) {
        try {
            FrameAnimation a = (FrameAnimation)(object)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            // FrameCount is a getter only. Lua reads it as true followed by the count, and there
            // is no set_FrameCount wrapper.
            SLua.LuaObject.pushValue(l, a.FrameCount);
            return 2;
        }
        catch (System.Exception c) {
            return SLua.LuaObject.error(l, c);
        }
    }

    public static void reg(System.IntPtr l) {
        // Opens the type table that every addMember call below writes into. It must come first,
        // and createTypeMetatable at the end must come last, or the members land in the wrong
        // table.
        SLua.LuaObject.getTypeTable(l, "FrameAnimation");

        LuaInterface.LuaCSFunction f0 = null;
        // Lazy caching: the delegate is created on the first reg call and reused on later ones, so
        // repeated registration does not allocate new delegates.
        if (playFunc == null) {
            playFunc = Play;
        }
        f0 = playFunc;
        // Registers the method wrapper with no explicit name string. The five method registrations
        // that follow use the same pattern.
        SLua.LuaObject.addMember(l, f0);

        LuaInterface.LuaCSFunction f1 = null;
        if (playReverseFunc == null) {
            playReverseFunc = PlayReverse;
        }
        f1 = playReverseFunc;
        SLua.LuaObject.addMember(l, f1);

        LuaInterface.LuaCSFunction f2 = null;
        if (pauseFunc == null) {
            pauseFunc = Pause;
        }
        f2 = pauseFunc;
        SLua.LuaObject.addMember(l, f2);

        LuaInterface.LuaCSFunction f3 = null;
        if (resumeFunc == null) {
            resumeFunc = Resume;
        }
        f3 = resumeFunc;
        SLua.LuaObject.addMember(l, f3);

        LuaInterface.LuaCSFunction f4 = null;
        if (stopFunc == null) {
            stopFunc = Stop;
        }
        f4 = stopFunc;
        SLua.LuaObject.addMember(l, f4);

        LuaInterface.LuaCSFunction f5 = null;
        if (rewindFunc == null) {
            rewindFunc = Rewind;
        }
        f5 = rewindFunc;
        SLua.LuaObject.addMember(l, f5);

        // Property names are literal strings, and Lua scripts access the properties by exactly
        // these names.
        string m0 = "Seconds";
        LuaInterface.LuaCSFunction g1 = null;
        if (getSecondsFunc == null) {
            getSecondsFunc = get_Seconds;
        }
        g1 = getSecondsFunc;
        LuaInterface.LuaCSFunction g2 = null;
        if (setSecondsFunc == null) {
            setSecondsFunc = set_Seconds;
        }
        g2 = setSecondsFunc;
        // Registers the getter and the setter under the same name. The trailing true is passed for
        // every property here, matching the wrappers that all read an instance from slot 1.
        SLua.LuaObject.addMember(l, m0, g1, g2, true);

        string m1 = "Begin";
        LuaInterface.LuaCSFunction g4 = null;
        if (getBeginFunc == null) {
            getBeginFunc = get_Begin;
        }
        g4 = getBeginFunc;
        LuaInterface.LuaCSFunction g5 = null;
        if (setBeginFunc == null) {
            setBeginFunc = set_Begin;
        }
        g5 = setBeginFunc;
        // Begin pairs get_Begin with set_Begin, following the same pattern as Seconds.
        SLua.LuaObject.addMember(l, m1, g4, g5, true);

        string m2 = "Step";
        LuaInterface.LuaCSFunction g7 = null;
        if (getStepFunc == null) {
            getStepFunc = get_Step;
        }
        g7 = getStepFunc;
        LuaInterface.LuaCSFunction g8 = null;
        if (setStepFunc == null) {
            setStepFunc = set_Step;
        }
        g8 = setStepFunc;
        SLua.LuaObject.addMember(l, m2, g7, g8, true);

        string m3 = "Count";
        LuaInterface.LuaCSFunction ga = null;
        if (getCountFunc == null) {
            getCountFunc = get_Count;
        }
        ga = getCountFunc;
        LuaInterface.LuaCSFunction gb = null;
        if (setCountFunc == null) {
            setCountFunc = set_Count;
        }
        gb = setCountFunc;
        // Count follows the same getter and setter pairing.
        SLua.LuaObject.addMember(l, m3, ga, gb, true);

        string m4 = "Foward";
        LuaInterface.LuaCSFunction gd = null;
        if (getFowardFunc == null) {
            getFowardFunc = get_Foward;
        }
        gd = getFowardFunc;
        LuaInterface.LuaCSFunction ge = null;
        if (setFowardFunc == null) {
            setFowardFunc = set_Foward;
        }
        ge = setFowardFunc;
        // Foward is registered under the component's exact spelling.
        SLua.LuaObject.addMember(l, m4, gd, ge, true);

        string m5 = "AutoPlay";
        LuaInterface.LuaCSFunction gg = null;
        if (getAutoPlayFunc == null) {
            getAutoPlayFunc = get_AutoPlay;
        }
        gg = getAutoPlayFunc;
        LuaInterface.LuaCSFunction gh = null;
        if (setAutoPlayFunc == null) {
            setAutoPlayFunc = set_AutoPlay;
        }
        gh = setAutoPlayFunc;
        SLua.LuaObject.addMember(l, m5, gg, gh, true);

        string m6 = "Loop";
        LuaInterface.LuaCSFunction gj = null;
        if (getLoopFunc == null) {
            getLoopFunc = get_Loop;
        }
        gj = getLoopFunc;
        LuaInterface.LuaCSFunction gk = null;
        if (setLoopFunc == null) {
            setLoopFunc = set_Loop;
        }
        gk = setLoopFunc;
        // Loop is registered as a readable and writable property.
        SLua.LuaObject.addMember(l, m6, gj, gk, true);

        string m7 = "IsPlaying";
        LuaInterface.LuaCSFunction gm = null;
        if (getIsPlayingFunc == null) {
            getIsPlayingFunc = get_IsPlaying;
        }
        gm = getIsPlayingFunc;
        LuaInterface.LuaCSFunction gn = null;
        if (setIsPlayingFunc == null) {
            setIsPlayingFunc = set_IsPlaying;
        }
        gn = setIsPlayingFunc;
        // IsPlaying is registered with both a getter and a setter, so Lua can write it.
        SLua.LuaObject.addMember(l, m7, gm, gn, true);

        string m8 = "SpritePath";
        LuaInterface.LuaCSFunction gp = null;
        if (getSpritePathFunc == null) {
            getSpritePathFunc = get_SpritePath;
        }
        gp = getSpritePathFunc;
        LuaInterface.LuaCSFunction gq = null;
        if (setSpritePathFunc == null) {
            setSpritePathFunc = set_SpritePath;
        }
        gq = setSpritePathFunc;
        SLua.LuaObject.addMember(l, m8, gp, gq, true);

        string m9 = "PrePath";
        LuaInterface.LuaCSFunction gs = null;
        if (getPrePathFunc == null) {
            getPrePathFunc = get_PrePath;
        }
        gs = getPrePathFunc;
        LuaInterface.LuaCSFunction gt = null;
        if (setPrePathFunc == null) {
            setPrePathFunc = set_PrePath;
        }
        gt = setPrePathFunc;
        SLua.LuaObject.addMember(l, m9, gs, gt, true);

        string m10 = "SpriteFrames";
        LuaInterface.LuaCSFunction gv = null;
        if (getSpriteFramesFunc == null) {
            getSpriteFramesFunc = get_SpriteFrames;
        }
        gv = getSpriteFramesFunc;
        LuaInterface.LuaCSFunction gw = null;
        if (setSpriteFramesFunc == null) {
            setSpriteFramesFunc = set_SpriteFrames;
        }
        gw = setSpriteFramesFunc;
        // SpriteFrames is registered with get_SpriteFrames and set_SpriteFrames, the wrappers that
        // pass the List<Sprite> between Lua and C#.
        SLua.LuaObject.addMember(l, m10, gv, gw, true);

        string m11 = "FrameCount";
        LuaInterface.LuaCSFunction gy = null;
        if (getFrameCountFunc == null) {
            getFrameCountFunc = get_FrameCount;
        }
        gy = getFrameCountFunc;
        // Passing null for the setter makes FrameCount read-only from Lua.
        SLua.LuaObject.addMember(l, m11, gy, null, true);

        // Closes the type table and links FrameAnimation to MonoBehaviour as its base. Lua lookups
        // that miss the members above can then fall through to the MonoBehaviour binding. This
        // call must follow every addMember call.
        SLua.LuaObject.createTypeMetatable(l, null, typeof(FrameAnimation), typeof(UnityEngine.MonoBehaviour));
    }
}
