/*
 * Keeps a loaded AssetBundle with a reference count starting at zero, and describes a pending
 * asset load whose result reaches a C# or Lua delegate through the overridden DoLoadCallback,
 * which clears the delegate after calling it.
 */
using UnityEngine;
using System;

/// <summary>
/// AssetBundleInfo
///    AssetBundle Extend 
/// </summary>
class AssetBundleInfo
{
	public AssetBundle m_AssetBundle;
	public int m_ReferencedCount;

	public AssetBundleInfo(AssetBundle assetBundle)
	{
		m_AssetBundle = assetBundle;
		m_ReferencedCount = 0;
	}
}

class LoadAssetRequest
{
	internal string abName;
	internal Type assetType;
	internal string assetName;
	internal virtual void DoLoadCallback(UnityEngine.Object result) { }
}

class CSLoadAssetRequest:LoadAssetRequest
{
	internal Action<UnityEngine.Object> sharpFunc;
	internal override void DoLoadCallback(UnityEngine.Object result)
	{
		sharpFunc(result);
		sharpFunc = null;
	}
}

class LuaLoadAssetRequest : LoadAssetRequest
{
	internal Action<UnityEngine.Object> luaFunc;
	internal override void DoLoadCallback(UnityEngine.Object result)
	{
		// The null check makes a repeated callback do nothing, because luaFunc is cleared after
		// its first call.
		if (luaFunc != null)
		{
			luaFunc(result);
			luaFunc = null;
		}
	}
}
