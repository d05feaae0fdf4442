using UnityEngine;

/// <summary>
/// The scene's root component and the start: creates the managers the game reaches through it,
/// initialises them and starts LuaEngine with the main script.
/// </summary>
public class GameRoot : MonoBehaviour
{
    public static GameRoot Instance { get; private set; }

    /// <summary>Path of the main Lua script, set on the scene object before it wakes.</summary>
    public string mainScript;

    public Drarario.HttpManager httpManager;

    public Drarario.TalkingDataGAManager talkingDataGAManager;

    void Awake()
    {
        Instance = this;
        gameObject.AddComponent<LocalMsg>();
        gameObject.AddComponent<ImageCache>();
        Localization.Instance.Init();
        httpManager = gameObject.AddComponent<Drarario.HttpManager>();
        httpManager.Init();
        gameObject.AddComponent<Drarario.DownloadManager>();
        gameObject.AddComponent<GooGameUtil>();
        talkingDataGAManager = gameObject.AddComponent<Drarario.TalkingDataGAManager>();
        talkingDataGAManager.Init();
        var luaEngine = new LuaEngine();
        luaEngine.Start(mainScript);
    }
}
