/*
 * Starts the whole player from the loader scene, with resources laid out by the Servers helper. It
 * waits until Lua reports its update running, then presses F5 and checks that the game manager is
 * recreated and Lua main starts a second time. Console output is captured in a StringWriter and
 * counted by regex.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayerStartTests : PlayerTest
{
    [Fact]
    public void TheGameStartsFromTheLoaderSceneToLuaMainAndF5RestartsIt()
    {
        AppConst.WebUrl = "http://res.example/";
        Servers.LayOut();
        Servers.Copy(Path.Combine(AppContext.BaseDirectory, "PlayerData", "StreamingAssets"), Application.streamingAssetsPath);
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        // Reads the captured output while holding a lock on the writer.
        int Count(string line) { lock (output) return Regex.Matches(output.ToString(), line).Count; }
        try
        {
            Host.BuildLoaderScene();
            FramesUntil(() => Count("lua Update running") == 1);
            var first = GameObject.Find("GameManager");
            Input.PressKeys(KeyCode.F5);
            Frames(1);
            // F5 destroys the first GameManager before a new one is created.
            Assert.True(first.IsNull());
            Assert.NotNull(GameObject.Find("GameManager"));
            FramesUntil(() => Count("lua Update running") == 2);
            Assert.Equal(2, Count("lua main started"));
        }
        finally
        {
            Console.SetOut(console);
        }
    }
}
