/*
 * Runs Lua in an XLua environment against the game's generated wraps and bridges. Lua reaches
 * static and instance members through wraps or reflection, uses tables as IEnumerator and
 * coroutines, and converts between tables and structs with CopyByValue packing. It also covers how
 * the Lua manager finds and drives lua_main, Lua-scripted component callbacks, timers, and loop
 * scroll lists filled from Lua. Most tests use the env field, and frames are advanced with the
 * PlayerTest helpers.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;
using XLua;
using XLua.CSObjectWrap;
using Xunit;

public class LuaBindingTests : PlayerTest
{
    /// <summary>
    /// xUnit builds a new test-class instance for each fact, so each test gets a fresh environment
    /// and Lua globals do not carry over.
    /// </summary>
    readonly LuaEnv env = new LuaEnv();

    /// <summary>
    /// Reads a Lua global by name and converts it to T through XLua.
    /// </summary>
    T Get<T>(string name)
    {
        env.Global.Get(name, out T value);
        return value;
    }

    [Fact]
    public void WrapsServeTheirTypesAndTheRestGoThroughReflection()
    {
        // results collects values in a fixed order and is compared index by index below; reached
        // only needs to evaluate, and only items 5, 7 and 8 are read back.
        env.DoString(@"
            local mgr = CS.TimerManager.getInstance()
            mgr:Clear()
            timer = CS.Timer(1, 2)
            mgr:Add(timer)
            mgr.timerNum = 3.5
            results = { mgr.Count, mgr.timerNum, mgr:Contains(timer), CS.TimerManager.dajelkjelk1121,
                CS.TimerEvent('tick', timer).timer == timer, CS.TimerEvent.TimerComplete, CS.UpdateBehaviour.aflkjeljl13131,
                CS.UnityEngine.UI.LoopHorizontalScrollRect.qwlrwjqlka, CS.UnityEngine.UI.LoopVerticalScrollRect.fgljrlnvln }
            local sm = CS.UnityEngine.GameObject('SceneManager'):AddComponent(typeof(CS.SceneManager))
            sm.turend = 0
            results[10] = sm.turend
            results[11] = CS.UpdateBehaviour() ~= nil
            results[12] = CS.QuickUnityApplication.appQuited
            reached = { CS.UnityEngine.Vector3(1, 2, 3).y, CS.DG.Tweening.Ease.Linear, CS.XLuaTest.MyEnum.E2,
                CS.Tutorial.DrivenClass.TestEnumInner.E4, typeof(CS.XLua.LuaBehaviour), CS.AppConst.SocketAddress,
                CS.System.Collections.Generic.List(CS.System.Int32)(), CS.UnityEngineObjectExtention.KeyA }");
        var r = Get<LuaTable>("results");
        // Lua integers arrive as long, so Count is 1L, and timerNum reads back as 0 after the 3.5
        // assignment; the last entry is compared with the C# static flag at run time.
        var expected = new object[] { 1L, 0L, true, "w7CEuh0P5xltofGX", true, "timerComplete", "sM2rjYXBHXDSDBOy121",
            "YpcVRUNSdFWsGBCg", "46qld5cadCifvdrA", true, true, QuickUnityApplication.appQuited };
        for (int i = 0; i < expected.Length; i++)
        {
            // Lua tables are 1-based, hence i + 1.
            r.Get(i + 1, out object v);
            Assert.True(Equals(expected[i], v), i + ": " + v);
        }
        var reached = Get<LuaTable>("reached");
        // typeof evaluated in Lua comes back as a System.Type.
        reached.Get(5, out Type behaviour);
        Assert.Equal(typeof(LuaBehaviour), behaviour);
        reached.Get(7, out System.Collections.Generic.List<int> list);
        Assert.NotNull(list);
        reached.Get(8, out string key);
        Assert.Equal("KEY_PLACEHOLDER_1", key);
        // Wrong argument types raise a LuaException whose message names the member from the wrap.
        Assert.Contains("invalid arguments to TimerManager.SetAllEnabled!",
            Assert.Throws<LuaException>(() => env.DoString("CS.TimerManager.getInstance():SetAllEnabled(1)")).Message);
        Assert.Contains("invalid arguments to TimerEvent constructor!",
            Assert.Throws<LuaException>(() => env.DoString("CS.TimerEvent(1)")).Message);
    }

    [Fact]
    public void ALuaTableServesAsAnEnumeratorThroughItsBridge()
    {
        // The table has MoveNext and Current but no Reset; MoveNext returns true while n < 3, so
        // the calls answer true, true, false.
        env.DoString("gen = { n = 0, Current = 'c', MoveNext = function(self) self.n = self.n + 1 return self.n < 3 end }");
        var e = Get<IEnumerator>("gen");
        // XLua hands the table back through the generated IEnumerator bridge.
        Assert.IsType<SystemCollectionsIEnumeratorBridge>(e);
        Assert.True(e.MoveNext());
        Assert.Equal("c", e.Current);
        Assert.True(e.MoveNext());
        Assert.False(e.MoveNext());
        // Reset is not in the table, so the bridge's call fails with LuaException.
        Assert.Contains("no such function Reset", Assert.Throws<LuaException>(() => e.Reset()).Message);

        // StartCoroutine takes the table as an enumerator, and its Current makes each later step
        // wait 0.2 seconds.
        env.DoString(@"steps = 0
            local runner = CS.UnityEngine.GameObject('runner'):AddComponent(typeof(CS.UnityEngine.MonoBehaviour))
            runner:StartCoroutine({ Current = CS.UnityEngine.WaitForSeconds(0.2), MoveNext = function() steps = steps + 1 return steps < 3 end })");
        Frames(3);
        // The first MoveNext runs when the coroutine starts; the 0.2 second wait is not over after
        // three frames.
        Assert.Equal(1, Get<int>("steps"));
        Frames(6);
        // After six more frames the wait has passed, and the second MoveNext has run.
        Assert.Equal(2, Get<int>("steps"));
    }

    [Fact]
    public void CopyByValueUnpacksTablesAndPacksEveryWidth()
    {
        // Fields missing from a table read as zero, so {w = 4} becomes (0, 0, 0, 4) and ray2's
        // origin becomes (0, 5).
        env.DoString(@"v2 = {x = 1, y = 2} v3 = {x = 1, y = 2, z = 3} v4 = {w = 4} color = {r = 0.5, a = 1} q = {x = 1}
            ray = {origin = {x = 1}, direction = {z = -1}} bounds = {center = {y = 2}, extents = {x = 3}}
            ray2 = {origin = {y = 5}} s = {a = 1, b = 2, c = 3, e = {c = 255}} p = {x = 7, y = 8}");
        Assert.Equal(new Vector2(1, 2), Get<Vector2>("v2"));
        Assert.Equal(new Vector3(1, 2, 3), Get<Vector3>("v3"));
        Assert.Equal(new Vector4(0, 0, 0, 4), Get<Vector4>("v4"));
        Assert.Equal(new Color(0.5f, 0, 0, 1), Get<Color>("color"));
        Assert.Equal(new Quaternion(1, 0, 0, 0), Get<Quaternion>("q"));
        Assert.Equal(new Vector3(0, 0, -1), Get<Ray>("ray").direction);
        Assert.Equal(new Vector3(3, 0, 0), Get<Bounds>("bounds").extents);
        Assert.Equal(new Vector2(0, 5), Get<Ray2D>("ray2").origin);
        var s = Get<XLuaTest.MyStruct>("s");
        // MyStruct nests the struct e, and c reads back as decimal 3.
        Assert.Equal((1, 2, 3m, (byte)255), (s.a, s.b, s.c, s.e.c));
        Assert.Equal(new PushAsTableStruct { x = 7, y = 8 }, Get<PushAsTableStruct>("p"));
        // The assignment converts the table to a Vector3 before setting the position.
        env.DoString("CS.UnityEngine.GameObject('moved').transform.position = {x = 1, y = 2, z = 3}");
        Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("moved").transform.position);

        // 64 bytes of unmanaged memory hold each packed value in turn and are freed in finally.
        IntPtr buff = Marshal.AllocHGlobal(64);
        try
        {
            // Pack and UnPack copy raw bytes, so a value read back as the other signedness is
            // reinterpreted: sbyte -1 is the byte 0xFF, which reads as 255.
            Assert.True(CopyByValue.Pack(buff, 0, (sbyte)-1) && CopyByValue.UnPack(buff, 0, out byte b) && b == 255);
            Assert.True(CopyByValue.UnPack(buff, 0, out sbyte sb) && sb == -1);
            Assert.True(CopyByValue.Pack(buff, 0, (ushort)65535) && CopyByValue.UnPack(buff, 0, out short sh) && sh == -1);
            Assert.True(CopyByValue.UnPack(buff, 0, out ushort us) && us == 65535);
            // 4000000000 is above int.MaxValue, so it reads as int 4000000000 - 2^32 = -294967296.
            Assert.True(CopyByValue.Pack(buff, 0, 4000000000u) && CopyByValue.UnPack(buff, 0, out int i) && i == -294967296);
            Assert.True(CopyByValue.UnPack(buff, 0, out uint ui) && ui == 4000000000u);
            Assert.True(CopyByValue.Pack(buff, 0, ulong.MaxValue) && CopyByValue.UnPack(buff, 0, out long l) && l == -1);
            Assert.True(CopyByValue.UnPack(buff, 0, out ulong ul) && ul == ulong.MaxValue);
            // Offsets 4 and 8 show that the offset argument places the value inside the buffer.
            Assert.True(CopyByValue.Pack(buff, 4, 1.5f) && CopyByValue.UnPack(buff, 4, out float f) && f == 1.5f);
            Assert.True(CopyByValue.Pack(buff, 8, 2.25) && CopyByValue.UnPack(buff, 8, out double d) && d == 2.25);
            Assert.True(CopyByValue.Pack(buff, 0, s));
            Assert.True(CopyByValue.UnPack(buff, 0, out XLuaTest.MyStruct back));
            Assert.Equal(s, back);
            var ray = new Ray { origin = new Vector3(1, 2, 3), direction = new Vector3(4, 5, 6) };
            Assert.True(CopyByValue.Pack(buff, 0, ray));
            Assert.True(CopyByValue.UnPack(buff, 0, out Ray rayBack));
            Assert.Equal(ray, rayBack);
            Assert.True(CopyByValue.Pack(buff, 0, new Color(1, 2, 3, 4)));
            // Color packs as four floats in r, g, b, a order, so it unpacks as a Vector4 with the
            // same components.
            Assert.True(CopyByValue.UnPack(buff, 0, out Vector4 asVector));
            Assert.Equal(new Vector4(1, 2, 3, 4), asVector);
            // IsStruct is true for Unity structs like Ray and false for primitives and enums.
            Assert.True(CopyByValue.IsStruct(typeof(Ray)) && !CopyByValue.IsStruct(typeof(int)) && !CopyByValue.IsStruct(typeof(XLuaTest.MyEnum)));
        }
        finally { Marshal.FreeHGlobal(buff); }
    }

    [Fact]
    public void LuaManagerRequiresMainFromTheDataFolderFirstAndDrivesItsFrameFunctions()
    {
        Directory.CreateDirectory(LuaConst.luaDir);
        // lua_main exists both in luaDir and in the file WriteMain writes; from shows that
        // WriteMain's copy is the one required, while util exists only in luaDir and is still
        // found there.
        File.WriteAllText(Path.Combine(LuaConst.luaDir, "lua_main.lua"), "from = 'luaDir'");
        File.WriteAllText(Path.Combine(LuaConst.luaDir, "lua_util.lua"), "return 'util'");
        // The manager calls these Update, FixedUpdate and LateUpdate globals each frame; they
        // count their calls and record the step.
        WriteMain(@"from = 'luaResDir' util = require 'util' updates, fixed, late = 0, 0, 0
            function Update(dt, unscaled) updates = updates + 1 step = dt end
            function FixedUpdate(dt) fixed = fixed + 1 fixedStep = dt end
            function LateUpdate() late = late + 1 end");
        new GameObject("AssetsManager").AddComponent<AssetsManager>();
        var gm = new GameObject("GameManager").AddComponent<GameManager>();
        Assert.Same(gm, GameManager.getInstance());
        Frames(3);
        // The Lua environment lives on the game manager's CoroutineBehaviour.
        var lua = gm.GetComponent<CoroutineBehaviour>().luaEnv;
        lua.Global.Get("from", out string from);
        lua.Global.Get("util", out string util);
        lua.Global.Get("updates", out int updates);
        lua.Global.Get("fixed", out int fixedUpdates);
        lua.Global.Get("late", out int late);
        lua.Global.Get("fixedStep", out float fixedStep);
        // Three frames give three calls of each function, and FixedUpdate receives 0.02 as its
        // step.
        Assert.Equal(("luaResDir", "util", 3, 3, 3, 0.02f), (from, util, updates, fixedUpdates, late, fixedStep));
    }

    [Fact]
    public void LuaScriptedComponentsRunTheTablesFunctionsWithTheTable()
    {
        // Each component is given a Lua table and calls its functions with that table as self,
        // which the self == checks record as true.
        env.DoString(@"calls, updates = {}, 0
            local t = {}
            for _, name in ipairs({'Start', 'OnEnable', 'OnDisable', 'OnDestroy'}) do
                t[name] = function(self) calls[#calls + 1] = name .. tostring(self == t) end
            end
            go = CS.UnityEngine.GameObject('scripted')
            CS.EnableBehaviour.Add(go, t)
            local u = {}
            function u:Update() if self == u then updates = updates + 1 end end
            CS.UpdateBehaviour.Add(go, u)
            local a = {}
            function a:OnApplicationFocus(focus) calls[#calls + 1] = 'Focus' .. tostring(focus) .. tostring(self == a) end
            CS.ApplicationBehaviour.Add(go, a)");
        Frames(3);
        // The broadcast reaches ApplicationBehaviour's OnApplicationFocus.
        Player.Broadcast("OnApplicationFocus", false);
        var go = GameObject.Find("scripted");
        // Deactivating and reactivating gives OnDisable and then OnEnable; the later destroy gives
        // OnDisable and OnDestroy.
        go.SetActive(false);
        go.SetActive(true);
        GameObject.Destroy(go);
        Frames(1);
        env.DoString("result = table.concat(calls, ' ')");
        // No OnEnable is recorded before Start.
        Assert.Equal("Starttrue Focusfalsetrue OnDisabletrue OnEnabletrue OnDisabletrue OnDestroytrue", Get<string>("result"));
        // Update ran on the three frames and on the frame of the destroy, since destruction
        // happens at the end of that frame.
        Assert.Equal(4, Get<int>("updates"));
    }

    [Fact]
    public void TimersTickWithTheFramesAndTheManagerReachesEachOne()
    {
        var mgr = TimerManager.getInstance();
        mgr.Clear();
        // twice fires every 0.09 seconds and completes after two firings; forever has no repeat
        // count and keeps running.
        var twice = new Timer(0.09f, 2);
        var forever = new Timer(0.19f);
        string log = "";
        foreach (var t in new[] { twice, forever })
            foreach (var type in new[] { TimerEvent.TimerStart, TimerEvent.Timer, TimerEvent.TimerComplete, TimerEvent.TimerPause, TimerEvent.TimerResume, TimerEvent.TimerStop, TimerEvent.TimerReset })
                t.AddEventListener(type, e => log += (((TimerEvent)e).timer == twice ? "a" : "b") + e.eventType + " ");
        // A zero-delay timer fires every frame; its stop after 100 ticks is never reached in these
        // frames.
        var eachFrame = new Timer(0);
        int ticks = 0;
        eachFrame.AddEventListener(TimerEvent.Timer, e => { if (++ticks > 100) eachFrame.Stop(); });
        mgr.Add(twice);
        mgr.Add(forever);
        mgr.Add(eachFrame);
        mgr.StartAll();
        Frames(9);
        // In nine frames twice fires twice and completes, while forever fires once.
        Assert.Equal("atimerStart btimerStart atimer atimer atimerComplete btimer ", log);
        // eachFrame fired once per frame.
        Assert.Equal(9, ticks);
        log = "";
        // While the timers are disabled, paused, stopped or reset, no tick reaches the log; only
        // the control events of twice and forever are logged, because eachFrame has no listener
        // for them.
        mgr.SetAllEnabled(false);
        Frames(9);
        mgr.SetAllEnabled(true);
        mgr.PauseAll();
        Frames(9);
        mgr.ResumeAll();
        mgr.StopAll();
        mgr.ResetAll();
        Frames(9);
        Assert.Equal("atimerPause btimerPause atimerResume btimerResume atimerStop btimerStop atimerReset btimerReset ", log);
        // All three timers are still added, and reset brought forever's count back to 0.
        Assert.Equal((3, 0), (mgr.Count, forever.currentCount));
        Assert.True(mgr.Remove(twice));
        Assert.False(mgr.Contains(twice));
    }

    [Fact]
    public void ScrollListsTakeCellsFromThePoolOrTheLuaCreatorAndLuaFillsThem()
    {
        // creator makes a cell whose ScrollIndexCallback table carries an id that counts
        // creations; the fill callback records index:id.
        env.DoString(@"created, filled = 0, {}
            local root = CS.UnityEngine.GameObject('list')
            list = root:AddComponent(typeof(CS.UnityEngine.UI.LoopVerticalScrollRect))
            creator = function()
                created = created + 1
                local cell = CS.UnityEngine.GameObject('cell')
                CS.ScrollIndexCallback.Add(cell, { id = created })
                return cell
            end
            list:setScrollLoadPreBack(creator, function(index, cell) filled[#filled + 1] = index .. ':' .. cell.id end)
            list:setItemTypeStart(1)
            list:setTotalCount(4)
            first = table.concat(filled, ' ') filled = {}
            list:setTotalCount(3)
            second = table.concat(filled, ' ')
            list:clearRootObj('')");
        // With setItemTypeStart(1) the indexes start at 1, and three cells are created and filled
        // for a total of four.
        Assert.Equal("1:1 2:2 3:3", Get<string>("first"));
        // Shrinking to three refills indexes 1 and 2, now with cell 3 at index 1.
        Assert.Equal("1:3 2:2", Get<string>("second"));
        var am = new GameObject("AssetsManager").AddComponent<AssetsManager>();
        // setLoadPreBack calls the Lua creator and returns the cell's Lua table, which is read
        // here by key.
        var cell = am.setLoadPreBack(Get<Func<GameObject>>("creator"), "");
        cell.Get("id", out int id);
        Assert.Equal(2, id);
        var made = new GameObject("made");
        // ReturnObjectToPool destroys the object, so it reads as null after a frame.
        am.ReturnObjectToPool(made);
        Frames(1);
        Assert.True(made.IsNull());
    }
}
