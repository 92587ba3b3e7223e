using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// 下载工具: downloads on worker threads (one file after another in a batch). Progress gets the
/// bytes of this read, the file's size, the unit and whether the file is finished; a failed file
/// goes to the error callback. CurDownloadingCount counts the downloads that have ended.
/// </summary>
public class DownloaderUtil
{
    public class DownloadUnit
    {
        public string downUrl;
        public string savePath;
        public string parames;
    }

    private static readonly HttpClient client = new HttpClient();
    private static int _curDownloadingCount = 0;

    public static int CurDownloadingCount
    {
        get { return Volatile.Read(ref _curDownloadingCount); }
    }

    public static void reset()
    {
        Interlocked.Exchange(ref _curDownloadingCount, 0);
    }

    public static DownloadUnit newUnit(string url, string savePath, string parames)
    {
        return new DownloadUnit { downUrl = url, savePath = savePath, parames = parames };
    }

    public static void SingleDownload(DownloadUnit unit, Action<long, long, bool> progress, Action<DownloadUnit> error)
    {
        Start(new List<DownloadUnit> { unit }, (curSize, size, u, isFinish) => progress(curSize, size, isFinish), error);
    }

    /// <summary>
    /// Takes the units off the list it is given and downloads them.
    /// </summary>
    public static void BatchDownload(List<DownloadUnit> units, Action<long, long, DownloadUnit, bool> progress, Action<DownloadUnit> error)
    {
        List<DownloadUnit> batch = new List<DownloadUnit>(units);
        units.Clear();
        Start(batch, progress, error);
    }

    /// <summary>
    /// Starts downloading the listed units (the list is left as it is); the caller waits on
    /// CurDownloadingCount.
    /// </summary>
    public static IEnumerator BatchDownloadData(List<DownloadUnit> units, Action<long, long, DownloadUnit, bool> progress, Action<DownloadUnit> error)
    {
        Start(new List<DownloadUnit>(units), progress, error);
        yield break;
    }

    private static void Start(List<DownloadUnit> batch, Action<long, long, DownloadUnit, bool> progress, Action<DownloadUnit> error)
    {
        Task.Run(async () =>
        {
            foreach (DownloadUnit unit in batch)
            {
                try
                {
                    await Download(unit, progress);
                }
                catch (Exception e)
                {
                    LuaUtils.LogError("download " + unit.downUrl + " failed: " + e.Message);
                    if (error != null)
                    {
                        error(unit);
                    }
                }
                Interlocked.Increment(ref _curDownloadingCount);
            }
        });
    }

    private static async Task Download(DownloadUnit unit, Action<long, long, DownloadUnit, bool> progress)
    {
        using (HttpResponseMessage response = await client.GetAsync(unit.downUrl, HttpCompletionOption.ResponseHeadersRead))
        {
            response.EnsureSuccessStatusCode();
            long size = response.Content.Headers.ContentLength ?? 0;
            string dir = Path.GetDirectoryName(unit.savePath);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            using (Stream input = await response.Content.ReadAsStreamAsync())
            using (FileStream output = File.Create(unit.savePath))
            {
                byte[] buffer = new byte[8192];
                int read;
                while ((read = await input.ReadAsync(buffer, 0, buffer.Length)) > 0)
                {
                    output.Write(buffer, 0, read);
                    progress(read, size, unit, false);
                }
            }
            progress(0, size, unit, true);
        }
    }
}
