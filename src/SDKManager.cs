using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class SDKManager : MonoBehaviour {

    #region 安卓网关原生调用库方法定义

    [DllImport("gangaOnlineUnityHelper", EntryPoint = "login")]
    private static extern void login(IntPtr context,string customParams);

    [DllImport("gangaOnlineUnityHelper", EntryPoint = "logout")]
    private static extern void logout(IntPtr context,string customParams);

    [DllImport("gangaOnlineUnityHelper", EntryPoint = "exit")]
    private static extern void exit(IntPtr context,string gameObject,string listener);
    /// <summary>
    /// 设置登录监听( 在调用 login(Object gameobject,String method) 之前调用)
    /// </summary>
    /// <param name="context"></param>
    /// <param name="gameObject"></param>
    /// <param name="listener"></param>
    [DllImport("gangaOnlineUnityHelper", EntryPoint = "setLoginListener")]
    private static extern void setLoginListener(IntPtr context,string gameObject,string listener);

    [DllImport("gangaOnlineUnityHelper", EntryPoint = "pay")]
    private static extern void pay(IntPtr context,string gameObject,int unitPrice, string unitName, int count, string callBackInfo, string callBackUrl, string payResultListener);

    /// <summary>
    /// 设置角色信息
    /// </summary>
    /// <param name="context"></param>
    /// <param name="roleId"></param>
    /// <param name="roleLevel"></param>
    /// <param name="zoneId"></param>
    /// <param name="zoneName"></param>
    [DllImport("gangaOnlineUnityHelper", EntryPoint = "setRoleData")]
    private static extern void setRoleData(IntPtr context,string roleId,string roleName,string roleLevel,string zoneId,string zoneName);
    [DllImport("gangaOnlineUnityHelper", EntryPoint = "setData")]
    private static extern void setData(IntPtr context, string key,string value);
    #endregion

    #region IOS库

    [DllImport("__Internal", EntryPoint = "onCreate_listener")]
    private static extern void onCreate_listener(IntPtr context,string gameObject,string listener);
    #endregion
    #region Gets 但前使用情况
    public static bool SDK_AIBEI
    {
        get
        {
            return false;
        }
    }

    public static bool XQGJ_WXL
    {
        get
        {
            return false;
        }
    }

    public static bool ANDROID_XIAOQI
    {
        get
        {
            return false;
        }
    }
    public static bool ANDROID_YIJIE_SANXIANG
    {
        get
        {
            return false;
        }
    }

    public static bool IOS_XIAOQI
    {
        get
        {
            return false;
        }
    }

    public static bool ANDROID_YIJIE
    {
        get
        {
            return true;
        }
    }

    public static bool IOS_YIJIE
    {
        get
        {
            return false;
        }
    }
    #endregion

    private static string LoginResultEvent = "loginResult";
    private static string LoginOutResultEvent = "loginOutResult";
    private static string PlayResultEvent = "playResult";

	void Start () {
		    
	}
    #region 充值sdk
    /// <summary>
    /// 安卓充值接口
    /// </summary>
    /// <param name="parames"></param>
    public void playerSdkPay(string parames)
    {
        string[] s=parames.Split(',');
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        int count = int.Parse(s[2]);
        int unitPrice = int.Parse(s[0]);
        string unitName = s[1];
        string callBackInfo = s[3];
#if UNITY_ANDROID
        pay(jo.GetRawObject(), "SDKManager", unitPrice, unitName, count, callBackInfo, string.Empty, "payBack");
#endif
		LuaUtils.Log("调用playerPay");
    }

    /// <summary>
    /// 余吉登录起动
    /// </summary>
    public void LoginGameSDK()
    {
#if UNITY_ANDROID
        YijieLogin();
#endif
    }
    /// <summary>
    /// 余吉登出启动
    /// </summary>
    public void LoginOutGameSDK()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
#if UNITY_ANDROID
        logout(jo.GetRawObject(), "LoginOut");
#endif
    }

    /// <summary>
    /// 游戏 退出sdk （勿点接口） 非安卓游戏不建议主动调用
    /// </summary>
    public static void ExitGameSdk()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
#if UNITY_ANDROID
        exit(jo.GetRawObject(), "SDKManager","SDKExitResult");
#endif
    }

    /// <summary>
    /// 余吉初始化sdk方法
    /// </summary>
    public static void initSdk()
    {
    }

	/// <summary>
	/// 余吉sdk 初始化回复返回
	/// </summary>
	/// <param name="result">Result.</param>
	public static void InitResponse( string result ){
		Debug.Log("------------InitResponse="+result);
	}

    /// <summary>
    /// 游戏 退出sdk的返回 （勿点接口） 非安卓游戏不建议主动调用
    /// </summary>
    public void SDKExitResult()
    {
        LuaUtils.Log("退出sdk");
        AssetsManager.getInstance().DispatchEvent(new SDKEvent(SDKEvent.LoginOutResult));
    }

    /// <summary>
    /// 游戏 登陆sdk的返回 （勿点接口） 非安卓游戏不建议主动调用
    /// </summary>
    /// <param name="parames">安卓回传的参数</param>
    public void LoginResult(string parames)
    {
        LuaUtils.Log("登陆参数返回"+parames);
        AssetsManager.getInstance().DispatchEvent(new SDKEvent(SDKEvent.LoginResult, parames));
    }

    /// <summary>
    /// 余吉上传角色数据接口 传逗号分开的值
    /// </summary>
    /// <param name="roleDatas">Role datas.</param>
    public void upLoadRoleData(string roleDatas)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        string[] roleData = roleDatas.Split(',');
#if UNITY_ANDROID
        setRoleData(jo.GetRawObject(), roleData[0], roleData[1], roleData[2], roleData[3], roleData[4]);
#endif
    }

	/// <summary>
	/// 余吉存储数据接口
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="jsonValue">Json value.</param>
	public void setGameData( string key ,string jsonValue ){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		#if UNITY_ANDROID
		setData(jo.GetRawObject(), key ,jsonValue);
		#endif
	}
    #endregion
	/// <summary>
	/// 充值结果
	/// </summary>
	public void payBack(string backInfo)
	{
		Debug.Log("充值回调"+backInfo);
		AssetsManager.getInstance().DispatchEvent(new SDKEvent(SDKEvent.PlayResult, backInfo));
	}

	IEnumerator uploadIosPay(string url){
		using (WWW www = new WWW(url))
		{
			yield return www;
			if (www.error != null && !www.error.Equals(string.Empty))
			{
				Debug.LogError("upload iosPlay error:" + www.error);
			}
		}
	}



	/// <summary>
	/// 余吉登录接口。
	/// </summary>
	public void YijieLogin(){
		Debug.Log("login 0");
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			Debug.Log("login 1");
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				//设置登录结果回调及参数
				#if UNITY_ANDROID
				setLoginListener(jo.GetRawObject(), "SDKManager", "LoginResult");
				#endif
				Debug.Log("setloginlistener");
				//调用登录
				#if UNITY_ANDROID
				login(jo.GetRawObject(), "Login");
				#endif
				Debug.Log("login 2");
			}
		}
		Debug.Log("易接登录接口调用完毕");
	}


}
