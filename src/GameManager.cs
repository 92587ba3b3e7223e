/*
 * Sets up the game at startup and holds scene-wide helpers. Awake publishes the instance through
 * getInstance and runs Initialize. Initialize locates the AssetsManager, attaches a LuaManager,
 * keeps the screen awake, caps the frame rate at 30 and starts the Lua main script. Other members
 * pass viewport bounds to particle materials, fetch a URL with a one-shot callback, and destroy a
 * fixed set of named manager objects on Clear. OnDestroy closes the LuaManager.
 */
using UnityEngine;
using System.Collections;
using XLua;

[LuaCallCSharp]
public class GameManager : MonoBehaviourBase {
    private LuaManager luaMgr;
    private AssetsManager assetsMgr;
    protected static bool initialize = false;
    public const string ManagerKey = "PLACEHOLDER_KEY";
    public const string ManagerKeyCopy = "PLACEHOLDER_KEY";
    /// <summary>
    /// Set only in Awake, so getInstance returns null until a GameManager has awoken, and a later
    /// Awake overwrites it.
    /// </summary>
    static GameManager instance;
    public GameManager()
        : base() { }
    public static GameManager getInstance()
    {
        return instance;
    }
    void Awake()
    {
        instance = this;
        Initialize();
    }
    /// <summary>
    /// 初始化游戏管理器
    /// </summary>
    public void Initialize()
    {
        assetsMgr = AssetsManager.getInstance();
        // Falls back to a scene object named "AssetsManager" when the singleton is not set yet.
        // Find returns null if no such object exists, and then the next line throws.
        if (assetsMgr == null)
        {
            GameObject AO = GameObject.Find("AssetsManager");
            assetsMgr = AO.GetComponent(typeof(AssetsManager)) as AssetsManager;
        }

        // Unity runs Awake during AddComponent on an active object, so the LuaManager builds its
        // Lua environment before InitStart uses it below.
        luaMgr = gameObject.AddComponent(typeof(LuaManager)) as LuaManager;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 30;
        LuaUtils.Log("初始化game");
        luaMgr.InitStart();
        // Static, so it stays true across GameManager instances once any Initialize has loaded
        // main.
        initialize = true;
    }

	public void setParticleView(RectTransform viewport,GameObject obj)
	{
		Vector3[] fourCornersArray = new Vector3[4];

		// GetWorldCorners fills bottom-left, top-left, top-right, bottom-right, so index 0 is the
		// minimum and index 2 the maximum. For example, corners (0,0),(0,5),(10,5),(10,0) give min
		// (0,0) and max (10,5).
		viewport.GetWorldCorners(fourCornersArray);
		float minX = fourCornersArray [0].x;
		float minY = fourCornersArray [0].y;
		float maxX = fourCornersArray [2].x;
		float maxY = fourCornersArray [2].y;

		Renderer[] rs = obj.GetComponentsInChildren<Renderer>();
		foreach(Renderer r in rs)
		{
			// Renderer.material gives this renderer its own material instance, so the bounds do
			// not change the shared material.
			Material mat = r.material;
			mat.SetFloat("_MinX", minX);
			mat.SetFloat("_MinY", minY); 

			mat.SetFloat("_MaxX", maxX);
			mat.SetFloat("_MaxY", maxY); 
		}
	}

    public void getPostData(System.Action<string> back, string url)
    {
		// Only one callback is held. Calling again before a response arrives replaces it, and the
		// first request to finish without error uses it.
		wwwback = back;
		StartCoroutine( IEData(url) );
    }

	System.Action<string> wwwback;
	IEnumerator IEData(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		// On error the callback is not called and stays stored.
		if (www.error != null) {
			Logger.Log(www.error);
			yield break;
		}
		if (wwwback != null) {
			wwwback(www.text);
			// Cleared so the callback runs at most once.
			wwwback = null;
		}
	}
    /// <summary>
    /// 退出游戏
    /// </summary>
    public void exitGame()
    {
        Application.Quit();
    }
    /// <summary>
    /// 清除游戏
    /// </summary>
    public void Clear()
    {
        // 清除socket
        GameObject S = GameObject.Find("Socket");
        if(S!=null){
            SocketClient SS = S.GetComponent(typeof(SocketClient)) as SocketClient;
            // Closes the socket only while it is connected. The object is destroyed either way.
            if(SS != null && SS.isConnected()){
                SS.Closed();
            }
            Destroy(S);
        }
        // 清除sdk
        GameObject SDK = GameObject.Find("SDKManager");
        if(SDK!=null){
            GameManager SDKM = SDK.GetComponent(typeof(GameManager)) as GameManager;
            // Skips this instance so Clear does not call itself.
            if(SDKM != null && SDKM != this){
                SDKM.Clear();
            }
            Destroy(SDK);
        }
        // 清除poolmanager
        GameObject PT = GameObject.Find("PoolManager");
        if(PT!=null){
            GameManager PTM = PT.GetComponent(typeof(GameManager)) as GameManager;
            if(PTM != null && PTM != this){
                PTM.Clear();
            }
            Destroy(PT);
        }
        // 清除toast
        GameObject Toast = GameObject.Find("ToastManager");
        if(Toast!=null){
            GameManager ToastM = Toast.GetComponent(typeof(GameManager)) as GameManager;
            if(ToastM != null && ToastM != this){
                ToastM.Clear();
            }
            Destroy(Toast);
        }
        // 清除luamanager
        GameObject LM = GameObject.Find("LuaManager");
        if(LM!=null){
            GameManager LMM = LM.GetComponent(typeof(GameManager)) as GameManager;
            if(LMM != null && LMM != this){
                LMM.Clear();
            }
            Destroy(LM);
        }
        // 清除gamemanager
        GameObject QuickUnity = GameObject.Find("QuickUnity");
        if(QuickUnity!=null){
            GameManager QMM = QuickUnity.GetComponent(typeof(GameManager)) as GameManager;
            if(QMM != null && QMM != this){
                QMM.Clear();
            }
            // Unity defers Destroy to the end of the frame, so the scene step below still runs
            // even when this GameManager sits on QuickUnity.
            Destroy(QuickUnity);
        }

        // 清除scempemanager
        GameObject SGM = GameObject.Find("SceneManager");
        if(SGM!=null){
            GameManager SGMM = SGM.GetComponent(typeof(GameManager)) as GameManager;
            if(SGMM != null && SGMM != this){
                SGMM.Clear();
            }
            Destroy(SGM);
        }
    }

    /// <summary>
    /// 当销毁时释放资源
    /// </summary>
    void OnDestroy()
    {
        // luaMgr is null if Initialize stopped before adding it.
        if (luaMgr != null) luaMgr.Close();
        Logger.Log("GameManager was destroyed");
    }
}
