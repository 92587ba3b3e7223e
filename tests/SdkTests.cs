/*
 * Drives SDKManager against a native helper library. The library records the last call as text,
 * and it can be told whether the next payment succeeds. SDK answers come back as SDKEvents to
 * listeners on the AssetsManager, delivered only on a later frame. The double back-key exit is
 * also covered.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using Xunit;

public class SdkTests : PlayerTest
{
    /// <summary>
    /// ganga_test_set_paid sets the result the helper reports for the next payment; ganga_test_last
    /// returns its record of the last call.
    /// </summary>
    [DllImport("gangaOnlineUnityHelper")] static extern void ganga_test_set_paid(int paid);
    [DllImport("gangaOnlineUnityHelper")] static extern IntPtr ganga_test_last();

    readonly List<string> events = new List<string>();
    readonly SDKManager sdk;

    public SdkTests()
    {
        var am = new GameObject("AssetsManager").AddComponent<AssetsManager>();
        foreach (var type in new[] { SDKEvent.LoginResult, SDKEvent.LoginOutResult, SDKEvent.PlayResult })
            am.AddEventListener(type, e => events.Add(e.eventType + ":" + ((SDKEvent)e).message));
        sdk = new GameObject("SDKManager").AddComponent<SDKManager>();
    }

    /// <summary>
    /// The helper's record is a UTF-8 C string.
    /// </summary>
    static string Last() { return Marshal.PtrToStringUTF8(ganga_test_last()); }

    [Fact]
    public void CallsReachTheSdkAndItsAnswersComeBackAsEvents()
    {
        sdk.LoginGameSDK();
        // The comma-separated fields 6, gold, 2 and order1 come back as "pay 2 x gold at 6,
        // order1".
        sdk.playerSdkPay("6,gold,2,order1");
        Assert.Equal("pay 2 x gold at 6, order1", Last());
        ganga_test_set_paid(1);
        sdk.playerSdkPay("6,gold,1,order2");
        ganga_test_set_paid(0);
        SDKManager.ExitGameSdk();
        // Answers are queued, and they reach listeners only when frames run, in the order of the
        // calls.
        Assert.Empty(events);
        Frames(2);
        Assert.Equal(new[] { "loginResult:not signed in", "playResult:unpaid|order1", "playResult:paid|order2", "loginOutResult:" }, events);

        sdk.LoginOutGameSDK();
        Assert.Equal("logout LoginOut", Last());
        sdk.upLoadRoleData("7,hero,12,3,zone three");
        Assert.Equal("role data 7,hero,12,3,zone three", Last());
        sdk.setGameData("save", "{\"a\":1}");
        Assert.Equal("data save={\"a\":1}", Last());
    }

    [Fact]
    public void BackKeyTwiceWithinTwoSecondsExitsThroughTheSdk()
    {
        WriteMain("");
        new GameObject("Application").AddComponent<QuickUnityApplication>();
        void Press(int framesAfter) { Input.PressKeys(KeyCode.Escape); Frames(framesAfter); }
        Press(30);
        Press(3);
        // The second press came within the window and exited through the SDK.
        Assert.Equal(new[] { "loginOutResult:" }, events);
        Frames(30);
        // An exit clears the back-key state, so this press only starts a new pair.
        Press(3);
        Assert.Single(events);
        Press(3);
        Assert.Equal(2, events.Count);
    }
}
