/*
 * Runs the player's startup update flow against the local resource server. Each test lays out the
 * server's example data and the shipped streaming assets, builds the loader scene, records
 * AssetsManager events as "type:context" strings, and steps frames until a GameManager object
 * appears. The tests then check the files left in the persistent data folder, the order of the
 * recorded events and the requests the server counted. Some tests alter the server folder, or set
 * a refusal predicate with counters so that a download fails a set number of times before it
 * succeeds. Others call AssetsManager, GameManager, ResDownloader and SceneManager directly,
 * without the loader scene.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Scenes = UnityEngine.SceneManagement.SceneManager;

public class UpdateFlowTests : PlayerTest
{
    /// <summary>
    /// Every listener appends here, so an event with an empty context is stored as, for example,
    /// "AllreadyNew:".
    /// </summary>
    readonly List<string> events = new List<string>();
    /// <summary>
    /// Ends with a slash so that file names can be appended directly.
    /// </summary>
    string Data { get { return Application.persistentDataPath + "/"; } }

    /// <summary>
    /// Runs after the base constructor, so the temporary folders already exist. AppConst's values
    /// are static and one test changes both, so they are set back before each test.
    /// </summary>
    public UpdateFlowTests()
    {
        AppConst.WebUrl = "http://res.example/";
        AppConst.ClientStatus = 0;
        // Replaces the whole server folder, so files that an earlier test wrote or moved do not
        // carry over.
        Servers.LayOut();
        Servers.Copy(Path.Combine(AppContext.BaseDirectory, "PlayerData", "StreamingAssets"), Application.streamingAssetsPath);
    }

    void Listen(AssetsManager am, params string[] types)
    {
        foreach (var type in types) am.AddEventListener(type, e => events.Add(e.eventType + ":" + e.context));
    }

    Text StartPlayer()
    {
        // The listeners are attached right after the scene is built, on the instance that
        // AssetsManager.getInstance returns.
        Host.BuildLoaderScene();
        Listen(AssetsManager.getInstance(), "DownLoading", "ReadyToDownLoad", "AllreadyNew", "StartGmae", "DownLoadPachFail", "DownLoadFileFail");
        return GameObject.Find("bar").GetComponent<Text>();
    }

    /// <summary>
    /// The GameManager object appearing counts as the game having started; FramesUntil fails after
    /// its default 20 seconds.
    /// </summary>
    static void UntilGameStarts() { FramesUntil(() => GameObject.Find("GameManager") != null); }

    [Fact]
    public void FirstRunInstallsPackagesAndTheUpdateThenStartsTheGame()
    {
        // The file under update/luabytes is expected at the root of the data folder, and the one
        // under optional is expected not to be fetched.
        Servers.Write("androidcqgj/update/luabytes/lua_extra.lua", "extra = 1");
        Servers.Write("androidcqgj/optional/skipped.txt", "only where the client has it");
        Text bar = StartPlayer();
        UntilGameStarts();
        Assert.Equal(1, AppConst.ClientStatus);
        Assert.Equal("http://res.example/", AppConst.WebUrl);
        Assert.True(File.Exists(Data + "lua_main.lua"));
        Assert.False(File.Exists(Data + "lua.zip"));
        // Package lua.zip is unpacked, its zip is deleted, and it is logged once.
        Assert.Equal(new[] { "lua.zip" }, File.ReadAllLines(Data + "unLocalDataLog"));
        Assert.Equal("第二版公告\n", File.ReadAllText(Data + "notice.txt"));
        Assert.Equal("extra = 1", File.ReadAllText(Data + "lua_extra.lua"));
        Assert.False(File.Exists(Data + "skipped.txt"));
        Assert.Equal(3, File.ReadAllLines(Data + "updlist.txt").Length);
        Assert.Equal("2", File.ReadAllText(Data + "version.txt"));
        Assert.Contains(events, e => e.StartsWith("ReadyToDownLoad:"));
        Assert.Contains(events, e => e.StartsWith("DownLoading:") && e.EndsWith("M"));
        // Filtering keeps only these two types, so each must occur exactly once and in this order.
        Assert.Equal(new[] { "AllreadyNew:", "StartGmae:" }, events.Where(e => e.StartsWith("AllreadyNew") || e.StartsWith("StartGmae")));
        Assert.Equal("100%", bar.text);
        Assert.Equal("LoginScene", Scenes.GetActiveScene().name);

        // Reset leaves the data folder in place, so the second start sees the first run's files;
        // clearing the request log makes the count below cover only the second run.
        Player.Reset();
        events.Clear();
        lock (Servers.Http.Requests) Servers.Http.Requests.Clear();
        StartPlayer();
        UntilGameStarts();
        Assert.Equal(new[] { "AllreadyNew:", "StartGmae:" }, events);
        // Because && binds tighter than ||, this counts zip requests other than updlist.txt.zip
        // plus any request for localDataFile; zero means nothing was downloaded again.
        Assert.Equal(0, Servers.Requested(r => r.EndsWith(".zip") && !r.EndsWith("updlist.txt.zip") || r.EndsWith("localDataFile")));
    }

    static string Md5(string text)
    {
        // Lower-case hex MD5 of the UTF-8 bytes, the form used in the updlist lines below.
        return Convert.ToHexString(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
    }

    [Fact]
    public void AChangedFileIsDownloadedWhenAnotherFileHasItsNewMd5()
    {
        Servers.Write("androidcqgj/update/same.txt", "第二版公告\n");
        Directory.CreateDirectory(Data);
        // Each line is name|md5|size|0. The local notice.txt already has the hash of same.txt's
        // new server content, while same.txt is listed with an old hash, so the test requires
        // same.txt to be fetched anyway.
        File.WriteAllLines(Data + "updlist.txt", new[] { "notice.txt|" + Md5("第二版公告\n") + "|16|0", "same.txt|" + Md5("old") + "|3|0" });
        StartPlayer();
        UntilGameStarts();
        Assert.Equal("第二版公告\n", File.ReadAllText(Data + "same.txt"));
    }

    [Fact]
    public void FailedDownloadsAreCheckedAgain()
    {
        Servers.Write("androidcqgj/update/other.txt", "other");
        int packageFailures = 1, updateFailures = 2;
        // Short-circuiting means a counter drops only for a matching path: lua.zip is refused once
        // and any path ending in the notice's hash is refused twice.
        Servers.Http.Refuse = path => path.EndsWith("lua.zip") && packageFailures-- > 0
            || path.EndsWith(Md5("第二版公告\n")) && updateFailures-- > 0;
        try
        {
            StartPlayer();
            UntilGameStarts();
        }
        finally { Servers.Http.Refuse = path => false; }
        // Only the part before the first bar is compared; a failed update file is reported by its
        // full local path.
        Assert.Equal(new[] { "DownLoadFileFail:lua.zip", "DownLoadFileFail:" + Data + "notice.txt", "DownLoadFileFail:" + Data + "notice.txt" },
            events.Where(e => e.StartsWith("DownLoadFileFail")).Select(e => e.Split('|')[0]));
        Assert.True(File.Exists(Data + "lua_main.lua"));
        Assert.Equal("第二版公告\n", File.ReadAllText(Data + "notice.txt"));
        Assert.Equal("2", File.ReadAllText(Data + "version.txt"));
    }

    [Fact]
    public void LuaIsUnpackedFromTheShippedLuabytesWhenMainIsMissing()
    {
        // With lua_main.lua gone from the server's lua folder, only the shipped luabytes zip in
        // streaming assets can provide it.
        File.Move(Path.Combine(Servers.Folder, "androidcqgj", "lua", "lua_main.lua"), Path.Combine(Servers.Folder, "androidcqgj", "lua", "lua_other.lua"));
        using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(Path.Combine(Application.streamingAssetsPath, "luabytes"))))
        {
            zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("lua_main.lua"));
            zip.Write(System.Text.Encoding.UTF8.GetBytes("shipped = true"));
        }
        StartPlayer();
        UntilGameStarts();
        Assert.Equal("shipped = true", File.ReadAllText(Data + "lua_main.lua"));
        Assert.True(File.Exists(Data + "lua_other.lua"));
    }

    [Fact]
    public void AFailedUnzipOrVersionRequestIsNotTakenAsDone()
    {
        // A package that is not a valid zip and a missing version file must end in the 404 failure
        // event, and no unpack log may be written.
        Servers.Write("androidcqgj/lua.zip", "not a zip");
        File.Delete(Path.Combine(Servers.Folder, "androidcqgj", "version.txt"));
        StartPlayer();
        FramesUntil(() => events.Contains("DownLoadPachFail:404 Not Found"));
        Assert.False(File.Exists(Data + "unLocalDataLog"));
    }

    [Fact]
    public void StatusFailureSwitchesToTheSecondResourceServer()
    {
        // Without status.txt the client is expected to take status 101 and the second URL.
        File.Delete(Path.Combine(Servers.Folder, "status.txt"));
        StartPlayer();
        UntilGameStarts();
        Assert.Equal(101, AppConst.ClientStatus);
        Assert.Equal("http://assets.example/", AppConst.WebUrl);
    }

    [Fact]
    public void AFailedPackageListIsCheckedAgain()
    {
        string list = Path.Combine(Servers.Folder, "androidcqgj", "localDataFile");
        File.Move(list, list + ".off");
        StartPlayer();
        // Two package-list failures show the request is retried; restoring the file then lets the
        // flow finish.
        FramesUntil(() => events.Count(e => e == "DownLoadPachFail:init") >= 2);
        File.Move(list + ".off", list);
        UntilGameStarts();
        Assert.True(File.Exists(Data + "lua_main.lua"));
    }

    [Fact]
    public void FeaturePackageIsDownloadedUnzippedAndLogged()
    {
        Servers.Write("androidcqgj/roles7_7/role.txt", "role 7");
        var am = new GameObject("AssetsManager").AddComponent<AssetsManager>();
        Listen(am, "FuncZLResDownLoad", "FuncZLResDownLoadFinish", "DownLoadFileFail");
        // Taken together, the asserts show 1 before a download, 2 while one runs and 0 once it has
        // finished.
        Assert.Equal(1, am.checkFunctionRes(7));
        am.startDownFuncPackge(7);
        Assert.Equal(2, am.checkFunctionRes(7));
        FramesUntil(() => events.Contains("FuncZLResDownLoadFinish:7"));
        Assert.Equal(0, am.checkFunctionRes(7));
        Assert.Equal(1, am.checkFunctionRes(8));
        Assert.Equal("role 7", File.ReadAllText(Data + "role.txt"));
        Assert.False(File.Exists(Data + "roles7_7.zip"));
        // The last progress context has three bar-separated fields: the package id, then two
        // values that match once the download ends.
        var last = events.Last(e => e.StartsWith("FuncZLResDownLoad:")).Split(':')[1].Split('|');
        Assert.Equal("7", last[0]);
        Assert.Equal(last[2], last[1]);

        // A package that is not a valid zip raises a failure with its id and leaves its state at
        // 1.
        Servers.Write("androidcqgj/roles7_8.zip", "not a zip");
        am.startDownFuncPackge(8);
        FramesUntil(() => events.Contains("DownLoadFileFail:8"));
        Assert.Equal(1, am.checkFunctionRes(8));
    }

    [Fact]
    public void CheckVerCallsBackOnlyForANewerRemoteVersion()
    {
        var am = new GameObject("AssetsManager").AddComponent<AssetsManager>();
        bool newer = false, same = false;
        // No local version.txt exists yet, so the server's "2" counts as newer and the callback
        // runs.
        am.CheckVer(() => newer = true);
        FramesUntil(() => newer);
        File.WriteAllText(Data + "version.txt", "2");
        am.CheckVer(() => same = true);
        // Waits until the second version request has been served, then gives a late callback ten
        // frames to show up.
        FramesUntil(() => Servers.Requested(r => r.EndsWith("version.txt")) == 2);
        Frames(10);
        Assert.False(same);
    }

    [Fact]
    public void PostDataAndFileDownloadFetchFromTheServer()
    {
        new GameObject("AssetsManager").AddComponent<AssetsManager>();
        WriteMain("");
        var gm = new GameObject("GameManager").AddComponent<GameManager>();
        string text = null;
        // The host name resolves through the http_proxy that Servers sets, so the request reaches
        // the local server.
        gm.getPostData(t => text = t, "http://res.example/androidcqgj/version.txt");
        FramesUntil(() => text != null);
        Assert.Equal("2\n", text);
        string failed = null;
        gm.getPostData(t => failed = t, "http://res.example/androidcqgj/missing.txt");
        FramesUntil(() => Servers.Requested(r => r.EndsWith("missing.txt")) == 1);
        Frames(20);
        // The sleep and extra frames give a late failure callback time to run; the callback must
        // still never be called.
        System.Threading.Thread.Sleep(200);
        Frames(2);
        Assert.Null(failed);

        string file = Data + "notice.txt";
        bool done = false;
        ResDownloader.Download("http://res.example/androidcqgj/update/notice.txt", file, null, null, null, d => done = true);
        FramesUntil(() => done);
        Assert.Equal("第二版公告\n", File.ReadAllText(file));
        // The counter returns to 0 once the only download has completed.
        Assert.Equal(0, ResDownloader.CurDownloadingCount);
        Exception error = null;
        bool wrongly = false;
        // A missing file must reach the error callback and must never reach the completion
        // callback.
        ResDownloader.Download("http://res.example/androidcqgj/missing.txt", Data + "missing.txt", null, null, e => error = e, d => wrongly = true);
        FramesUntil(() => error != null);
        Assert.False(wrongly);
    }

    [Fact]
    public void ScenesLoadWithRisingProgressAndTheSceneBundleIsDropped()
    {
        var am = new GameObject("AssetsManager").AddComponent<AssetsManager>();
        var sm = new GameObject("SceneManager").AddComponent<SceneManager>();
        // Both managers are kept across scene loads so they can drive every load in the loop.
        GameObject.DontDestroyOnLoad(am);
        GameObject.DontDestroyOnLoad(sm);
        Scenes.buildScenes.Add("LoaderIng");
        foreach (var scene in new[] { "LoginScene", "LoaderIng" })
        {
            var progress = new List<int>();
            int done = 0;
            // The progress percentage arrives as the event type string.
            sm.LoadScene(scene, e => done++, e => progress.Add(int.Parse(e.eventType)));
            FramesUntil(() => done > 0);
            // Extra frames would reveal a second completion callback.
            Frames(3);
            Assert.Equal(1, done);
            Assert.Equal(scene, Scenes.GetActiveScene().name);
            Assert.Equal(0, progress.First());
            Assert.Equal(100, progress.Last());
            // Comparing the list with a sorted copy shows progress never goes down.
            Assert.Equal(progress.OrderBy(p => p), progress);
            // Exactly one bundle remains loaded after each scene load.
            Assert.Equal(1, am.getLoadedABCount());
        }
        Scenes.buildScenes.Add("Other");
        sm.onLoadScene("Other");
        Frames(10);
        Assert.Equal("Other", Scenes.GetActiveScene().name);
    }
}
