/*
 * Drives the update and loading screen. Awake finds the AssetsManager, builds the loader UI from a
 * prefab, registers handlers for the manager's update events and then asks it to check client
 * status. Those events move the progress bar and status text through the checking, downloading,
 * failure and unpacking states. On AllreadyNew the download listeners are dropped and loadData
 * runs, and its StartGmae event starts loading LoginScene, with progress reported through
 * updateCallback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class Loadering : MonoBehaviour
{
	public GameObject background;
	public Text lbar;
	public Text lb_up_desc;
	public Text lb_happy_game;
	public Image loadingBarImg;
	/// <summary>
	/// Every event handler uses this manager, so it must be set in Awake before initUi registers
	/// any listener.
	/// </summary>
	private AssetsManager assetsMgr;

	public const string dasldjlwkl1k2 = "YOUR_KEY_16CHARS";
	public const string qwejlwqkjelk1212 = "YOUR_KEY_16CHARS";

	private string path = "Background/SceneLoader/down/Loading";

	private void doneCallback(Event i)
	{
	}
	private void updateCallback(Event i)
	{
		// eventType carries the percentage as text, so "45" gives a fillAmount of 0.45 and the
		// label "45%"; text that is not a number makes float.Parse throw.
		loadingBarImg.fillAmount = float.Parse (i.eventType) / 100;
		lbar.text = i.eventType + "%";
	}
	void Awake ()
	{
		assetsMgr = AssetsManager.getInstance ();
		// If the singleton accessor returns null, the manager is looked up by its GameObject name
		// instead.
		if(assetsMgr==null)
		{
			GameObject am = GameObject.Find("AssetsManager");
			assetsMgr = am.GetComponent(typeof(AssetsManager)) as AssetsManager;
		}
		initUi ();
	}
	private void initUi ()
	{
		// The prefab is created and parented before the Find calls below, because those names only
		// exist once this instance is in the scene.
		GameObject load = Instantiate (assetsMgr.LoadPrefab ("Login/SceneLoader", "SceneLoader"));
		load.transform.SetParent (background.transform);
		load.transform.localPosition = Vector3.zero;
		load.transform.localScale = Vector3.one;
		loadingBarImg = GameObject.Find ("LoadingBarImg").GetComponent<Image> ();
		lbar = GameObject.Find ("bar").GetComponent<Text> ();
		lb_up_desc = GameObject.Find ("updesc").GetComponent<Text> ();
		lb_happy_game = GameObject.Find ("happygame").GetComponent<Text> ();

		Image node = GameObject.Find ("node").GetComponent<Image> ();
		node.sprite = assetsMgr.LoadTexture("Bg/login_bg", "login_bg");
		lb_happy_game.text = "抵制不良游戏，拒绝盗版游戏。注意自我保护，谨防受骗上当。\n适度游戏益脑，沉迷游戏伤身。合理安排时间，享受健康生活。";
		lb_up_desc.text = "正在检查更新";

		assetsMgr.AddEventListener ("CheckDiffs", checkDiffs);
		assetsMgr.AddEventListener ("ReadyToDownLoad", readyToDownLoad);
		assetsMgr.AddEventListener ("DownLoading", downLoading);
		assetsMgr.AddEventListener ("DownLoadPachFail", downLoadPachFail);
		assetsMgr.AddEventListener ("DownLoadFileFail", downLoadFileFail);
		assetsMgr.AddEventListener ("AllreadyNew", allreadyNew);
		assetsMgr.AddEventListener ("StartGmae", startGame);
		assetsMgr.AddEventListener ("UnRes", UnRes);
		// Called last so that every listener is registered before the manager can raise its first
		// event.
		assetsMgr.checkClientStatus();
	}

	public void UnRes(Event data)
	{
		lb_up_desc.text = "【首次打开】正在拼命解压文件(不消耗流量)" + data.context;
	}

	private void checkDiffs(Event data){
		lb_up_desc.text = "正在检查更新";
		loadingBarImg.fillAmount =0f;
	}

	/// <summary>
	/// 下载文件
	/// </summary>
	private void readyToDownLoad(Event data){
		assetsMgr.startDownload ();
		// The context is divided by 1024 and formatted with two decimals, so "3072" gives "3.00"
		// in the label.
		string result = string.Format("{0:f}", Convert.ToSingle((string)data.context) / 1024);
		lb_up_desc.text = "共有["+result+"]M更新";
	}

	private void downLoading(Event data){

		// The context has the form "1.5M/3M": splitting on '/' and then on 'M' gives 1.5 and 3, so
		// the bar fills to 0.5.
		string[] temp = ((string)data.context).Split ('/');
		string[] value1 = temp [0].Split ('M');
		string[] value2 = temp [1].Split ('M');

		float f =Convert.ToSingle(value1[0])/ Convert.ToSingle(value2[0]);

		loadingBarImg.fillAmount =f;
		if (!LuaUtils.IsWifi)
			lb_up_desc.text = "正在使用流量加载文件"+data.context + "（仅加载一次）";
		else
			lb_up_desc.text = "正在使用wifi加载文件"+data.context+ "（仅加载一次）";
				
	}

	/// <summary>
	/// 下载pach文件出错
	/// </summary>
	private void downLoadPachFail(Event data){
		// An "init" context starts a full package check instead of showing the failure text.
		if(data.context.Equals("init"))
		{
			assetsMgr.checkPakegeAll();
		}else
		{
			lb_up_desc.text = "下载版本文件失败"+ data.context;
		}


	}

	/// <summary>
	/// 下载文件时出错。
	/// </summary>
	private void downLoadFileFail(Event data){
		lb_up_desc.text =  "稍等一会...";
	}

	/// <summary>
	/// 资源已经更新完成。
	/// </summary>
	private void allreadyNew(Event data){
		
		// Only the download-phase listeners are removed. StartGmae and UnRes stay registered
		// because loadData can still raise them; startGame removes those two afterwards.
		RemoveListeners ();
		// Keeps the manager alive when LoginScene replaces the current scene.
		DontDestroyOnLoad (assetsMgr.gameObject);
		lb_up_desc.text = "【首次打开】正在拼命解压文件(不消耗流量）";
		assetsMgr.loadData ();
	}


	private void startGame(Event data)
	{
		GameObject am = GameObject.Find("SceneManager");
		SceneManager sceneMgr = am.GetComponent(typeof(SceneManager)) as SceneManager;
		SDKManager.initSdk ();
		lb_up_desc.text = "正在加载资源";
		assetsMgr.loadTextureResRes();
		loadScenesOk ("ok");
		assetsMgr.RemoveEventListener ("StartGmae", startGame);
		assetsMgr.RemoveEventListener ("UnRes", UnRes);
	}

	private void loadScenesOk(string str){
		GameObject am = GameObject.Find("SceneManager");
		SceneManager sceneMgr = am.GetComponent(typeof(SceneManager)) as SceneManager;
		// doneCallback does nothing, so updateCallback's progress is the only feedback while the
		// scene loads.
		sceneMgr.LoadScene("LoginScene",doneCallback,updateCallback);
	}

	private void RemoveListeners(){
		assetsMgr.RemoveEventListener ("CheckDiffs", checkDiffs);
		assetsMgr.RemoveEventListener ("ReadyToDownLoad", readyToDownLoad);
		assetsMgr.RemoveEventListener ("DownLoading", downLoading);
		assetsMgr.RemoveEventListener ("DownLoadPachFail", downLoadPachFail);
		assetsMgr.RemoveEventListener ("DownLoadFileFail", downLoadFileFail);
		assetsMgr.RemoveEventListener ("AllreadyNew", allreadyNew);
	}


	void Start ()
	{
	}
}
