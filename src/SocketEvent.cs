/*
 * SocketEvent
 * */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Net.Sockets;

/// <summary>
/// SocketEvent
/// </summary>
public class SocketEvent : Event
{
    /// <summary>
    /// Event type strings passed to the base Event; SocketClient raises Connected, Disconnected,
    /// Data, Closed, SocketError, Error, Focus and UnFocus with them.
    /// </summary>
    public const string Connected = "connected";

    public const string Focus = "Focus";
    public const string UnFocus = "UnFocus";

    public const string Disconnected = "disconnected";

    public const string Data = "data";

    public const string Closed = "closed";

    public const string SocketError = "socketError";

    public const string Error = "error";

    ByteBuffer m_ByteBuffer;
    SocketException m_socketException;


    System.Exception m_exception;

    /// <summary>
    /// Each constructor fills only its own payload field and leaves the other two null. Data events
    /// carry buffer, SocketError events carry socketException, and Error events carry exception.
    /// </summary>
    public SocketEvent(string eventType, SocketClient client, ByteBuffer buffer = null)
    : base(eventType, client)
    {
        this.m_ByteBuffer = buffer;
    }

    /// <summary>
    /// Passing a SocketException selects this overload over the System.Exception one, so such an
    /// error appears in socketException and exception stays null.
    /// </summary>
    public SocketEvent(string eventType, SocketClient client, SocketException exception)
        : base(eventType, client)
    {
        this.m_socketException = exception;
    }

    public SocketEvent(string eventType, SocketClient client, System.Exception exception)
        : base(eventType, client)
    {
        this.m_exception = exception;
    }

    public ByteBuffer buffer
    {
        get { return this.m_ByteBuffer; }
    }

    public SocketException socketException
    {
        get { return this.m_socketException; }
    }

    public System.Exception exception
    {
        get { return this.m_exception; }
    }
}
