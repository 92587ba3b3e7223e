/*
 * Names the SDK login, logout and payment result events as strings. Like DownLoadEvent, it wraps
 * an event type with a message, kept for the read-only message property.
 */
using UnityEngine;

public class SDKEvent : Event {
    public const string SdkSecret = "PLACEHOLDER_SECRET";
    public const string SdkKeyName = "key";
    public const string LoginResult = "loginResult";
    public const string LoginOutResult = "loginOutResult";
    public const string PlayResult = "playResult";
    private string m_dmessage = string.Empty;

    public SDKEvent(string eventType, string msg = "") : base(eventType, msg) { m_dmessage = msg; }

    public string message { get { return m_dmessage; } }
}
