/*
 * Names the stages of the download and update flow as string constants. It also wraps an event
 * type and a text message in an event: both go to the Event base constructor, and the message is
 * kept for the read-only message property.
 */
using UnityEngine;

public class DownLoadEvent : Event {
	public const string DownLoadKey = "PLACEHOLDER_KEY";
	public const string DownLoadKeyCopy = "PLACEHOLDER_KEY";
	public const string InitLoadingUi="InitLoadingUi";
	public const string CheckDiffs="CheckDiffs";
	public const string ReadyToDownLoad="ReadyToDownLoad";
	public const string DownLoading="DownLoading";
	public const string DownLoadPachFail="DownLoadPachFail";
	public const string DownLoadFileFail="DownLoadFileFail";
	public const string AllreadyNew="AllreadyNew";
	public const string FuncZLResDownLoad="FuncZLResDownLoad";
	public const string FuncZLResDownLoadFinish="FuncZLResDownLoadFinish";
	public const string StartGame="StartGmae";
	public const string UnRes = "UnRes";
	private string m_dmessage = string.Empty;

	/// <summary>
	/// When msg is omitted, message returns an empty string.
	/// </summary>
	public DownLoadEvent(string eventType, string msg = "") : base(eventType, msg) { m_dmessage = msg; }

	public string message { get { return m_dmessage; } }
}
