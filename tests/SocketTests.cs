/*
 * Runs SocketClient against an in-process GameServer.SocketServer on loopback and against raw
 * TcpListeners. Every SocketEvent type is recorded with its payload as text. The cases cover
 * numbered frames, replies split or joined across reads, reconnects after a close or a cut frame,
 * rapid connect and close, refused connections, and focus changes forwarded by the application.
 * Events arrive on frames, so the tests wait with FramesUntil.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

public class SocketTests : PlayerTest
{
    /// <summary>
    /// Port 0 lets the OS choose a free port, which is read back through server.Port.
    /// </summary>
    readonly GameServer.SocketServer server = new GameServer.SocketServer("127.0.0.1", 0);
    readonly List<string> events = new List<string>();

    SocketClient NewClient()
    {
        AppConst.SocketAddress = "127.0.0.1";
        AppConst.SocketPort = server.Port;
        var client = new GameObject("Socket").AddComponent<SocketClient>();
        foreach (var type in new[] { SocketEvent.Connected, SocketEvent.Disconnected, SocketEvent.Data, SocketEvent.Closed,
            SocketEvent.SocketError, SocketEvent.Error, SocketEvent.Focus, SocketEvent.UnFocus })
            client.AddEventListener(type, e =>
            {
                var buffer = ((SocketEvent)e).buffer;
                events.Add(e.eventType + (buffer != null ? ":" + Encoding.UTF8.GetString(buffer.ToArray()) : ""));
            });
        return client;
    }

    static ByteBuffer Body(string text)
    {
        var buffer = ByteBuffer.Allocate(2);
        buffer.WriteBytes(Encoding.UTF8.GetBytes(text));
        return buffer;
    }

    [Fact]
    public void SendsNumberedFramesAndGetsRepliesWholeWhenSplitOrJoined()
    {
        var client = NewClient();
        client.SendConnect();
        Assert.True(client.isConnected());
        client.SendMessage(Body("hello"));
        client.SendMessage(Body("split:abcdefgh"));
        client.SendMessage(Body("twice:x"));
        FramesUntil(() => events.Count == 5);
        // The split reply and the doubled reply each still arrive as whole data events.
        Assert.Equal(new[] { "connected", "data:hello", "data:split:abcdefgh", "data:twice:x", "data:twice:x" }, events);
        // Sids records the number each frame carried: 0, 1, 2 for three messages.
        Assert.Equal(new[] { 0, 1, 2 }, server.Sids);

        client.Closed();
        Assert.False(client.isConnected());
        client.Connect("127.0.0.1", server.Port);
        client.SendMessage(Body("again"));
        FramesUntil(() => events.Contains("data:again"));
        Assert.Equal(new[] { "closed", "connected", "data:again" }, events.Skip(5));
        events.Clear();
        // Reconnecting starts the numbering again at 0.
        Assert.Equal(new[] { 0, 1, 2, 0 }, server.Sids);

        // "close:" makes the server drop the connection, which gives disconnected and then closed.
        client.SendMessage(Body("close:"));
        FramesUntil(() => events.Count == 2);
        Assert.Equal(new[] { "disconnected", "closed" }, events);
        Assert.False(client.isConnected());
    }

    [Fact]
    public void AReconnectAfterACutFrameGetsItsRepliesWhole()
    {
        var cutting = new TcpListener(IPAddress.Loopback, 0);
        cutting.Start();
        var client = NewClient();
        var accepted = cutting.AcceptTcpClientAsync();
        client.Connect("127.0.0.1", ((IPEndPoint)cutting.LocalEndpoint).Port);
        // The header announces 14 bytes but only two follow before the peer closes, leaving a
        // partial frame behind.
        using (var peer = accepted.Result) peer.GetStream().Write(new byte[] { 0, 0, 0, 14, (byte)'c', (byte)'u' });
        cutting.Stop();
        FramesUntil(() => events.Contains("closed"));
        client.SendConnect();
        client.SendMessage(Body("fresh"));
        FramesUntil(() => events.Count(e => e.StartsWith("data")) == 1);
        // The leftover bytes do not join the new connection's reply, so "fresh" arrives whole.
        Assert.Equal(new[] { "connected", "disconnected", "closed", "connected", "data:fresh" }, events);
    }

    [Fact]
    public void ClosedRightAfterSendConnectLeavesTheProcessRunning()
    {
        var client = NewClient();
        // 200 connect-then-close cycles race each connect against the close; the sleep lets
        // pending attempts end before the last connection.
        for (int i = 0; i < 200; i++)
        {
            client.SendConnect();
            client.Closed();
        }
        System.Threading.Thread.Sleep(200);
        client.SendConnect();
        client.SendMessage(Body("alive"));
        FramesUntil(() => events.Contains("data:alive"));
    }

    [Fact]
    public void ARefusedConnectionGivesASocketError()
    {
        var unused = new TcpListener(IPAddress.Loopback, 0);
        unused.Start();
        int port = ((IPEndPoint)unused.LocalEndpoint).Port;
        // Stopping the listener leaves a port with nobody listening, so the connect is refused.
        unused.Stop();
        var client = NewClient();
        client.Connect("127.0.0.1", port);
        FramesUntil(() => events.Count == 1);
        Assert.Equal("socketError", events[0]);
        Assert.False(client.isConnected());
    }

    [Fact]
    public void FocusChangesOfTheApplicationReachTheSocket()
    {
        WriteMain("");
        new GameObject("AssetsManager").AddComponent<AssetsManager>();
        NewClient();
        new GameObject("Application").AddComponent<QuickUnityApplication>();
        Player.Broadcast("OnApplicationFocus", false);
        Player.Broadcast("OnApplicationFocus", true);
        Frames(1);
        // Focus changes broadcast to the application arrive at the socket as UnFocus and then
        // Focus.
        Assert.Equal(new[] { "UnFocus", "Focus" }, events);
    }

    public override void Dispose()
    {
        // The server is disposed before the base cleanup.
        server.Dispose();
        base.Dispose();
    }
}
