/*
 * Hosts an xLua environment and resolves Lua files from an ordered list of "dir/?" patterns. Awake
 * creates the environment and registers LoadLuaFile as a custom loader, so require goes through
 * ReadFile and FindFile. InitStart, called after AddComponent, sets up the paths, runs require
 * 'main' and then starts a CoroutineBehaviour on the same environment. Update ticks the
 * environment every frame.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Text;
using XLua;
using System;
using System.Runtime.InteropServices;

public class LuaManager : MonoBehaviour {

	private LuaEnv luavm;
	private CoroutineBehaviour loop;

    public const string LuaKey = "PLACEHOLDER_KEY";
    public const string LuaKeyCopy = "PLACEHOLDER_KEY";
    protected List<string> searchPaths = new List<string>();

    void Awake()	{
		luavm = new LuaEnv ();
		luavm.AddLoader ( new LuaEnv.CustomLoader( LoadLuaFile ) );
		OpenLibs ();
	}

	public void InitStart()	{
		
		InitLuaPath ();
		// Paths must be set before main is required, because the loader searches them. The looper
		// starts only after main has run.
		StartMain ();
		StartLooper ();
	}

	void Update()	{
		if (luavm != null) {
			luavm.Tick ();
		}
	}

	void StartLooper()
	{
		loop = gameObject.AddComponent<CoroutineBehaviour>();   
		loop.luaEnv = luavm;
		loop.StartLoop();
    }

    void StartMain()
    {
        luavm.DoString("require 'main'", "chunk");
    }

    void OpenLibs()
    {
    }

    void InitLuaPath()
    {
		AddSearchPath(LuaConst.luaDir, false);
		// front=true puts luaResDir ahead of luaDir, giving the list [luaResDir/?, luaDir/?].
		AddSearchPath(LuaConst.luaResDir, true);
    }
    #region lua path manager
    /// <summary>
    /// Normalises slashes, ensures a trailing slash and appends "?". For example, "C:\lua" becomes
    /// "C:/lua/?", and an empty string becomes just "?".
    /// </summary>
    private string ToPackagePath(string path) {
        StringBuilder sb = new StringBuilder();
        sb.Append(path);
        sb.Replace('\\', '/');
        if (sb.Length > 0 && sb[sb.Length - 1] != '/') {
            sb.Append('/');
        }
        sb.Append("?");
        return sb.ToString();
    }

    public void RemoveSeachPath(string fullPath) {
        // Only rooted paths are accepted here, although AddSearchPath takes any path.
        if (!Path.IsPathRooted(fullPath)) {
            throw new LuaException(fullPath + " is not a full path");
        }
        fullPath = ToPackagePath(fullPath);
        RemoveSearchPath(fullPath);
    }

    public byte[] DoFile(string filename) {
        byte[] buffer = ReadFile(filename);
        luavm.DoString(buffer, "chunk");
        return buffer;
    }

    public bool AddSearchPath(string path, bool front = false) {
        path = ToPackagePath(path);
        int index = searchPaths.IndexOf(path);
        // A duplicate returns false and keeps its existing position.
        if (index >= 0) {
            return false;
        }
        if (front) {
            searchPaths.Insert(0, path);
        }
        else {
            searchPaths.Add(path);
        }
        return true;
    }

    /// <summary>
    /// Expects a pattern already converted by ToPackagePath. RemoveSeachPath does that conversion
    /// first.
    /// </summary>
    public bool RemoveSearchPath(string path) {
        int index = searchPaths.IndexOf(path);
        if (index >= 0) {
            searchPaths.RemoveAt(index);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Produces a leading ';' and a ';' after each entry. For example, [a/?, b/?] gives
    /// ";a/?;b/?;".
    /// </summary>
    public string GetPackagePath() {
        StringBuilder sb = new StringBuilder();
        sb.Append(";");
        for (int i = 0; i < searchPaths.Count; i++) {
            sb.Append(searchPaths[i]);
            sb.Append(';');
        }
        return sb.ToString();
    }

    /// <summary>
    /// 查找文件路径
    /// </summary>
    /// <param name="fileName"></param>
    /// <returns></returns>
    public string FindFile(string fileName) {
        // An empty name returns empty, while a name found on no path returns null.
        if (fileName == string.Empty) {
            return string.Empty;
        }
        bool rooted = false;
        if (Path.IsPathRooted(fileName)) {
            rooted = true;
        }
        // ".lua" is added before the rooted check, so rooted names get it too.
        if (!fileName.EndsWith(".lua")) {
            fileName = fileName + ".lua";
        }
        if (rooted) {
            return fileName;
        }

        string fullPath = null;

        for (int i = 0; i < searchPaths.Count; i++) {
            // Fills "?" with the name and tries the patterns in list order. For example,
            // "D:/g/lua/?" becomes "D:/g/lua/lua_ui_main.lua".
            fullPath = searchPaths[i].Replace("?", fileName);
            if (File.Exists(fullPath)) {
                return fullPath;
            }
        }
        return null;
    }

    public virtual byte[] ReadFile(string fileName) {
        // Maps module names to flat file names. For example, "UI.Main" becomes "lua_ui_main", and
        // FindFile then adds ".lua".
        fileName = "lua_"+fileName.Replace(".", "_").ToLower() ;
        string fullpath = FindFile(fileName);
        byte[] buffer = null;
        // Returns null when no file was found.
        if (!string.IsNullOrEmpty(fullpath) && File.Exists(fullpath)) {
            buffer = File.ReadAllBytes(fullpath);
        }
        return buffer;
    }
    #endregion

    /// <summary>
    /// lua gc ，一般用不上
    /// </summary>
    public void LuaGC()
    {
        luavm.GC();
    }
    /// <summary>
    /// 清除游戏
    /// </summary>
    public void Close(){
        // Clears only the search paths, after which non-rooted names no longer resolve.
        searchPaths.Clear();
        Logger.Log("LuaManager was destroy");
    }
    // 自定义luaEnv查找路径
    byte[] LoadLuaFile(ref string filename){
        // Leaves filename unchanged, so the name reported to xLua stays as required.
        return ReadFile(filename);
    }
}
