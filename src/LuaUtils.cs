using UnityEngine;

/// <summary>
/// 常用工具: the player's folders and logging, as the game and Lua use them.
/// </summary>
public static class LuaUtils
{
    /// <summary>
    /// 游戏数据目录: where downloads and unpacked resources go.
    /// </summary>
    public static string DataPath
    {
        get { return Application.persistentDataPath + "/"; }
    }

    /// <summary>
    /// 包内资源目录 (StreamingAssets); on Android it is read with WWW.
    /// </summary>
    public static string AppContentPath()
    {
        return Application.streamingAssetsPath + "/";
    }

    /// <summary>
    /// 临时目录
    /// </summary>
    public static string tempPath
    {
        get { return Application.temporaryCachePath + "/"; }
    }

    public static bool IsWifi
    {
        get { return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork; }
    }

    public static void Log(string str)
    {
        Debug.Log(str);
    }

    public static void LogError(object str)
    {
        Debug.LogError(str);
    }
}
