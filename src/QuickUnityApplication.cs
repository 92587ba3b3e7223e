/*
 * Bootstraps the game: it sets up DOTween, rebuilds a persistent GameManager object, keeps itself
 * alive across scene loads, and passes application focus changes to the SocketClient on an object
 * named Socket. Update lets F5, or R with left Command, rebuild the GameManager. It treats two
 * Escape presses within two seconds as a request to exit through the SDK. appQuited is true until
 * InitializeGame has run, and again after the application quits.
 */
using XLua;
using System.Security.Cryptography;
using UnityEngine;

public class QuickUnityApplication : MonoBehaviour
{
    private static bool gInited;
    public static bool appQuited
    {
        get { if (!gInited) return true; return gAppQuited; }
    }
    private static bool gAppQuited = false;

    public const string KeyA = "KEY_PLACEHOLDER_3";
    public const string KeyB = "KEY_PLACEHOLDER_3";

    public QuickUnityApplication()
    {
    }

    void Awake()
    {
        DG.Tweening.DOTween.Init(false, true, DG.Tweening.LogBehaviour.ErrorsOnly);

        this.InitializeGame();
        GameObject.DontDestroyOnLoad(this.gameObject);

        // The socket component is looked up only here; if no object named Socket exists, socketMgr
        // stays null and focus changes are ignored.
        GameObject Socket = GameObject.Find("Socket");

        if(Socket != null)
        {
            socketMgr = Socket.GetComponent(typeof(SocketClient)) as SocketClient;
        }
    }

    GameObject gameManager;
    SocketClient socketMgr;
    void InitializeGame()
    {
        // The GameManager from an earlier call is cleared and destroyed first, then any object
        // still named GameManager, so a rebuild starts from a new component.
        if (gameManager != null)
        {
            GameManager t = gameManager.GetComponent(typeof(GameManager)) as GameManager;
            if (t != null) t.Clear();
            GameObject.Destroy(gameManager);
        }

        GameObject oldGameManager = GameObject.Find("GameManager");
        if (oldGameManager != null)
        {
            GameManager oldManager = oldGameManager.GetComponent(typeof(GameManager)) as GameManager;
            oldManager.Clear();
            GameObject.Destroy(oldGameManager);
        }

        gameManager = new GameObject("GameManager");
        gameManager.AddComponent(typeof(GameManager));
        GameObject.DontDestroyOnLoad(gameManager);
        gInited = true;
    }

    void Start()
    {

    }

    bool fading;
    float startFadingTime;

    void Update()
    {

        if ((Input.GetKeyDown(KeyCode.R) && Input.GetKey("left cmd")) || Input.GetKeyDown(KeyCode.F5))
        {
            InitializeGame();
            Logger.Log("key down", null);
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            LuaUtils.Log("Escape====");
            // Example: Escape at time 10 opens the window and another press at 11.5 exits the SDK.
            // If no press comes by 12, the check below resets startFadingTime to 0 and the next
            // press starts over.
            if (startFadingTime == 0)
            {
                startFadingTime = Time.time;
                fading          = true;
            }
            else
            {
                LuaUtils.Log("ExitGameSdk");
                SDKManager.ExitGameSdk();
            }
        }
        if (fading &&  Time.time - startFadingTime >= 2)
        {
            startFadingTime = 0;
            fading = false;
        }
    }

    void OnApplicationQuit()
    {  
        gAppQuited = true;
        Logger.Log("<color=#FF4040>退出游戏</color>");
    }

    void OnApplicationFocus(bool isFocus)
    {
        if (socketMgr == null)
            return;

        if (isFocus)
        
           socketMgr.DispatchSocketFocusEvent();
        
        else
        
            socketMgr.DispatchSocketUnFocusEvent();

    }



}
