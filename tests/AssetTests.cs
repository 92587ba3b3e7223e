/*
 * Exercises the asset manager against bundles written as text files into the streaming assets
 * folder. Loading counts each bundle together with its dependencies, unloading releases bundles by
 * reference, and async requests are served in order with one callback each. Events dispatched from
 * any thread reach listeners in Update on the main thread. It also covers the game manager's
 * particle clipping, its Clear and exit, shader fixing, and IsNull on destroyed objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class AssetTests : PlayerTest
{
    public AssetTests()
    {
        // The "StreamingAssets" entry is the manifest, and its "bundle" lines name each bundle;
        // the first line also lists textures.unity3d after the panel bundle, and loading the panel
        // brings that bundle in with it.
        var bundles = new Dictionary<string, string>
        {
            ["StreamingAssets"] = "manifest\nbundle prefabs_ui_panel.unity3d textures.unity3d\nbundle textures.unity3d\n"
                + "bundle textures_bg_login_bg.unity3d\nbundle artres_role_skin.unity3d\nbundle sound_click.unity3d\nbundle fonts_main.unity3d",
            ["prefabs_ui_panel.unity3d"] = "prefab Panel\n Panel RectTransform\n  body SkinnedMeshRenderer\n  glow Renderer",
            ["textures.unity3d"] = "sprite icon\natlas Icons_common",
            ["textures_bg_login_bg.unity3d"] = "sprite login_bg",
            ["artres_role_skin.unity3d"] = "material skin Custom/Skin",
            ["sound_click.unity3d"] = "audio click",
            ["fonts_main.unity3d"] = "font Arial",
        };
        foreach (var b in bundles) File.WriteAllText(Path.Combine(Application.streamingAssetsPath, b.Key), b.Value);
    }

    /// <summary>
    /// Each call puts the component on a fresh GameObject, so each test works with its own manager.
    /// </summary>
    static AssetsManager NewAssetsManager() { return new GameObject("AssetsManager").AddComponent<AssetsManager>(); }

    [Fact]
    public void LoadsCountReferencesAndUnloadsBundlesWithTheirDependencies()
    {
        var am = NewAssetsManager();
        // One bundle is counted before anything is loaded, which is the manifest.
        Assert.Equal(1, am.getLoadedABCount());
        var panel = am.LoadPrefab("UI/Panel", "Panel");
        // The panel adds its own bundle and its textures dependency, so the count goes from 1 to
        // 3.
        Assert.Equal(3, am.getLoadedABCount());
        // The repeated load returns the same object and takes a second reference, which is why one
        // unload is not enough later.
        Assert.Same(panel, am.LoadPrefab("UI/Panel", "Panel"));
        var atlas = am.LoadSpriteAtlas("Icons/common", "common");
        Assert.Equal("Icons_common", atlas.name);
        Assert.Equal("login_bg", am.LoadTexture("Bg/login_bg", "login_bg").name);
        Assert.Equal("click", am.LoadAudio("Sound/click", "click").name);
        Assert.Equal("Arial", am.LoadFont("Main", "Arial").name);
        var go = Object.Instantiate(panel);
        am.setMaterials(go, new Dictionary<string, string> { ["body"] = "Role/skin" });
        Assert.Equal("skin", go.GetComponentInChildren<SkinnedMeshRenderer>().sharedMaterial.name);
        // The seven bundles are the manifest, panel, textures, login_bg, click, font and the role
        // skin that setMaterials loaded; the atlas comes from textures, which is already loaded.
        Assert.Equal(7, am.getLoadedABCount());

        // The first unload only drops one of the two panel references, so the count stays at 7.
        am.UnloadPrefab("UI/Panel");
        Assert.Equal(7, am.getLoadedABCount());
        am.UnloadPrefab("UI/Panel");
        Assert.Equal(6, am.getLoadedABCount());
        am.UnloadTexture("Icons/common");
        am.UnloadTexture("Bg/login_bg");
        am.UnloadAudio("Sound/click");
        am.UnLoadFont("Main");
        // The skin bundle loaded by setMaterials has no matching unload, so it is among the three
        // still counted.
        Assert.Equal(3, am.getLoadedABCount());
        am.UnloadUnusedAssets();

        Action<Event> listener = e => { };
        am.AddEventListener("x", listener);
        // Clear drops every bundle and every listener; the atlas now reads as destroyed while the
        // panel prefab does not.
        am.Clear();
        Assert.Equal(0, am.getLoadedABCount());
        Assert.True(atlas.IsNull());
        Assert.False(panel.IsNull());
        Assert.False(am.HasEventListener("x", listener));
    }

    [Fact]
    public void AsyncRequestsAreServedOneAtATimeEachCallbackOnce()
    {
        var am = NewAssetsManager();
        var got = new List<string>();
        am.LoadPrefabAsync("UI/Panel", "Panel", o => got.Add("panel:" + o.name));
        // A bundle that is not in the manifest still answers its request, with a null object.
        am.LoadAssetAsync("no_such_bundle", "x", o => got.Add("missing:" + (o == null)));
        am.LoadAssetAsync("sound_click", "click", o => got.Add("click:" + o.name));
        am.LoadPrefabAsync("UI/Panel", "Panel", o => got.Add("again:" + o.name));
        // None of the four requests completes during the call itself; results arrive only as
        // frames run.
        Assert.Empty(got);
        FramesUntil(() => got.Count == 4);
        // Five more frames after all four callbacks check that no callback fires a second time.
        Frames(5);
        // Callbacks come back in request order, including the repeated panel request at the end.
        Assert.Equal(new[] { "panel:Panel", "missing:True", "click:click", "again:Panel" }, got);
        // The count covers the manifest, the panel, its textures dependency and click; the
        // repeated panel request adds no bundle.
        Assert.Equal(4, am.getLoadedABCount());
    }

    [Fact]
    public void GameManagerClipsParticlesQuitsAndClearsTheManagers()
    {
        // Gives the game manager an empty Lua main script to start with.
        WriteMain("");
        var am = NewAssetsManager();
        var app = new GameObject("Application").AddComponent<QuickUnityApplication>();
        var gm = GameManager.getInstance();
        Assert.Same(gm, GameObject.Find("GameManager").GetComponent<GameManager>());

        var viewport = new GameObject("viewport").AddComponent<RectTransform>();
        viewport.sizeDelta = new Vector2(100, 50);
        viewport.localPosition = new Vector3(10, 20, 0);
        var fx = Object.Instantiate(am.LoadPrefab("UI/Panel", "Panel"));
        var glow = fx.transform.Find("glow").GetComponent<Renderer>();
        var shared = glow.sharedMaterial;
        // The viewport is 100 by 50 at (10, 20), so its rectangle spans 10-50=-40 to 10+50=60 in x
        // and 20-25=-5 to 20+25=45 in y, and these bounds are written into every renderer's
        // material.
        gm.setParticleView(viewport, fx);
        foreach (var r in fx.GetComponentsInChildren<Renderer>())
            Assert.Equal((-40f, -5f, 60f, 45f), (r.material.GetFloat("_MinX"), r.material.GetFloat("_MinY"), r.material.GetFloat("_MaxX"), r.material.GetFloat("_MaxY")));
        // The bounds land on per-renderer material instances, so the shared material from the
        // bundle keeps _MinX at 0.
        Assert.Equal(0f, shared.GetFloat("_MinX"));

        foreach (var name in new[] { "Socket", "SDKManager", "PoolManager", "ToastManager", "LuaManager", "QuickUnity", "SceneManager" })
            new GameObject(name);
        // QuickUnity also carries a GameManager, yet Clear still destroys it along with the other
        // named managers.
        GameObject.Find("QuickUnity").AddComponent<GameManager>();
        gm.Clear();
        // Unity destroys objects at the end of the frame, so one frame must pass before Find
        // returns null.
        Frames(1);
        foreach (var name in new[] { "Socket", "SDKManager", "PoolManager", "ToastManager", "LuaManager", "QuickUnity", "SceneManager" })
            Assert.Null(GameObject.Find(name));

        Assert.False(QuickUnityApplication.appQuited);
        // exitGame sets the quit flag and asks the player to quit.
        gm.exitGame();
        Assert.True(QuickUnityApplication.appQuited);
        Assert.True(Player.QuitRequested);
    }

    [Fact]
    public void EventsFromAnyThreadReachListenersInUpdateOnTheMainThread()
    {
        var am = NewAssetsManager();
        int main = Environment.CurrentManagedThreadId;
        var threads = new List<int>();
        Action<Event> listener = e => threads.Add(Environment.CurrentManagedThreadId);
        am.AddEventListener("ping", listener);
        // The second add of the same listener does not register it again, as the single call later
        // shows.
        am.AddEventListener("ping", listener);
        Assert.True(am.HasEventListener("ping", listener));
        // A dispatch from a worker thread only queues the event; this SDK event has no listener
        // here.
        Task.Run(() => am.DispatchEvent(new SDKEvent(SDKEvent.LoginResult, "m"))).Wait();
        Task.Run(() => am.DispatchEvent(new Event("ping"))).Wait();
        // Nothing runs until Update, so the list is still empty after both worker dispatches.
        Assert.Empty(threads);
        Frames(1);
        // The listener ran once, on the main thread, even though the event was dispatched from a
        // worker.
        Assert.Equal(new[] { main }, threads);
        am.RemoveEventListener("ping", listener);
        Assert.False(am.HasEventListener("ping", listener));
        am.DispatchEvent(new Event("ping"));
        Frames(1);
        // After removal the dispatch reaches no one, so the count stays at one.
        Assert.Single(threads);

        var behaviour = new GameObject("dispatcher").AddComponent<BehaviourEventDispatcher>();
        behaviour.AddEventListener("ping", listener);
        behaviour.DispatchEvent(new Event("ping"));
        Frames(1);
        // The behaviour's dispatch was delivered on the frame before RemoveAllEventListeners,
        // which accounts for the second entry.
        behaviour.RemoveAllEventListeners();
        Assert.False(behaviour.HasEventListener("ping", listener));
        Assert.Equal(2, threads.Count);
    }

    [Fact]
    public void FixShaderPointsMaterialsAtTheRunTimeShaderAndIsNullSeesDestroyedObjects()
    {
        var am = NewAssetsManager();
        var go = Object.Instantiate(am.LoadPrefab("UI/Panel", "Panel"));
        var glow = go.transform.Find("glow").GetComponent<Renderer>();
        // The material's shader is a new Shader object that only shares its name with the one
        // loaded at run time.
        glow.sharedMaterial = new Material(new Shader { name = "Custom/Clip" });
        am.setFixShader(go);
        // setFixShader swaps in the shader that Shader.Find returns for the same name.
        Assert.Same(Shader.Find("Custom/Clip"), glow.sharedMaterial.shader);

        Object.Destroy(go);
        // Destroy is deferred to the end of the frame, so the object still reads as live here.
        Assert.False(go.IsNull());
        Frames(1);
        Assert.True(go.IsNull());
        // IsNull also holds for a real null reference.
        Assert.True(((Object)null).IsNull());
    }
}
