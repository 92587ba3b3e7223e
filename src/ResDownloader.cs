/*
 * Starts an asynchronous file download with WebClient and reports progress, success or failure
 * through optional callbacks. A static counter tracks downloads in flight. Download increments it
 * at the start, and the completion event or a synchronous throw while starting decrements it.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Diagnostics;

public class ResDownloader
{
    private static int _curDownloadingCount = 0;
    public static int CurDownloadingCount
    {
        get { return _curDownloadingCount; }
    }
    public static void Download(String url, String fileName, Action<string> OnProgress, Action<long> OnSuccess, Action<System.Exception> OnError, Action<byte[]> onSuccessData = null)
    {
        Interlocked.Increment(ref _curDownloadingCount);
        LuaUtils.Log("当前数量" + _curDownloadingCount);
        using (WebClient wc = new WebClient())
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            wc.DownloadProgressChanged += (sender, e) =>
            {
                // Example: 2048000 of 4096000 bytes after 2 seconds gives "2000/4000(1000.00
                // kb/s)". Sizes are whole kilobytes from integer division, and the rate uses the
                // time since Download began.
                string s = string.Format("{0}/{1}({2} kb/s)", e.BytesReceived / 1024, e.TotalBytesToReceive / 1024, (e.BytesReceived / 1024d / sw.Elapsed.TotalSeconds).ToString("0.00"));
                if (OnProgress != null)
                {
                    OnProgress(s);
                }
            };
            wc.DownloadFileCompleted += (sender, e) =>
            {
                // The count is decremented before the error check, so failed and successful
                // downloads both leave it; on error the success callbacks are skipped.
                Interlocked.Decrement(ref _curDownloadingCount);
                LuaUtils.Log("完成数量" + _curDownloadingCount);
                if (e.Error != null)
                {
                    if (OnError != null)
                    {
                        OnError(e.Error);
                    }
                    return;
                }
                sw.Reset();
                if (OnSuccess != null)
                {
                    // The success value is the size of the file now on disk, read back from
                    // fileName.
                    OnSuccess(new FileInfo(fileName).Length);
                }
                if (onSuccessData != null)
                {
                    onSuccessData(null);
                }
            };
            try
            {
                wc.DownloadFileAsync(new Uri(url), fileName);
            }
            catch (Exception e)
            {
                Interlocked.Decrement(ref _curDownloadingCount);
                LuaUtils.LogError(e);
                if (OnError != null)
                {
                    OnError(e);
                }
            }
        }   
    }
    
}
