// The host's part of the player, as Unity would do it (not Unity's code): the player's folders,
// the loader scene's objects, what LoginScene holds, and the frame loop at the target frame rate.
// Usage: Player <StreamingAssets folder> <persistent data folder>
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Scenes = UnityEngine.SceneManagement.SceneManager;

public static class Host
{
    public static void SetFolders(string streamingAssets, string persistent)
    {
        Application.streamingAssetsPath = Path.GetFullPath(streamingAssets);
        Application.persistentDataPath = Path.GetFullPath(persistent);
        Application.temporaryCachePath = Path.Combine(Application.persistentDataPath, "cache");
        Application.dataPath = Path.GetDirectoryName(Application.streamingAssetsPath);
        Directory.CreateDirectory(Application.temporaryCachePath);
    }

    /// <summary>The loader scene (LoaderIng): the managers, the canvas and the Loadering component,
    /// whose field is set before its Awake. LoginScene gets the socket and the application object.</summary>
    public static void BuildLoaderScene()
    {
        Scenes.buildScenes.Add("LoaderIng");
        Scenes.sceneLoaded += (scene, mode) =>
        {
            if (scene.name != "LoginScene") return;
            new GameObject("Socket").AddComponent<SocketClient>();
            new GameObject("Application").AddComponent<QuickUnityApplication>();
        };
        new GameObject("AssetsManager").AddComponent<AssetsManager>();
        var sceneManager = new GameObject("SceneManager");
        sceneManager.AddComponent<SceneManager>();
        GameObject.DontDestroyOnLoad(sceneManager);
        var sdk = new GameObject("SDKManager");
        sdk.AddComponent<SDKManager>();
        GameObject.DontDestroyOnLoad(sdk);
        var background = new GameObject("background");
        background.AddComponent<RectTransform>();
        background.AddComponent<Canvas>();
        var loader = new GameObject("Loader");
        loader.SetActive(false);
        loader.AddComponent<Loadering>().background = background;
        loader.SetActive(true);
    }

    /// <summary>Runs frames at the target frame rate until the game quits or the stop is set.</summary>
    public static void Run(Func<bool> stop)
    {
        var clock = Stopwatch.StartNew();
        while (!Player.QuitRequested && !stop())
        {
            Player.Frame();
            int wait = (int)(Time.time * 1000 - clock.ElapsedMilliseconds);
            if (wait > 0) Thread.Sleep(wait);
        }
    }

    public static void Main(string[] args)
    {
        bool stopped = false;
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; stopped = true; };
        SetFolders(args[0], args[1]);
        BuildLoaderScene();
        Input.ListenToTerminal();
        Run(() => stopped);
        if (!Player.QuitRequested) Player.Broadcast("OnApplicationQuit");
    }
}
