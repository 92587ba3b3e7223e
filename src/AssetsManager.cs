/*
 * Checks for, downloads and unpacks hot-update files for a Unity client, and loads and unloads
 * asset bundles with reference counts. Progress and results go out as string-typed events through
 * a ThreadEventDispatcher, and Update forwards to that dispatcher every frame. Awake sets the
 * static instance and calls Initialize, which reads the root manifest and maps each bundle's file
 * name to its manifest path; later loads resolve names through that map and track open bundles in
 * m_LoadedAssetBundles, with their direct dependencies in m_Dependencies. The update chain runs
 * checkClientStatus, then checkPakegeAll (package files not yet logged as unpacked), then
 * checkUpdate (version and list comparison); startDownload then fetches what checkUpdate queued in
 * dList, using downLoadNum, downLoadMax and remoteUpdList set by that check. Asynchronous asset
 * loads run one at a time through m_Loading and m_LoadQueue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using SG;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
using UnityEngine.U2D;
using XLua;

/// <summary>
/// 资源管理器
/// </summary>
public class AssetsManager : MonoBehaviourBase,IThreadEventDispatcher
{
    /// <summary>
    /// Created in Awake. Every event method null-checks it, so listeners added or events sent
    /// before Awake are dropped without error.
    /// </summary>
    protected ThreadEventDispatcher m_eventDispatcher;

    /// <summary>
    /// Set only in Awake, so getInstance returns null until this component has woken.
    /// </summary>
    private static AssetsManager instance;

    /// <summary>
    /// Byte total of the third column of every remote list line queued in OnCheckUpdate. It is
    /// divided by 1024 for the ReadyToDownLoad figure and by 1024*1024 for the progress text.
    /// </summary>
    private long downLoadMax=0;

    /// <summary>
    /// 已下载
    /// </summary>
    private long curdownLoad=0;

    /// <summary>
    /// 要下载数量
    /// </summary>
    private int downLoadNum=0;

    /// <summary>
    /// Loaded from the root bundle in Initialize. It supplies the bundle list behind m_ManifestMap
    /// and the direct dependencies used by both the sync and async bundle loaders.
    /// </summary>
    private AssetBundleManifest m_AssetBundleManifest;

    /// <summary>
    /// True while an AddLoadRequest coroutine is draining requests. Requests that arrive meanwhile
    /// wait in m_LoadQueue.
    /// </summary>
    private bool m_Loading;
    
    /// <summary>
    /// 校验大版本
    /// </summary>
    private Action checkback=null;

    /// <summary>
    /// Holds the parames string of each unit that finished in OnUpdateResource. Its count is
    /// compared with downLoadNum to decide between a retry and committing the new version.
    /// </summary>
    private List<String> downloadFiles=new List<string>();
    
    /// <summary>
    /// Lines of the unzipped remote update list. They are written over the local updlist.txt only
    /// when nothing needs downloading or every queued file has finished.
    /// </summary>
    private static string[] remoteUpdList = null;

    /// <summary>
    /// 玩法资源   
    /// </summary> 
    private string ptresTag = string.Empty;

    /// <summary>
    /// Name of the roles7 zip now being fetched. checkFunctionRes reports 2 for it, so a second
    /// request for the same package does not start another download.
    /// </summary>
    private string firstZLDownLoadFile = string.Empty;

    /// <summary>
    /// Units queued by OnCheckUpdate. Each parames string is "local path|second column|fourth
    /// column" of the remote list line.
    /// </summary>
    private List<DownloaderUtil.DownloadUnit> dList = new List<DownloaderUtil.DownloadUnit>();

    /// <summary>
    /// Key is the bundle file name after the last '/', value is the full manifest path; for example
    /// "ui/prefabs_login.unity3d" is stored under "prefabs_login.unity3d". Two bundles with the
    /// same file name in different folders would make Add throw in Initialize.
    /// </summary>
    private Dictionary<string, string> m_ManifestMap = new Dictionary<string, string>();

    /// <summary>
    /// Direct dependencies recorded when a bundle is loaded. UnloadDependencies reads them to
    /// release one reference on each when the bundle itself is unloaded.
    /// </summary>
    private Dictionary<string, string[]> m_Dependencies = new Dictionary<string, string[]>();

    /// <summary>
    /// Keyed by manifest path for normal bundles. The root bundle is keyed "StreamingAssets" and
    /// scene bundles are keyed by scene name plus "_scenes".
    /// </summary>
    private Dictionary<string, AssetBundleInfo> m_LoadedAssetBundles = new Dictionary<string, AssetBundleInfo>();

    /// <summary>
    /// Async load requests that arrived while m_Loading was true. They are served in arrival order.
    /// </summary>
    private Queue<LoadAssetRequest> m_LoadQueue = new Queue<LoadAssetRequest>();

    /// <summary>
    /// Package units built by checkPakage. Each parames string is the bare file name, which
    /// unResData later logs as unpacked.
    /// </summary>
    private List<DownloaderUtil.DownloadUnit> downLoadFiles = new List<DownloaderUtil.DownloadUnit>();

    public AssetsManager()
    {
    }

    public static AssetsManager getInstance()
    {
        return instance;
    }

    private void Awake()
    {
        // The instance is set first so other components can reach the manager through getInstance
        // once Awake has run. The dispatcher is created before Initialize.
        instance = this;
        m_eventDispatcher = new ThreadEventDispatcher();
        Initialize();
    }
 

    /// <summary>
    /// 初始化(目前保留方法)
    /// </summary>
    public void Initialize()
    {
        // Makes SharpZipLib decode zip entry names as UTF-8, so the archives unpacked below keep
        // non-ASCII file names.
        ZipConstants.DefaultCodePage = System.Text.Encoding.UTF8.CodePage;
        string abname = "StreamingAssets";
        // A downloaded copy of the root manifest bundle under DataPath takes priority over the
        // packaged copy in streaming assets.
        string realName = LuaUtils.DataPath + "StreamingAssets";
        if (!File.Exists(realName))
        {
            realName = Application.streamingAssetsPath + "/" + "StreamingAssets";
        }
        AssetBundle assetB = AssetBundle.LoadFromFile(realName);

        AssetBundleInfo assets = new AssetBundleInfo(assetB);
        // The root bundle is registered with one reference under the plain key "StreamingAssets"
        // rather than a manifest path.
        assets.m_ReferencedCount++;
        m_LoadedAssetBundles.Add(abname,assets);

        m_AssetBundleManifest = assetB.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
        string[] allBundle = m_AssetBundleManifest.GetAllAssetBundles();
        for (int i=0; i<allBundle.Length; i++)
        {
            // If a name has no '/', t is -1 and Remove(0, 0) keeps the whole name.
            int t = allBundle[i].LastIndexOf('/');
            string k = allBundle[i].Remove(0, t + 1);
            m_ManifestMap.Add(k, allBundle[i]);
        }
        LuaUtils.Log("加载bundle====="+m_ManifestMap.Count);

        // ptresTag is the per-platform folder inserted into every remote URL below. On platforms
        // not listed here it stays empty, so those URLs point at the server root.
        if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            ptresTag = "windows/";
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            ptresTag = "androidcqgj/";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if ("client_android".Equals("xqgj1_")||"client_android".Equals("xqgj_"))
            {
                ptresTag = "iosxqgj/" ;
            }else if ("client_android".Equals("gjcq_"))
            {
                ptresTag = "ioscqgj/" ;
            }
            else if ("client_android".Equals("dgzg_"))
            {
                ptresTag = "iosdgzg/";
            }
            else if ("client_android".Equals("iosyijie"))
            {
                ptresTag = "iosyijie/" ;
            }
            else
            {
                ptresTag = "ios/";
            }
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)    //  //windows编辑器下
        {

            ptresTag = "windows/";
        }
        else if (Application.platform == RuntimePlatform.OSXEditor)    //  //mac编辑器下
        {
            // The mac editor uses the same remote folder as one of the iOS variants, not the
            // macos/ folder of the mac player.
            ptresTag ="iosyijie/";
        }
        else if (Application.platform == RuntimePlatform.OSXPlayer)
        {
            ptresTag = "macos/";
        }
    }

   
    public void Update()
    {
        if (m_eventDispatcher != null)
        {
            // Runs the dispatcher's per-frame work on the main thread.
            m_eventDispatcher.Update();
        }
    }

    /// <summary>
    /// 获取项目根路径
    /// </summary>
    /// <returns></returns>
    string DealProjectAssetUri()
    {
        // Outside the editor the last folder of the working directory is dropped: "C:\Game\bin"
        // becomes "C:/Game/bin" and then "C:/Game/". In the editor the full directory is kept and
        // a trailing '/' is added.
        var uri = Directory.GetCurrentDirectory();
        uri = uri.Replace('\\', '/');
        var i = uri.LastIndexOf('/');
        if (i > 0 && !Application.isEditor)
            uri = uri.Substring(0, i + 1);
        if (!uri.EndsWith("/"))
        {
            uri += "/";
        }

        return uri;
    }

    public int getLoadedABCount()
    {
        return m_LoadedAssetBundles.Count;
    }

    private static bool IsInsideFolder(string baseDir, string path)
    {
        // Both paths are made absolute, so ".." segments are resolved before the prefix test. An
        // empty base directory means the current directory.
        string root = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
        {
            // The trailing separator stops a sibling such as "/data/abc" from counting as inside
            // "/data/ab".
            root += Path.DirectorySeparatorChar;
        }
        string full = Path.GetFullPath(path);
        // Ordinal prefix test. For example, base "/d/" with path "/d/../x" resolves to "/x" and
        // returns false, so the entry is skipped by both list loops.
        return full.StartsWith(root, StringComparison.Ordinal);
    }
 
    public void checkUpdate()
    {
        StartCoroutine(OnCheckUpdate());
    }

    public void startDownload()
    {
        StartCoroutine(OnUpdateResource());
    }

    

    public void startDownFuncPackge(int funcId)
    {
        // Starts only when the package is neither logged as installed (0) nor already in progress
        // (2). firstZLDownLoadFile is set before the coroutine runs, so a repeat call in the same
        // frame already sees state 2.
        if (checkFunctionRes(funcId) == 1)
        {
            string funcFileName = "roles7_" + funcId + ".zip";
            firstZLDownLoadFile = funcFileName;
            StartCoroutine(zlDownLoadFiles(funcId));
        }
 

    }

    private IEnumerator zlDownLoadFiles(int funcId)
    {
        // The zip is fetched from the platform folder on the server and saved as DataPath plus the
        // same file name.
        string url = AppConst.WebUrl + ptresTag;
        string funcFileName ="roles7_" + funcId + ".zip";
        string dataPath = LuaUtils.DataPath;
        Logger.Log("开始增量下载"+dataPath+funcFileName);
        ZLBeginDownLoadFile(url +funcFileName,dataPath+funcFileName,funcId);
        // The download itself is driven by DownloaderUtil callbacks. This coroutine only starts it
        // and ends after one frame.
        yield return new WaitForEndOfFrame();
    }

    private void ZLBeginDownLoadFile(String url,string file,int funcId)
    {

        string dataPath = LuaUtils.DataPath;
        long curSizes = 0;
        // The progress callback treats curSize as an increment and keeps a running total. Each
        // call sends "funcId|received|total", for example "7|524288|1048576".
        DownloaderUtil.SingleDownload(DownloaderUtil.newUnit(url,file,string.Empty),(curSize,totalSize,isFinish) =>
        {
            curSizes += curSize;
            DispatchEvent(new DownLoadEvent("FuncZLResDownLoad",funcId+"|"+curSizes+"|"+totalSize));
            if (isFinish)
            {
                if (file.EndsWith(".zip", StringComparison.Ordinal))
                {
                    Logger.Log("解压增量包文件" + file+" starttime:"+ DateTime.Now.ToLocalTime().ToString());
                    // If unpacking fails the zip is kept on disk, the in-progress marker is
                    // cleared so a later request may retry, and DownLoadFileFail carries the
                    // funcId.
                    if (!ZipUtility.UnzipFile(file,dataPath))
                    {
                        Logger.Log("解压增量包文件" + file + "失败");
                        firstZLDownLoadFile = string.Empty;
                        DispatchEvent(new DownLoadEvent("DownLoadFileFail", funcId.ToString()));
                        return;
                    }

                    // The log stores the full local path of the zip. checkFunctionRes matches it
                    // with EndsWith on the bare file name.
                    string zlFile = dataPath + "zlDownLoadLog.txt";
                    if (!File.Exists(zlFile))
                    {
                        using (StreamWriter sw = File.CreateText(zlFile))
                        {
                            sw.WriteLine(file);
                        }
                
                    }
                    else
                    {
                        using (StreamWriter sw = new StreamWriter(File.Open(zlFile, FileMode.Append)))
                        {
                            Logger.Log("写入增量下载" + file);
                            sw.WriteLine(file);
                            firstZLDownLoadFile = string.Empty;
                        }
                    }
                    // The zip is deleted only after it was unpacked and logged; the finish event
                    // follows.
                    File.Delete(file);
                }
                DispatchEvent(new DownLoadEvent("FuncZLResDownLoadFinish",funcId.ToString()));
            }
        },null);
    }

    public int checkFunctionRes(int checkFunc)
    {
        string dataPath = LuaUtils.DataPath;
        string funcFileName = "roles7_" + checkFunc + ".zip";
        string file = dataPath + "zlDownLoadLog.txt";
        if (!File.Exists(file))
        {
            // Creates an empty log on first use so ReadAllLines below has a file to read.
            using (File.CreateText(file))
            {
            }
        }

        string[] downFile = File.ReadAllLines(file);
        // Example: funcId 3 gives "roles7_3.zip"; a logged line ".../roles7_3.zip" ends with it,
        // so the result is 0 (installed).
        foreach (string line in downFile)
        {
            if (line.EndsWith(funcFileName))
            {
                return 0;
            }
        }
        // Not installed but currently downloading returns 2; otherwise 1 means the package may be
        // fetched.
        if (firstZLDownLoadFile.Equals(funcFileName))
        {
            return 2;
        }
        return 1;
    }



    #region 校验大厅版本

    public void CheckVer(System.Action back)
    {
        // The callback is stored and runs at most once: onCheckVer clears it after calling it, and
        // also clears it when no newer version exists.
        checkback = back;
        StartCoroutine(onCheckVer());
    }

    private IEnumerator onCheckVer()
    {
        string dataPath = LuaUtils.DataPath;
        string resPath = LuaUtils.AppContentPath();
        string url = AppConst.WebUrl + "/";
        // A time-based value appended as the v query parameter, so successive requests for
        // version.txt use different URLs.
        string random = DateTime.Now.ToString("yyyymmddhhmmss");
        string versUrl = url + ptresTag + "version.txt?v=" + random;
        WWW ycverwww = new WWW(versUrl);
        yield return ycverwww;
        // No error check is made here. A failed request yields empty text, which the test below
        // treats as "no newer version".
        string ycVerstr = ycverwww.text.Trim();
        ycverwww.Dispose();
        string localVerstr = "1";
        string resVerFile = resPath + "version.txt";
        string downVerFile = dataPath + "version.txt";

        if (!File.Exists(downVerFile))
        {
            // On Android the packaged version file sits inside the app package, so it is read
            // through WWW instead of File.
            if (Application.platform == RuntimePlatform.Android)
            {
                using (WWW wwww = new WWW(resVerFile))
                {
                    yield return wwww;
                    if (wwww.isDone)
                    {
                        localVerstr = wwww.text.Trim();
                    }
                    yield return 0;
                }
            }
            else
            {
                localVerstr = File.ReadAllText(resVerFile).Trim();
            }
        }
        else
        {
            // A version file already written to DataPath by a finished update wins over the
            // packaged one.
            localVerstr = File.ReadAllText(downVerFile).Trim();
        }

        LuaUtils.Log("本地版本" + localVerstr + "远程版本" + ycVerstr + localVerstr.Equals(ycVerstr));
        // Versions compare as integers. Local "12" and remote "13" run the callback; equal values,
        // or non-integer text that makes int.Parse throw, do not.
        if(ycVerstr != string.Empty && int.Parse(localVerstr) < int.Parse(ycVerstr))
        {
            if (checkback != null)
            {
                checkback();
                checkback = null;
            }
        }
        else
        {
            checkback = null;
        }
    }

    #endregion

    /// <summary>
    /// 检测更新
    /// </summary>
    /// <returns></returns>
    IEnumerator OnCheckUpdate()
    {
        // Compares the remote version with the local one, then compares the remote file list with
        // the local list to queue differing files in dList. downLoadMax restarts at zero because
        // it sums only this check's sizes.
        downLoadMax = 0;
        DownloaderUtil.reset();
        string dataPath = LuaUtils.DataPath;
        string resPath = LuaUtils.AppContentPath();
        string tempPath = LuaUtils.tempPath;
        string url = AppConst.WebUrl + "/";
        string random = DateTime.Now.ToString("yyyymmddhhmmss");
        string versUrl = url + ptresTag + "version.txt?v=" + random;
        WWW ycverwww = new WWW(versUrl);
        yield return ycverwww;
        // Any request error ends the check with DownLoadPachFail carrying the error text; nothing
        // local is changed.
        if (ycverwww.error != null && !ycverwww.error.Equals(string.Empty))
        {
            DispatchEvent(new DownLoadEvent("DownLoadPachFail", ycverwww.error));
            ycverwww.Dispose();
            yield break;
        }
        LuaUtils.Log("versUrl" + versUrl);
        string ycVerstr = ycverwww.text.Trim();
        ycverwww.Dispose();
        string localVerstr = "1";
        LuaUtils.Log(versUrl + "checkUrl");
        string resVerFile = resPath + "version.txt";
        string downVerFile = dataPath + "version.txt";
   
        if (!File.Exists(downVerFile))
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                using (WWW wwww = new WWW(resVerFile))
                {
                    yield return wwww;
                    if (wwww.isDone)
                    {
                        localVerstr = wwww.text.Trim();
                        yield return 0;
                    }
                    else
                    {
                        // If the packaged version file could not be read, the whole check is
                        // started again as a new coroutine.
                        checkUpdate();
                        yield break;
                    }
                }
            }
            else
            {
                localVerstr = File.ReadAllText(resVerFile).Trim();
            }
        }
        else
        {
            localVerstr = File.ReadAllText(downVerFile).Trim();
        }

        LuaUtils.Log("本地版本" + localVerstr + "远程版本" + ycVerstr + localVerstr.Equals(ycVerstr));
        // When the local number is equal or higher, no list is fetched and nothing is written.
        if (int.Parse(localVerstr) >= int.Parse(ycVerstr))
        {
            DispatchEvent(new DownLoadEvent("AllreadyNew", string.Empty));
            yield break;
        }

        // The remote list is fetched zipped and unpacked into tempPath below.
        string listUrl = url + ptresTag + "updlist.txt.zip?v=" + random; // 下载更新的列表文件信息
        using (WWW www = new WWW(listUrl))
        {
            yield return www;
            if (www.error != null && !www.error.Equals(string.Empty))
            {
                DispatchEvent(new DownLoadEvent("DownLoadPachFail", www.error));
                yield break;
            }

            if (!Directory.Exists(dataPath))
            {
                Directory.CreateDirectory(dataPath);
            }

            string[] localFiles = null;
            string infile = resPath + "updlist.txt";
            string outfile = dataPath + "updlist.txt";

            // The local list comes from DataPath once an update has written it there; before that
            // the packaged list is used.
            if (!File.Exists(outfile))
            {
                if (Application.platform == RuntimePlatform.Android)
                {
                    using (WWW wwww = new WWW(infile))
                    {
                        yield return wwww;
                        if (wwww.isDone)
                        {
                            // Splitting on each newline character can leave empty strings between
                            // lines, which the table loop below skips.
                            localFiles = wwww.text.Split(Environment.NewLine.ToCharArray());
                        }
                        yield return 0;
                    }
                }
                else
                {
                    localFiles = File.ReadAllLines(infile);
                }

                Logger.Log("下载目录里还没有列表文件" + localFiles.Length);
            }
            else
            {
                Logger.Log("读取下载目录的列表文件");
                localFiles = File.ReadAllLines(outfile);
            }
            string tempUpdList = tempPath + "updlist.txt";
            // The archive bytes are unpacked into tempPath, which must then hold updlist.txt for
            // the read below.
            if (!ZipUtility.UnzipFile(www.bytes, tempPath, "ZIP_PASSWORD_PLACEHOLDER"))
            {
                Logger.Log("解压文件失败");
                DispatchEvent(new DownLoadEvent("DownLoadPachFail", "解压文件失败"));
                yield break;
            } 

            remoteUpdList = File.ReadAllLines(tempUpdList);

            DispatchEvent(new DownLoadEvent("CheckDiffs",string.Empty));
            // Maps each local file path to its second column. A repeated path keeps the last line,
            // so lines appended by OnUpdateResource override older ones.
            Hashtable localFilesTab = new Hashtable();
            foreach (string str in localFiles)
            {
                if (!str.Equals(string.Empty))
                {
                    string[] localSplit = str.Split('|');
                    if (localFilesTab.ContainsKey(localSplit[0]))
                    {
                        localFilesTab.Remove(localSplit[0]);
                    }
                    localFilesTab.Add(localSplit[0], localSplit[1]);
                }
            }

            string fileName = string.Empty;
            string remoteMd5 = string.Empty;
            // Each remote line is "path|second column (remoteMd5)|size in bytes|flag"; lines with
            // fewer than four fields would throw at the indexing below.
            foreach (string str in remoteUpdList)
            {
                if (string.IsNullOrEmpty(str))
                {
                    continue;
                }
                string[] remoteSplit = str.Split('|');
                fileName = remoteSplit[0];
                remoteMd5 = remoteSplit[1];
                string tempLocalPath = (dataPath + fileName).Trim();
                // Entries that resolve outside DataPath are logged and skipped, so they are
                // neither created nor downloaded.
                if (!IsInsideFolder(dataPath, tempLocalPath))
                {
                    Logger.Log("忽略目录外的文件" + fileName);
                    continue;
                }
                string tempDict = Path.GetDirectoryName(tempLocalPath);
                if (!Directory.Exists(tempDict))
                {
                    // The target folder is created ahead of the download so the file can be
                    // written there.
                    Directory.CreateDirectory(tempDict);
                }
                
                // A flag of "1" means the file is only refreshed when it already exists locally;
                // absent optional files are never fetched.
                if (remoteSplit[3].Equals("1"))
                {
                    string path = (dataPath + fileName).Trim();
                    if (!File.Exists(path))
                    {
                        continue;
                    }
                }
                // The server stores each file under its second-column value, not its path.
                string Uri = url + ptresTag + remoteMd5 + "?v=" + random;
                // A file is queued when the local list lacks it or its value differs. Example:
                // local "a.unity3d|x1" and remote "a.unity3d|x2|2048|0" queue it and add 2048 to
                // downLoadMax.
                if (!localFilesTab.ContainsKey(fileName) || !remoteMd5.Equals(localFilesTab[fileName]))
                {
                    downLoadMax += long.Parse(remoteSplit[2]);
                    dList.Add(DownloaderUtil.newUnit(Uri,tempLocalPath,tempLocalPath+"|"+remoteMd5+"|"+remoteSplit[3]));
                }
            }
   
            yield return new WaitForEndOfFrame();
        }
        // downLoadNum records the batch size for OnUpdateResource. The event shows kilobytes
        // rounded, for example 2048000 bytes gives "2000".
        if (dList.Count > 0)
        {
            downLoadNum = dList.Count;
            DispatchEvent(new DownLoadEvent("ReadyToDownLoad", string.Format("{0}", (downLoadMax / 1024d).ToString("0"))));
        }
        else
        {
            downLoadNum = 0;
            // With nothing to fetch, the remote list and version are committed at once, so the
            // next check finds the versions equal.
            File.WriteAllLines(dataPath + "updlist.txt", remoteUpdList);
            File.WriteAllText(downVerFile, ycVerstr);
            DispatchEvent(new DownLoadEvent("AllreadyNew", string.Empty));
        }
    }
    
    public void unResData(string fileName,string undata,string dataPath)
    {
        // Unpacks the archive undata into dataPath. On failure nothing is logged and the archive
        // is kept, so checkPakage queues the same file again next time.
        if (ZipUtility.UnzipFile(undata,dataPath))
        {
            LuaUtils.Log("解压文件成功" + undata);
        }
        else
        {
            return;
        }

     
        // Each line of unLocalDataLog is a package name that checkPakage skips from then on.
        string unLocalDataLog = dataPath + "unLocalDataLog";
        if (!File.Exists(unLocalDataLog))
        {
            using (StreamWriter sw = File.CreateText(unLocalDataLog))
            {
                sw.WriteLine(fileName);
            }
                
        }
        else
        {
            using (StreamWriter sw = new StreamWriter(File.Open(unLocalDataLog, FileMode.Append)))
            {
                Logger.Log("写入下载" + fileName);
                sw.WriteLine(fileName);
            }
        }
        // The archive is removed only after its name has been logged.
        File.Delete(undata);
    }

    /// <summary>
    /// 下载更新包资源
    /// </summary>
    IEnumerator OnUpdateResource()
    {
     
        // Downloads every unit in dList, records each finished file in the local list, then either
        // reruns the check (if any failed) or commits the new list and version.
        curdownLoad = 0;
        downloadFiles.Clear();
        string dataPath = LuaUtils.DataPath;
        while (dList.Count > 0)
        {
            // BatchDownload is started again on every frame while dList still holds entries.
            DownloaderUtil.BatchDownload(dList, (curSize, size, unit, isFinish) =>
            {
                string[] parames = unit.parames.Split('|');
               
                if (isFinish)
                {
                    // Appending a line per finished file means an interrupted run keeps its
                    // progress: the next OnCheckUpdate reads the newest value for that path and
                    // does not queue it again.
                    if (File.Exists(dataPath + "updlist.txt"))
                    {
                        using (StreamWriter sw = File.AppendText(dataPath + "updlist.txt"))
                        {
                            // The stored path is made relative again by removing dataPath,
                            // matching the remote list's first column.
                            sw.WriteLine(parames[0].Replace(dataPath,string.Empty) + "|" + parames[1] + "|" +
                                         size + "|" + parames[2]);
                        }
                    }

                    string luaFile = unit.parames.Split('|')[0];
                    // A downloaded luabytes archive is unpacked into DataPath straight away; the
                    // archive itself is kept.
                    if (luaFile.EndsWith("luabytes", StringComparison.Ordinal))
                    {
                        string luapath = dataPath + "luabytes";

                        LuaUtils.Log("解压文件"+luapath+" ==="+dataPath);
                        if (ZipUtility.UnzipFile(luapath, dataPath))
                        {
                            LuaUtils.Log("解压文件成功luabytes");
                        }
                    }
                    downloadFiles.Add(unit.parames);
                }

                // curSize is added as an increment. Example: 1572864 bytes received shows as
                // "1.50M".
                curdownLoad += curSize;
                DispatchEvent(new DownLoadEvent("DownLoading",
                    string.Format("{0}M/{1}M", (curdownLoad / 1024d/1024d).ToString("0.00"),
                        (downLoadMax / 1024L/1024d).ToString("0.00"))));
            }, (unit) =>
            {
                LuaUtils.Log("error" + unit.parames+"uri===="+unit.downUrl);
                // The failure event carries the unit's parames, which begin with the local path.
                DispatchEvent(new DownLoadEvent("DownLoadFileFail", unit.parames));
            });

            yield return new WaitForEndOfFrame();
        }

        // Waits until the downloader's count reaches the batch size before comparing results.
        while (DownloaderUtil.CurDownloadingCount < downLoadNum) //至少一个文件下载失败的情况  
        {
            LuaUtils.Log("CurDownloadingCount"+DownloaderUtil.CurDownloadingCount+ " ===downLoadNum"+downLoadNum);
            yield return new WaitForEndOfFrame();
        }
      

        if (downloadFiles.Count < downLoadNum)
        {
            // Rerunning the check queues again only the files whose recorded value still differs,
            // because finished files were already appended to the local list.
            checkUpdate();//重新下载失败的文件
        }
        else
        {
            downLoadNum = 0;
            string webUrl = AppConst.WebUrl + "/";
            string random = DateTime.Now.ToString("yyyymmddhhmmss");
            string versUrl = webUrl + ptresTag + "version.txt?v=" + random;
            WWW ycverwww = new WWW(versUrl);
            // The version is fetched again and written only after all files succeeded, so an
            // interrupted update leaves the old version and is resumed by the next check.
            yield return ycverwww;
            if (ycverwww.error != null && !ycverwww.error.Equals(string.Empty))
            {
                DispatchEvent(new DownLoadEvent("DownLoadPachFail", ycverwww.error));
                ycverwww.Dispose();
                yield break;
            }
            LuaUtils.Log("versUrl" + versUrl);
            string ycVerstr = ycverwww.text.Trim();
            ycverwww.Dispose();
            string downVerFile = dataPath + "version.txt";
            File.WriteAllLines(dataPath + "updlist.txt", remoteUpdList);
            File.WriteAllText(downVerFile,ycVerstr);
            DispatchEvent(new DownLoadEvent("AllreadyNew", string.Empty));
        }
    }
    
    #region lua
    IEnumerator unLuaData(string uri)
    {
        // Fetches the luabytes archive from the given URL and unpacks it into DataPath. StartGmae
        // is sent even if the request failed.
        using (WWW wwww = new WWW(uri))
        {
            yield return wwww;
            if (wwww.isDone)
            {
                string dataPath = LuaUtils.DataPath; //游戏数据目录
                ZipUtility.UnzipFile(wwww.bytes, dataPath);
            }
            DispatchEvent(new DownLoadEvent("StartGmae", string.Empty));
            yield return 0;
        }
    }
    #endregion
    
    /// <summary>
    /// 分包下载
    /// </summary>
    public void checkPakegeAll()
    {
        StartCoroutine(checkPakage());
    }


    public IEnumerator checkPakage()
    {
        downLoadFiles.Clear();
        // File.Exists is false for a directory, so CreateDirectory runs every time; it does
        // nothing when the folder already exists.
        if (!File.Exists(LuaUtils.DataPath))
        {
            Directory.CreateDirectory(LuaUtils.DataPath);
        }
        string resLocalData = LuaUtils.DataPath + "localDataFile";
        string unLocalDataLog = LuaUtils.DataPath + "unLocalDataLog";
        string[] checkFiles=new string[]{};
        string[] unFiles = new string[] { };
   
        string url = AppConst.WebUrl + "/";
        // The package list is downloaded once and cached in DataPath; later runs read the cached
        // copy.
        if (!File.Exists(resLocalData))
        {
            string random = DateTime.Now.ToString("yyyymmddhhmmss");
            string localDataFile = url + ptresTag + "localDataFile?v=" + random;
            WWW localDataFilewww = new WWW(localDataFile);
            yield return localDataFilewww;
            if (localDataFilewww.error != null && !localDataFilewww.error.Equals(string.Empty))
            {
                DispatchEvent(new DownLoadEvent("DownLoadPachFail", "init"));
                yield break;
            }
            LuaUtils.Log(localDataFilewww.text);
            File.WriteAllText(resLocalData,localDataFilewww.text);
        }
        checkFiles =  File.ReadAllLines(resLocalData);
        // An empty list is reported with the payload "init", like a failed download of the list.
        if (checkFiles.Length <= 0)
        {
            DispatchEvent(new DownLoadEvent("DownLoadPachFail", "init"));
            yield break;
        }

        downLoadFiles.Clear();
        if (File.Exists(unLocalDataLog))
        {
            unFiles = File.ReadAllLines(unLocalDataLog);
        }

        // isdown is reset after every entry. Example: list ["p1.zip", "p2.zip"] with log
        // ["p1.zip"] queues only p2.zip.
        bool isdown = true;
        for (int i=0;i<checkFiles.Length;i++)
        {
            string cFile = checkFiles[i];
            if (!IsInsideFolder(LuaUtils.DataPath, LuaUtils.DataPath + cFile))
            {
                Logger.Log("忽略目录外的文件" + cFile);
                continue;
            }
            for (int j=0;j<unFiles.Length;j++)
            {
                if (cFile.Equals(unFiles[j]))
                {
                    isdown = false;
                }
            }
            if (isdown)
            {
                // The bare file name becomes parames, so unResData later logs that name and
                // unpacks DataPath plus it.
                DownloaderUtil.DownloadUnit unit = DownloaderUtil.newUnit(url + ptresTag + cFile,LuaUtils.DataPath + cFile,cFile);
                downLoadFiles.Add(unit);
            }
            isdown = true;
        }

        // Package downloads go first; with none outstanding the chain moves straight on to the
        // version check.
        if (downLoadFiles.Count > 0)
        {
            StartCoroutine(downLoadPakageFile());
        }
        else
        {
            checkUpdate();
        }
    }

 

    /// <summary>
    /// 下载更新包资源
    /// </summary>
    public IEnumerator downLoadPakageFile()
    {
        // Downloads the package units, unpacks each as it finishes, shows progress or an unpacking
        // animation, then retries, asks for a restart, or continues to checkUpdate.
        string dataPath = LuaUtils.DataPath;
        long totalSize=0;
        DownloaderUtil.reset();
        int fileCount = downLoadFiles.Count;
        int errorNum = 0;
        int finishNum = 0;
        curdownLoad = 0;
        int unzippingNum = 0;
        yield return StartCoroutine(DownloaderUtil.BatchDownloadData(downLoadFiles, (curSize, size, unit, isFinish) =>
                {
                    curdownLoad += curSize;
                    // size from the callback replaces totalSize each time, so the shown total is
                    // the last reported size.
                    totalSize = size;
                    if (isFinish)
                    {
                        LuaUtils.Log("add====="+unit.parames);
                        // unzippingNum is nonzero while an archive is being unpacked, which
                        // switches the display below to the UnRes animation.
                        Interlocked.Increment(ref unzippingNum);
                        unResData(unit.parames,dataPath + unit.parames,dataPath);
                        Interlocked.Decrement(ref unzippingNum);
                        Interlocked.Increment(ref finishNum);
                    }
                }, (unit) =>
                {
                    LuaUtils.Log("error" + unit.parames + "uri====" + unit.downUrl);
                    Interlocked.Increment(ref errorNum);
                    DispatchEvent(new DownLoadEvent("DownLoadFileFail", unit.parames));
                }
            )
        );

            yield return new WaitForEndOfFrame();
            string undataStr = ".";
            int n = 0;
            // Waits until the downloader's count reaches the number of queued units.
            while (DownloaderUtil.CurDownloadingCount < fileCount) //至少一个文件下载失败的情况  
            {
                if (unzippingNum > 0)
                {
                    // n counts frames; every 31st frame the dot string grows ".", "..", "..." and
                    // then starts over at ".".
                    if (n >= 30 )
                    {
                        if (undataStr.Length<3)
                        {
                            undataStr += ".";
                            n = 0;
                        }
                        else
                        {
                            undataStr = ".";
                            n = 0;
                        }
                    }
                    else
                    {
                        n++;
                    }
                    
                    DispatchEvent(new DownLoadEvent("UnRes", undataStr));
                    yield return new WaitForEndOfFrame();
                }
                else
                {
                    // Both figures are divided by 2 after conversion to megabytes; for example
                    // 4194304 bytes shows as "2.00M".
                    DispatchEvent(new DownLoadEvent("DownLoading",
                        string.Format("{0}M/{1}M", (curdownLoad / 1024d/1024d/2d).ToString("0.00"),
                            (totalSize / 1024L/1024d/2d).ToString("0.00"))));
                    yield return new WaitForEndOfFrame();
                }
            }

            // Waits until every unit that did not fail has also been unpacked.
            while (finishNum < downLoadFiles.Count - errorNum)
            {
                LuaUtils.Log("wait undata");
                yield return new WaitForEndOfFrame();
            }


           
            // After an error checkPakage runs again and queues only files still missing from
            // unLocalDataLog. Without errors but with fewer finished than queued, the user is
            // asked to restart.
            if (errorNum > 0)
            {
                StartCoroutine(checkPakage());
                LuaUtils.Log("error continue download");
            }
            else if (finishNum < fileCount)
            {
                DispatchEvent(new DownLoadEvent("DownLoadFileFail", "请重新启动"));
            }
            else
            {
                checkUpdate();
            }
    }

    /// <summary>
    /// 载入lua
    /// </summary>
    public void loadData()
    {
        string dataPath = LuaUtils.DataPath; //游戏数据目录
        string resPath = LuaUtils.AppContentPath();
        string luaFileName = "lua_main.lua";

        // If lua_main.lua is already in DataPath, nothing is unpacked and StartGmae is sent at
        // once.
        if (!File.Exists(dataPath + luaFileName))
        {
            string url = string.Empty;
            if (Application.platform == RuntimePlatform.Android)
            {
                if (File.Exists(dataPath + "luabytes"))
                {
                    url = "file://" + dataPath + "luabytes";
                }
                else
                {
                    url = resPath + "luabytes";
                }
            }
            else
            {
                if (File.Exists(dataPath + "luabytes"))
                {
                    url = "file://" + dataPath + "luabytes";   
                }
                else
                {
                    url = "file://" + resPath + "luabytes";
                }

                
            }

            StartCoroutine(unLuaData(url));
        }
        else
        {
            DispatchEvent(new DownLoadEvent("StartGmae", string.Empty));
        }
    }


    public void checkClientStatus()
    {
        StartCoroutine(checkCStatus());
    }

    private IEnumerator checkCStatus()
    {
        string url = "http://status.example:8181/GetServerStatus?CLIENTTAG=client_android";
        using (WWW www = new WWW(url))
            {
                yield return www;
                // A failed request sets status 101. A status of 100 or more replaces
                // AppConst.WebUrl before any package or version request is built.
                if (www.error != null && !www.error.Equals(string.Empty))
                {
                    AppConst.ClientStatus = 101;
                }
                else
                {
                    AppConst.ClientStatus = int.Parse(www.text);
                }

                if (AppConst.ClientStatus >= 100)
                {
                    AppConst.WebUrl = "http://assets.example/";
                }
                LuaUtils.Log(AppConst.ClientStatus + "AppConst.ClientStatu");
                yield return 0;
            }
        // Runs after the status is set, whatever its value; a non-integer response makes int.Parse
        // throw, which ends the coroutine before this call.
        checkPakegeAll();
    }

    #region 资源加载
    public byte[] LoadLuaBytes(string filename)
    {
        return null;
    }


    /// <summary>
    /// 修改shader材质
    /// </summary>
    public void setFixShader(GameObject obj)
    {
        obj.AddComponent<FixShader>();
    }

    /// <summary>
    /// 回收预设对象
    /// </summary>
    /// <param name="obj"></param>
    public void ReturnObjectToPool(GameObject obj)
    {
        ResourceManager.Instance.ReturnObjectToPool(obj);
    }

    /// <summary>
    /// 设置预设回调
    /// </summary>
    /// <param name="back"></param>
    public LuaTable setLoadPreBack(Func<GameObject> back, String prefabName)
    {
        // An empty name falls back to the default list item prefab.
        if (prefabName == string.Empty)
        {
            prefabName = "ItemList/Base";
        }
        // The pooled object must carry a ScrollIndexCallback, whose Lua table is returned.
        var o = ResourceManager.Instance.GetObjectFromPool(back, prefabName, true);
        return o.transform.GetComponent<ScrollIndexCallback>().getLuaTable();
    }
 
    /// <summary>
    /// 载入预设
    /// </summary>
    public GameObject LoadPrefab(string abName, string assetName) 
    {
        // Example: "ui/login" becomes "prefabs_ui_login", which GetRealAssetPath turns into the
        // map key "prefabs_ui_login.unity3d".
        abName = abName.Replace("/", "_");
        abName = "prefabs_" + abName;
        GameObject prefab = LoadAsset<GameObject>(abName, assetName);
        return prefab;
    }

    /// <summary>
    /// 载入声音
    /// </summary>
    public AudioClip LoadAudio(string abName, string assetName)
    {
        // Audio bundles get no prefix; only '/' is replaced with '_'.
        abName = abName.Replace("/", "_");
        AudioClip audio = LoadAsset<AudioClip>(abName, assetName);
        return audio;
    }

    /// <summary>
    /// 载入图片
    /// </summary>
    public Sprite LoadTexture(string abName, string assetName)
    {
        // Only names under "Bg/" get their own bundle, for example "Bg/main" becomes
        // "textures_Bg_main". Every other sprite comes from the shared "textures" bundle.
        if (abName.StartsWith("Bg/", StringComparison.Ordinal))
        {
            abName = "textures_" + abName.Replace("/", "_");
        }
        else
        {
            abName = "textures";
        }
        Sprite texture = LoadAsset<Sprite>(abName, assetName);
        return texture;
    }

    public void UnloadUnusedAssets()
    {
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 载入图谱
    /// </summary>
    public SpriteAtlas LoadSpriteAtlas(string abName, string assetName)
    {
        // Example: "Icons/prop" becomes "textures_Icons_prop", splitting gives three parts, and
        // the atlas asset "Icons_prop" is loaded from the shared textures bundle. Four parts use
        // the last two; any other count returns null.
        abName = "textures_" + abName.Replace("/", "_");
        string[] parts = abName.Split('_');
        abName = "textures";
        SpriteAtlas atlas = null;
        if (parts.Length == 4)
        {
            atlas = LoadAsset<SpriteAtlas>(abName, parts[2] + "_" + parts[3]);
        }
        else if (parts.Length == 3)
        {
            atlas = LoadAsset<SpriteAtlas>(abName, parts[1] + "_" + parts[2]);
        }
        return atlas;
    }

    /// <summary>
    /// 异步加载预设
    /// </summary>
    public void LoadPrefabAsync(string abName, string assetName, Action<UnityEngine.Object> func)
    {
        abName = abName.Replace("/", "_");
        abName = "prefabs_" + abName;
        LoadAssetAsync<GameObject>(abName, assetName, func);
    }

    public void setMaterials(GameObject obj, Dictionary<string, string> materialNameS = null)
    {
        if (materialNameS != null)
        {
            // Includes inactive children. The dictionary maps a renderer GameObject's name to a
            // material path.
            SkinnedMeshRenderer[] rends = obj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer rend in rends)
            {
                if (materialNameS.ContainsKey(rend.gameObject.name))
                {
                    // Example: "role/mat/hero" loads asset "hero" from bundle
                    // "artres_role_mat_hero".
                    string[] materialName = materialNameS[rend.gameObject.name].Split('/');
                    string abName = materialNameS[rend.gameObject.name].Replace("/", "_");
                    Material rendMat = LoadAsset<Material>("artres_" + abName, materialName[materialName.Length - 1]);

                    List<Material> materialsReset = new List<Material>();
                    materialsReset.Add(rendMat);
                    // The renderer's whole material array is replaced by a single material.
                    rend.materials = materialsReset.ToArray();
                }
            }
        }
    }

    /// <summary>
    /// 异步加载场景
    /// </summary>
    /// <param name="sceneName"></param>
    public void LoadSceneAsync(SceneManager sc, string sceneName)
    {
        // Example: "Main/City" becomes "levels_main_city.unity3d"; the name is lowercased before
        // the suffix test.
        string abName = "levels_" + sceneName.Replace("/", "_");
        abName = abName.ToLower();
        LuaUtils.Log("加载场景" + abName);
        if (!abName.EndsWith(".unity3d", StringComparison.Ordinal))
        {
            abName += ".unity3d";
        }
        StartCoroutine(OnLoadScene(abName, sc, sceneName));
    }

    /// <summary>
    /// 载入字体
    /// </summary>
    public Font LoadFont(string abName, string assetName)
    {
        // Example: "ui/main" becomes "fonts_ui_main".
        abName = abName.Replace("/", "_");
        abName = "fonts_" + abName;
        Font prefab = LoadAsset<Font>(abName, assetName);
        return prefab;
    }
    #endregion

    #region 新的载入方式

    string GetRealAssetPath(string abName)
    {
       
        // Lowercases the name and adds ".unity3d". Names that contain '/' are returned unchecked
        // as full paths; others must be a file name in m_ManifestMap, or null is returned after
        // logging.
        abName = abName.ToLower();
        if (!abName.EndsWith(".unity3d"))
        {
            abName = abName +  ".unity3d";
        }
        if (abName.Contains("/"))
        {
            return abName;
        }
        string path = null;
        if (!m_ManifestMap.TryGetValue(abName, out path))
        {
            Logger.LogError("GetRealAssetPath Error:>>" + abName);
        }
        return path;
    }

    T LoadAsset<T>(string abName, string assetNames) where T : UnityEngine.Object
    {
        // Every call adds one reference to the bundle through GetAssetBundleInfo, so each load
        // must be matched by an unload call before the bundle can be released. An unresolved
        // bundle gives null.
        AssetBundleInfo bundleInfo = GetAssetBundleInfo(abName);
        if (bundleInfo == null)
        {
            return null;
        }
     
        T result = bundleInfo.m_AssetBundle.LoadAsset<T>(assetNames);
        return result;
    }

    UnityEngine.Object[] LoadAsset(string abName, string[] assetNames)
    {
        // Like the generic overload, one call adds one reference to the bundle regardless of how
        // many assets it returns.
        AssetBundleInfo bundleInfo = GetAssetBundleInfo(abName);

        UnityEngine.Object[] result = new UnityEngine.Object[assetNames.Length];
        for (int i = 0; i < assetNames.Length; i++)
        {
            result[i] = bundleInfo.m_AssetBundle.LoadAsset(assetNames[i]);
        }
        return result;
    }

    AssetBundleInfo GetAssetBundleInfo(string abName)
    {
        // Tested before GetRealAssetPath lowercases the name, because the test is case-sensitive.
        bool isIcon = abName.IndexOf("textures_Icons") >= 0;
        abName = GetRealAssetPath(abName);
        if (abName == null && isIcon)    //载入不到图标Icon 采用默认的
        {
            // An icon bundle missing from the manifest falls back to the default prop icon bundle.
            abName = GetRealAssetPath("textures_Icons_prop_icon");
        }
        if (abName == null)
        {
            return null;
        }
        AssetBundleInfo bundleInfo = null;
        if (!m_LoadedAssetBundles.TryGetValue(abName, out bundleInfo))
        {
            bundleInfo = LoadAssetBundle(abName);
        }
        // Counts this use of the bundle; a newly loaded bundle gets its first reference here.
        bundleInfo.m_ReferencedCount++;
        return bundleInfo;
    }

    AssetBundleInfo LoadAssetBundle(string abName)
    {
        // Direct dependencies are loaded first, depth first, and each gains one reference for this
        // bundle. They are recorded in m_Dependencies so unloading this bundle releases them.
        string[] dependencies = m_AssetBundleManifest.GetDirectDependencies(abName);
        if (dependencies.Length > 0)
        {
            foreach (string item in dependencies)
            {
                AssetBundleInfo ABInfo = null;
                if (m_LoadedAssetBundles.TryGetValue(item, out ABInfo))
                {
                    ABInfo.m_ReferencedCount += 1;
                }
                else
                {
                    ABInfo = LoadAssetBundle(item);
                    ABInfo.m_ReferencedCount += 1;
                }
            }
            m_Dependencies.Add(abName, dependencies);
        }

        // A downloaded bundle in DataPath is preferred over the packaged one in streaming assets.
        string uri =LuaUtils.DataPath+ abName;
        if (!File.Exists(uri))
        {
            uri = Application.streamingAssetsPath + "/" + abName;
        }
        AssetBundle assetObj = AssetBundle.LoadFromFile(uri);

        AssetBundleInfo assetBundle = new AssetBundleInfo(assetObj);
        // Registered without a reference; the caller adds the counts it needs.
        m_LoadedAssetBundles.Add(abName, assetBundle);
        return assetBundle;
    }

    void LoadAssetAsync<T>(string abName, string assetName, Action<UnityEngine.Object> func) where T : UnityEngine.Object
    {
        // An unknown name resolves to null here, and OnLoadAsset then calls the callback with
        // null.
        abName = GetRealAssetPath(abName);
        LoadAssetRequest request = new LuaLoadAssetRequest()
        {
            abName = abName,
            assetType = typeof(T),
            assetName = assetName,
            luaFunc = func
        };
        StartCoroutine(AddLoadRequest(request));
    }

    /// <summary>
    /// 异步加载资源 
    /// </summary>
    public void LoadAssetAsync(string abName, string assetName, Action<UnityEngine.Object> func)
    {
        // assetType is null here, so the asset is looked up by name alone.
        abName = GetRealAssetPath(abName);
        LoadAssetRequest request = new LuaLoadAssetRequest()
        {
            abName = abName,
            assetType = null,
            assetName = assetName,
            luaFunc = func
        };
        StartCoroutine(AddLoadRequest(request));
    }

    IEnumerator AddLoadRequest(LoadAssetRequest request)
    {
        // Only the coroutine that set m_Loading drains the queue, so requests are served strictly
        // one after another in arrival order.
        if (m_Loading)
        {
            m_LoadQueue.Enqueue(request);
        }
        else
        {
            m_Loading = true;
            yield return StartCoroutine(OnLoadAsset(request));
            //处理排队请求
            while (m_LoadQueue.Count > 0)
            {
                LoadAssetRequest r = m_LoadQueue.Dequeue();
                yield return StartCoroutine(OnLoadAsset(r));
            }
            // Cleared only after the queue is empty, including requests queued while earlier ones
            // were still loading.
            m_Loading = false;
        }
    }

    IEnumerator OnLoadComplete(AssetBundleInfo bundleInfo,LoadAssetRequest req)
    {
        UnityEngine.Object result = null;
        AssetBundle ab = bundleInfo.m_AssetBundle;
        // Each async load adds one reference to the bundle, matching the synchronous path.
        bundleInfo.m_ReferencedCount++;
        string assetName = req.assetName;
        AssetBundleRequest request = ab.LoadAssetAsync(assetName, req.assetType);
        yield return request;
        result = request.asset;
        req.DoLoadCallback(result);
    }

    IEnumerator OnLoadAsset(LoadAssetRequest request)
    {
        string abName = request.abName;
        AssetBundleInfo bundleInfo = null;
        if (abName == null)
        {
            request.DoLoadCallback(null);
            yield break;
        }
        // A bundle not yet open is loaded asynchronously, along with its dependencies, before the
        // asset is requested.
        if (!m_LoadedAssetBundles.TryGetValue(abName, out bundleInfo))
        {
            yield return StartCoroutine(OnLoadAssetBundle(abName));
            bundleInfo = m_LoadedAssetBundles[abName];
        }
        yield return StartCoroutine(OnLoadComplete(bundleInfo, request));
    }


    IEnumerator OnLoadScene(string abName, SceneManager sc,String sceneName)
    {
        // abName is used only to build the file URL; the bundle is registered under the scene name
        // instead.
        string uri = string.Empty;
        string downLoadStr = LuaUtils.DataPath + abName;
        if (Application.platform == RuntimePlatform.Android)
        {
            if (!File.Exists(downLoadStr))
            {
                uri = LuaUtils.AppContentPath() + abName;
            }
            else
            {
                uri = "file://" + downLoadStr;
            }
        }
        else
        {
            if (!File.Exists(downLoadStr))
            {
                uri = "file://" + LuaUtils.AppContentPath() + abName;
            }
            else
            {
                uri = "file://" + downLoadStr;
            }
        }

        AssetBundleInfo bundleInfo = null;
        abName = sceneName + "_scenes";
        // An already loaded scene bundle is not loaded again; the scene callback runs at once.
        if (m_LoadedAssetBundles.TryGetValue(abName, out bundleInfo))
        {
            if (sc != null)
            {
                sc.onLoadScene(sceneName);
            }
            yield break;
        }

        using (WWW www = new WWW(uri))
        {
            yield return www;
            if (www.error == null)
            {
                AssetBundle ab = www.assetBundle;
                if (sc != null)
                {
                    // The scene callback runs before the bundle is registered below.
                    sc.onLoadScene(sceneName);
                }
                bundleInfo = new AssetBundleInfo(ab);
                // Starts with one reference, which unScene removes.
                bundleInfo.m_ReferencedCount++;
                m_LoadedAssetBundles.Add(abName, bundleInfo);
            }
            else
            {
                LuaUtils.LogError("load error:" + www.error);
            }
        }
    }
    
    public void unScene(String sceneName,bool isThorough)
    {
        AssetBundleInfo bundleInfo = null;
        String abName = sceneName + "_scenes";
        m_LoadedAssetBundles.TryGetValue(abName, out bundleInfo);
        if (bundleInfo == null)
        {
            return;
        }
        // Unloads when the count drops to zero or below. isThorough is passed to
        // AssetBundle.Unload, where true also destroys objects loaded from the bundle.
        bundleInfo.m_ReferencedCount--;
        if (bundleInfo.m_ReferencedCount <= 0)
        {
            bundleInfo.m_AssetBundle.Unload(isThorough);
            m_LoadedAssetBundles.Remove(abName); //移除
        }

    }

    public void loadTextureResRes()
    {
        // Adds one reference to the shared textures bundle without loading an asset, which keeps
        // its count above zero while other texture references are released.
        GetAssetBundleInfo("textures.unity3d");

    }

    IEnumerator OnLoadScene(string abName, Action<string> act)
    {
        string uri = "file://" + LuaUtils.AppContentPath() + abName;
        if (Application.platform == RuntimePlatform.Android)
        {
            uri = LuaUtils.AppContentPath() + abName;
        }
        LuaUtils.Log("加载场景资源路径" + uri);
        using (WWW www = new WWW(uri))
        {
            yield return www;
            if (www.error == null)
            {
                AssetBundle ab = www.assetBundle;
                AssetBundleInfo bundleInfo = new AssetBundleInfo(ab);
                bundleInfo.m_ReferencedCount++;
                abName += "_scenes";
                LuaUtils.Log("加载场景" + abName);
                m_LoadedAssetBundles.Add(abName, bundleInfo);
                // The callback receives "ok" only on success; on error it is not called.
                act("ok");
            }
            else
            {
                LuaUtils.LogError(www.error);
            }
        }
    }

    IEnumerator OnLoadAssetBundle(string abName)
    {
        AssetBundle assetObj = null;
        AssetBundleCreateRequest loadRequest = null;
        // Async counterpart of LoadAssetBundle. Dependencies are recorded before they load, and
        // each missing one is loaded through a nested coroutine before this bundle's own load
        // starts.
        string[] dependencies = m_AssetBundleManifest.GetDirectDependencies(abName);
        if (dependencies.Length > 0)
        {
            m_Dependencies.Add(abName, dependencies);
            for (int i = 0; i < dependencies.Length; i++)
            {
                string depName = dependencies[i];
                AssetBundleInfo bundleInfo = null;
                if (m_LoadedAssetBundles.TryGetValue(depName, out bundleInfo))
                {
                    bundleInfo.m_ReferencedCount++;
                }
                else
                {
                    yield return StartCoroutine(OnLoadAssetBundle(depName));
                    m_LoadedAssetBundles[depName].m_ReferencedCount++;
                }
            }
        }
        // A downloaded bundle in DataPath wins over the packaged copy.
        string uri = LuaUtils.DataPath + abName;
        if (!File.Exists(uri))
        {
            uri = Application.streamingAssetsPath + "/" + abName;
        }
        loadRequest = AssetBundle.LoadFromFileAsync(uri);
        yield return loadRequest;
        assetObj = loadRequest.assetBundle;
        Logger.LogAssert(assetObj != null, string.Format("load AssetBundle: {0} fialed", abName));
        // Registered with no reference; GetAssetBundleInfo or OnLoadComplete adds the counts.
        m_LoadedAssetBundles.Add(abName, new AssetBundleInfo(assetObj));
    }
    #endregion

    #region 资源卸载
    public void UnloadTexture(string abName,bool isThorough = false)
    {
        // Only "Bg/" texture bundles are released here, mirroring LoadTexture; the shared textures
        // bundle is never released through this method.
        if (abName.StartsWith("Bg/", StringComparison.Ordinal))
        {
            abName = abName.Replace("/", "_");
            abName = "textures_" + abName;
            UnloadAssetBundle(abName, isThorough);
        }
    }

    public void UnloadAudio(string abName, bool isThorough = false)
    {
        abName = abName.Replace("/", "_");
        UnloadAssetBundle(abName, isThorough);
    }

    public void UnloadPrefab(string abName, bool isThorough = false)
    {
        abName = abName.Replace("/", "_");
        abName = "prefabs_" + abName;
        UnloadAssetBundle(abName, isThorough);
    }

    public void UnLoadFont(string abName, bool isThorough = false)
    {
        abName = abName.Replace("/", "_");
        abName = "fonts_" + abName;
        UnloadAssetBundle(abName, isThorough);
    }

    void UnloadAssetBundle(string abName, bool isThorough = false)
    {
        // Uses the same name mapping as loading, so the key matches the entry created by the
        // loaders.
        abName = GetRealAssetPath(abName);
        UnloadAssetBundleInternal(abName, isThorough);
    }

    void UnloadDependencies(string abName, bool isThorough)
    {
        string[] dependencies = null;
        // Bundles loaded without dependencies have no entry and release nothing further.
        if (!m_Dependencies.TryGetValue(abName, out dependencies))
            return;
        foreach (var dependency in dependencies)
        {
            // Each dependency loses the one reference it gained when this bundle was loaded, and
            // may unload in turn, recursively.
            UnloadAssetBundleInternal(dependency, isThorough);
        }
        m_Dependencies.Remove(abName);
    }

    void UnloadAssetBundleInternal(string abName, bool isThorough)
    {
        AssetBundleInfo bundleInfo = null;
        m_LoadedAssetBundles.TryGetValue(abName, out bundleInfo);
        if (bundleInfo == null)
        {
            return;
        }

        // Example: A depends on B; loading A once gives A 1 and B 1. One unload of A drops A to 0
        // and unloads it, then drops B to 0 and unloads B.
        bundleInfo.m_ReferencedCount--;
        if (bundleInfo.m_ReferencedCount <= 0)
        {
            bundleInfo.m_AssetBundle.Unload(isThorough);
            m_LoadedAssetBundles.Remove(abName); //移除
            UnloadDependencies(abName, isThorough);
        }

    }
    #endregion
    #region 事件
    /// <summary>
    /// 增加事件监听
    /// </summary>
    /// <param name="eventType">事件类型</param>
    /// <param name="listener">事件方法</param>
    public void AddEventListener(string eventType, Action<Event> listener)
    {
        if (m_eventDispatcher != null)
        {
            m_eventDispatcher.AddEventListener(eventType, listener);
        }
    }

    /// <summary>
    /// 派发事件
    /// </summary>
    /// <param name="eventObject">事件对象</param>
    public void DispatchEvent(Event eventObject)
    {
        if (m_eventDispatcher != null)
        {
            m_eventDispatcher.DispatchEvent(eventObject);
        }
    }

    /// <summary>
    /// 是否存在监听
    /// </summary>
    /// <param name="eventType">事件类型</param>
    /// <param name="listener">事件方法</param>
    public bool HasEventListener(string eventType, Action<Event> listener)
    {
        if (m_eventDispatcher != null)
        {
            return m_eventDispatcher.HasEventListener(eventType, listener);
        }
        return false;
    }

    /// <summary>
    /// 移除事件监听
    /// </summary>
    /// <param name="eventType">事件类型</param>
    /// <param name="listener">事件方法</param>
    public void RemoveEventListener(string eventType, Action<Event> listener)
    {
        if (m_eventDispatcher != null)
        {
            m_eventDispatcher.RemoveEventListener(eventType, listener);
        }
    }
    #endregion

    /// <summary>
    /// 清除引用
    /// </summary>
    public void Clear()
    {
        // Unloads every open bundle, including the root manifest bundle, destroying their loaded
        // objects; the map and dependency records are then emptied and all listeners removed.
        foreach (var keyValue in m_LoadedAssetBundles)
        {
            if (!keyValue.Value.m_AssetBundle.IsNull())
            {
                keyValue.Value.m_AssetBundle.Unload(true);
            }
        }
        m_LoadedAssetBundles.Clear();
        m_Dependencies.Clear();
        if (m_eventDispatcher != null)
        {
            m_eventDispatcher.RemoveAllEventListeners();
        }
    }
}
