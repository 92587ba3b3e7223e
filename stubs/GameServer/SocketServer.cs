// Stand-in for the game's TCP server (not its code): on 127.0.0.1, it answers each client frame
// [int len][int sid^512^(len-4)][body] (big-endian) with [int bodyLength][body] carrying the same body.
// A body that starts with "split:" is answered in pieces, one that starts with "twice:" with two
// replies in one write, so that the client's reassembly runs; "close:" closes the connection.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
    public class SocketServer : IDisposable
    {
        readonly TcpListener listener;

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        /// <summary>The sids the clients sent, decoded (for tests).</summary>
        public readonly List<int> Sids = new List<int>();

        public SocketServer(string address, int port)
        {
            listener = new TcpListener(IPAddress.Parse(address), port);
            listener.Start();
            _ = Connections.Accept(listener, Serve);
        }

        static int ReadInt(NetworkStream s)
        {
            var b = new byte[4];
            s.ReadExactly(b, 0, 4);
            return (b[0] << 24) | (b[1] << 16) | (b[2] << 8) | b[3];
        }

        static byte[] Frame(byte[] body)
        {
            var frame = new byte[body.Length + 4];
            frame[0] = (byte)(body.Length >> 24); frame[1] = (byte)(body.Length >> 16);
            frame[2] = (byte)(body.Length >> 8); frame[3] = (byte)body.Length;
            body.CopyTo(frame, 4);
            return frame;
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    while (true)
                    {
                        int len = ReadInt(stream);
                        int sid = ReadInt(stream) ^ 512 ^ (len - 4);
                        var body = new byte[len - 4];
                        stream.ReadExactly(body, 0, body.Length);
                        lock (Sids) Sids.Add(sid);
                        var frame = Frame(body);
                        string text = Encoding.UTF8.GetString(body);
                        if (text.StartsWith("close:")) return;
                        if (text.StartsWith("split:"))
                        {
                            foreach (var piece in new[] { frame[..2], frame[2..5], frame[5..] })
                            {
                                stream.Write(piece, 0, piece.Length);
                                stream.Flush();
                                Thread.Sleep(50);
                            }
                        }
                        else if (text.StartsWith("twice:"))
                        {
                            var two = new byte[frame.Length * 2];
                            frame.CopyTo(two, 0);
                            frame.CopyTo(two, frame.Length);
                            stream.Write(two, 0, two.Length);
                        }
                        else stream.Write(frame, 0, frame.Length);
                    }
                }
                catch (Exception e) when (e is System.IO.IOException || e is System.IO.EndOfStreamException || e is ObjectDisposedException) { }
            }
        }

        public void Dispose() { listener.Stop(); }
    }
}
