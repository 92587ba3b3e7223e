// Stand-in for the game's servers (not their code): runs the resource server and the game server
// until it is stopped. Usage: GameServer <folder> <httpPort> <socketAddress> <socketPort>
using System;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
    static class Connections
    {
        /// <summary>Serves each connection the listener accepts on a task of its own, until it stops.</summary>
        public static async Task Accept(TcpListener listener, Action<TcpClient> serve)
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (ObjectDisposedException) { return; }
                catch (SocketException) { return; }
                _ = Task.Run(() => serve(client));
            }
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            using (var http = new ResourceServer(args[0], int.Parse(args[1])))
            using (var game = new SocketServer(args[2], int.Parse(args[3])))
            {
                Console.WriteLine("[GameServer] resources on 127.0.0.1:" + http.Port + ", game on " + args[2] + ":" + game.Port);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
