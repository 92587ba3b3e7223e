// Stand-in for the game's status and resource servers (not their code): HTTP on 127.0.0.1, reached
// by the client through http_proxy. It answers proxy-form (GET http://host/path) and plain requests
// by path, from a folder:
//   /GetServerStatus          the number in status.txt
//   /<platform>/<file>        the file; a .zip asked for where a folder or file of that name (without
//                             .zip) is, zipped on the fly
//   /<platform>/updlist.txt.zip  updlist.txt (file|md5|size|flag) of <platform>/update (flag 0) and
//                             <platform>/optional (flag 1, only if the client has it), zipped with the
//                             password of that format; a folder there is listed as the zip of it
//   /<platform>/<md5>         the update file with that md5
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;

namespace GameServer
{
    public class ResourceServer : IDisposable
    {
        public const string UpdListPassword = "ZIP_PASSWORD_PLACEHOLDER";
        readonly TcpListener listener;
        readonly string folder;

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        /// <summary>Paths asked for, in order (for tests).</summary>
        public readonly List<string> Requests = new List<string>();

        /// <summary>Paths that answer 404 while it says so (for tests).</summary>
        public Func<string, bool> Refuse = path => false;

        public ResourceServer(string folder, int port = 0)
        {
            this.folder = Path.GetFullPath(folder);
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            _ = Connections.Accept(listener, Serve);
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                string line = reader.ReadLine();
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                if (line == null) return;
                string target = line.Split(' ')[1];
                if (target.StartsWith("http://")) target = new Uri(target).PathAndQuery;
                string path = "/" + string.Join("/", target.Split('?')[0].Split('/', StringSplitOptions.RemoveEmptyEntries));
                lock (Requests) Requests.Add(path);
                byte[] body = null;
                try { if (!Refuse(path)) body = Answer(Uri.UnescapeDataString(path)); }
                catch (IOException) { }
                string head = body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK";
                body = body ?? Encoding.ASCII.GetBytes("not found");
                var header = Encoding.ASCII.GetBytes(head + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(header, 0, header.Length);
                stream.Write(body, 0, body.Length);
            }
        }

        byte[] Answer(string path)
        {
            if (path == "/GetServerStatus") return Read("status.txt");
            string[] parts = path.Trim('/').Split('/');
            if (parts.Length < 2) return null;
            string platform = parts[0], rest = string.Join("/", parts.Skip(1));
            if (rest == "updlist.txt.zip") return Zip(new[] { ("updlist.txt", Encoding.UTF8.GetBytes(UpdList(platform))) }, UpdListPassword);
            var file = Read(Path.Combine(platform, rest));
            if (file != null) return file;
            if (rest.EndsWith(".zip")) return Pack(Path.Combine(folder, platform, rest.Substring(0, rest.Length - 4)));
            return Updates(platform).Where(u => u.md5 == rest).Select(u => u.data).FirstOrDefault();
        }

        byte[] Read(string relative)
        {
            string full = Path.Combine(folder, relative);
            return File.Exists(full) ? File.ReadAllBytes(full) : null;
        }

        string UpdList(string platform)
        {
            return string.Concat(Updates(platform).Select(u => u.name + "|" + u.md5 + "|" + u.data.Length + "|" + u.flag + "\n"));
        }

        IEnumerable<(string name, string md5, byte[] data, int flag)> Updates(string platform)
        {
            foreach (var (sub, flag) in new[] { ("update", 0), ("optional", 1) })
            {
                string dir = Path.Combine(folder, platform, sub);
                if (!Directory.Exists(dir)) continue;
                foreach (var entry in Directory.EnumerateFileSystemEntries(dir).OrderBy(e => e, StringComparer.Ordinal))
                {
                    byte[] data = Directory.Exists(entry) ? Pack(entry) : File.ReadAllBytes(entry);
                    string md5 = Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant();
                    yield return (Path.GetFileName(entry), md5, data, flag);
                }
            }
        }

        /// <summary>The zip of a folder's files (or of one file), the same bytes every time.</summary>
        static byte[] Pack(string path)
        {
            if (File.Exists(path)) return Zip(new[] { (Path.GetFileName(path), File.ReadAllBytes(path)) }, null);
            if (!Directory.Exists(path)) return null;
            return Zip(Directory.EnumerateFiles(path, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => (Path.GetRelativePath(path, f).Replace('\\', '/'), File.ReadAllBytes(f))), null);
        }

        static byte[] Zip(IEnumerable<(string name, byte[] data)> files, string password)
        {
            var output = new MemoryStream();
            using (var zip = new ZipOutputStream(output))
            {
                zip.Password = password;
                foreach (var (name, data) in files)
                {
                    zip.PutNextEntry(new ZipEntry(name) { DateTime = new DateTime(2020, 1, 1), Size = data.Length });
                    zip.Write(data, 0, data.Length);
                    zip.CloseEntry();
                }
            }
            return output.ToArray();
        }

        public void Dispose() { listener.Stop(); }
    }
}
