using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh player per test: folders in a temporary directory, no objects, the clock at 0.</summary>
public abstract class PlayerTest : IDisposable
{
    protected readonly string root = Path.Combine(Path.GetTempPath(), "player-" + Guid.NewGuid().ToString("N"));

    protected PlayerTest()
    {
        _ = Servers.Http;
        Player.Reset();
        Application.dataPath = Dir("Assets");
        Application.persistentDataPath = Dir("persistent");
        Application.streamingAssetsPath = Dir("StreamingAssets");
        Application.temporaryCachePath = Dir("cache");
    }

    protected string Dir(string name)
    {
        string path = Path.Combine(root, name);
        Directory.CreateDirectory(path);
        return path;
    }

    /// <summary>The game's Lua entry in the data folder.</summary>
    protected static void WriteMain(string lua)
    {
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "lua_main.lua"), lua);
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Player.Frame();
    }

    /// <summary>Steps frames, sleeping a little between them, until the condition holds.</summary>
    protected static void FramesUntil(Func<bool> condition, int seconds = 20)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (!condition())
        {
            Assert.True(DateTime.Now < end, "timed out");
            Player.Frame();
            System.Threading.Thread.Sleep(5);
        }
    }

    public virtual void Dispose()
    {
        Player.Reset();
        try { Directory.Delete(root, true); } catch (IOException) { }
    }
}

/// <summary>The stand-in resource server for the whole run, its folder laid anew by each test;
/// http_proxy points at it before any request is made.</summary>
public static class Servers
{
    public static readonly string Folder = Path.Combine(Path.GetTempPath(), "server-" + Guid.NewGuid().ToString("N"));
    public static readonly GameServer.ResourceServer Http;

    static Servers()
    {
        Directory.CreateDirectory(Folder);
        Http = new GameServer.ResourceServer(Folder);
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Http.Port);
    }

    /// <summary>The player example's server data, as the folder's whole content.</summary>
    public static void LayOut()
    {
        Directory.Delete(Folder, true);
        Copy(Path.Combine(AppContext.BaseDirectory, "PlayerData", "Server"), Folder);
        lock (Http.Requests) Http.Requests.Clear();
    }

    public static void Copy(string from, string to)
    {
        foreach (var f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(to, Path.GetRelativePath(from, f));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(f, target, true);
        }
    }

    public static int Requested(Func<string, bool> path)
    {
        lock (Http.Requests) return System.Linq.Enumerable.Count(Http.Requests, path);
    }

    public static void Write(string relative, string text)
    {
        string path = Path.Combine(Folder, relative);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
    }
}
