/*
 * Loads scenes asynchronously and holds activation back until a smoothed 0-100 progress value,
 * reported every frame, reaches 100. LoadScene resets state and stores the callbacks. Only the
 * scene named "LoaderIng" is loaded directly through onLoadScene; other scenes are handed to
 * AssetsManager.LoadSceneAsync along with this manager. Update polls the operation, activates the
 * scene and then calls unScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class SceneManager : MonoBehaviour {

    private System.Action<Event> mLoadSceneDoneCallback;
    private System.Action<Event> mUpdateProgressCallback;
    private AsyncOperation mOperation;
	private int toProgress = 0;
    private int progress = 0;
    private const string loaderScene = "LoaderIng";
	private const string empty = "empty";
	public bool turend = false;
	private string sceneName;
    public const string SceneKey = "PLACEHOLDER_KEY";
    public const string SceneKeyCopy = "PLACEHOLDER_KEY";

    /// <summary>
    /// 加载场景
    /// </summary>
    /// <param name="sceneName">场景名称.</param>
    /// <param name="doneCallback">  加载场景完成的回掉</param>
    public void LoadScene(string sceneName, System.Action<Event> doneCallback, System.Action<Event> updateCallback)
    {
		mLoadSceneDoneCallback = doneCallback;
		mUpdateProgressCallback = updateCallback;
		progress=0;
		toProgress=0;
		turend = false;
		LuaUtils.Log(sceneName);
		this.sceneName = sceneName;
		// Only the "LoaderIng" scene bypasses AssetsManager.
		if( !this.sceneName.Equals(loaderScene) ){
			AssetsManager.getInstance().LoadSceneAsync(this,sceneName);
		}else{
			onLoadScene(sceneName);
		}
    }

	public void onLoadScene(string sceneName){
		mOperation = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName);
		// With activation off, Unity keeps progress at 0.9 and isDone false until activation is
		// allowed.
		mOperation.allowSceneActivation = false;
	}

    void Update()
    {
        if (mOperation != null)
        {
			// progress never moves backward. At a reported 0.9 it is 90, and the branch below then
			// adds one per frame up to 100.
			toProgress = (int)(mOperation.progress * 100);
			if (progress < toProgress) {
				progress = toProgress;
			}
			
			// 加载界面进度条
			if( mUpdateProgressCallback != null && !turend ) {
				mUpdateProgressCallback(new Event(progress.ToString()));
			}

			if (mOperation.isDone) {
				if (mLoadSceneDoneCallback != null)
				{
					// For the loader scene, the done callback already fired before activation, so
					// it is skipped here.
					if( !sceneName.Equals(loaderScene) ){
						mLoadSceneDoneCallback(new Event(string.Empty));

					}
					mUpdateProgressCallback = null;
                    mLoadSceneDoneCallback = null;
                    mOperation = null;
                }
            }
			
			else if (mOperation.progress >= 0.9f && !mOperation.allowSceneActivation) {
				if (progress < 100) {
					progress++;			
				}else{

					if( sceneName.Equals(loaderScene) ){
						if( mLoadSceneDoneCallback != null ){
							mLoadSceneDoneCallback(new Event(string.Empty));
						}
					}

					// Activation happens in the frame after progress reaches 100, so the bar shows
					// 100 first.
					mOperation.allowSceneActivation = true;
					turend = true;
					// Every scene except "empty" is passed to unScene once activation is allowed.
					if( !sceneName.Equals(empty) ){
						AssetsManager.getInstance().unScene(sceneName, false);
					}
				}
			}
		}
    }
}
