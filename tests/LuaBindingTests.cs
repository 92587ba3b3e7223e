using System;
using System.Collections;
using UnityEngine;
using XLua;
using Xunit;

public class LuaBindingTests : PlayerTest
{
    [Fact]
    public void Smoke()
    {
        var env = new LuaEnv();
        var r = env.DoString(@"
local mgr = CS.TimerManager.getInstance()
local t = CS.Timer(1.0, 2)
mgr:Add(t)
mgr.timerNum = 3.5
local ev = CS.TimerEvent('abc')
return mgr.Count, mgr.timerNum, CS.TimerManager.dajelkjelk1121, CS.QuickUnityApplication.appQuited, ev.eventType, typeof(CS.UnityEngine.GameObject), CS.TimerEvent.Timer, mgr:Contains(t)
");
        Assert.Equal(new object[] { 1L, 0L, "w7CEuh0P5xltofGX", true, "abc", typeof(GameObject), "timer", true }, r);
        var ex = Assert.Throws<LuaException>(() => env.DoString("CS.TimerManager.getInstance():SetAllEnabled(1)"));
        Assert.Contains("invalid arguments to TimerManager.SetAllEnabled!", ex.Message);
        env.DoString("go = CS.UnityEngine.GameObject('cell') pos = go.transform.localPosition");
        env.Global.Get("pos", out Vector3 v);
        env.DoString("v3 = {x=1,y=2,z=3}");
        env.Global.Get("v3", out v);
        Assert.Equal(new Vector3(1, 2, 3), v);
        env.DoString("gen = { n = 0, MoveNext = function(self) self.n = self.n + 1 return self.n < 3 end, Current = 'c' }");
        env.Global.Get("gen", out IEnumerator e);
        Assert.True(e.MoveNext());
        Assert.Equal("c", e.Current);
        Assert.True(e.MoveNext());
        Assert.False(e.MoveNext());
    }
}
