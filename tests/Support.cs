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
