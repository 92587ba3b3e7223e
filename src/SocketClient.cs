/*
 * SocketClient
 * */
using System;
using UnityEngine;
using System.Net.Sockets;
using System.Net;

public class SocketClient : MonoBehaviourBase, IThreadEventDispatcher
{
    /// <summary>
    /// Set by Initialize during Awake; until then the event methods below do nothing and
    /// HasEventListener returns false.
    /// </summary>
    protected ThreadEventDispatcher m_eventDispatcher;
    private Socket clientSocket = null;
    /// <summary>
    /// Packet sequence number written into each outgoing header; it is incremented per packet and
    /// reset to 0 by Connect, Closed and SendConnect.
    /// </summary>
    private int sid = 0;
    private const int maxBufferSize = 1024;
    /// <summary>
    /// Size of bytes, the raw receive array; each BeginReceive reads at most this many bytes, which
    /// receiveCallback then appends to buffer.
    /// </summary>
    static int maxReceiveLen = 1024 ;
    private byte[] bytes = null;
    /// <summary>
    /// Accumulates received bytes until whole length-prefixed packets can be cut out; a trailing
    /// partial packet is kept between receives.
    /// </summary>
    private ByteBuffer buffer;

    private string socketName = "defalut";

    public SocketClient(string name)
    {
        this.socketName = name;
    }
    public string getName()
    {
        return socketName;
    }

    protected virtual void Awake()
    {
        this.Initialize();
    }

    /// <summary>
    /// Gives the dispatcher its per-frame turn; the socket callbacks run on pool threads and reach
    /// listeners only through DispatchEvent on it.
    /// </summary>
    new public void Update()
    {
        if (m_eventDispatcher != null)
        {
            m_eventDispatcher.Update();
        }
    }

    public void AddEventListener(string eventType, Action<Event> listener)
    {
        if (m_eventDispatcher != null)
        {
            m_eventDispatcher.AddEventListener(eventType, listener);
        }
    }


    public void DispatchEvent(Event eventObject)
    {
        if (m_eventDispatcher != null)
        {
            m_eventDispatcher.DispatchEvent(eventObject);
        }
    }

    public bool HasEventListener(string eventType, Action<Event> listener)
    {
        if (m_eventDispatcher != null)
        {
            return m_eventDispatcher.HasEventListener(eventType, listener);
        }
        return false;
    }


    public void RemoveEventListener(string eventType, Action<Event> listener)
    {
        if (m_eventDispatcher != null)
        {
            m_eventDispatcher.RemoveEventListener(eventType, listener);
        }
    }

    #region socket 主要方法
    protected void Initialize()
    {
        this.buffer = ByteBuffer.Allocate(maxBufferSize);
        this.bytes = new byte[maxReceiveLen];
        m_eventDispatcher = new ThreadEventDispatcher();
    }

    /// <summary>
    /// 派发网络链接事件
    /// </summary>
    protected void DispatchSocketConnectedEvent()
    {
        this.DispatchEvent(new SocketEvent(SocketEvent.Connected, this));
    }

    /// <summary>
    /// 派发网络断线事件
    /// </summary>
    protected void DispatchSocketDisconnectedEvent()
    {

        this.DispatchEvent(new SocketEvent(SocketEvent.Disconnected, this));
    }

    public void DispatchSocketFocusEvent()
    {
        this.DispatchEvent(new SocketEvent(SocketEvent.Focus, this));
    }
    public void DispatchSocketUnFocusEvent()
    {
        this.DispatchEvent(new SocketEvent(SocketEvent.UnFocus, this));
    }
    
    /// <summary>
    /// 派发网络数据事件
    /// </summary>
    protected void DispatchSocketDataEvent(ByteBuffer buffer)
    {
        this.DispatchEvent(new SocketEvent(SocketEvent.Data, this, buffer));
    }

    /// <summary>
    /// 派发网络关闭
    /// </summary>
    protected void DispatchSocketClosedEvent()
    {
        this.DispatchEvent(new SocketEvent(SocketEvent.Closed, this));
    }

    /// <summary>
    /// 派发Socket错误
    /// </summary>
    /// <param name="socketException">Exception.</param>
    protected void DispatchSocketErrorEvent(System.Net.Sockets.SocketException socketException)
    {
        this.DispatchEvent(new SocketEvent(SocketEvent.SocketError, this, socketException));
    }

    /// <summary>
    /// 派发网络通讯错误
    /// </summary>
    /// <param name="socketException">Exception.</param>
    protected void DispatchErrorEvent(System.Exception exception)
    {
        this.DispatchEvent(new SocketEvent(SocketEvent.Error, this, exception));
    }
	

	
	/// <summary>
	/// Returns the host with "&amp;&amp;ipv4" appended, the form GetIpType splits.
	/// </summary>
	private static string GetIPv6(string host, string port)
    {
        return host + "&&ipv4";
    }

	
	// serverIp:服务器IP，serverPort:服务器端口
    public static void GetIpType(string serverIp, string serverPort, out string newServerIp, out AddressFamily newServerAddressFamily)
    {
        // Defaults to the given address over IPv4. Only a mapped string whose second "&&" segment
        // is "ipv6" switches the address to the first segment and the family to IPv6. For a host
        // without "&&", GetIPv6 yields "host&&ipv4", which keeps the defaults.
        newServerAddressFamily = AddressFamily.InterNetwork;
        newServerIp = serverIp;

        try
        {
            string mapip = GetIPv6(serverIp, serverPort);
            if (!string.IsNullOrEmpty(mapip))
            {
                string[] mapips = System.Text.RegularExpressions.Regex.Split(mapip, "&&");

                if (mapips.Length >= 2)
                {
                    string type = mapips[1];
                    if (type == "ipv6")
                    {
                        newServerIp = mapips[0];
                        newServerAddressFamily = AddressFamily.InterNetworkV6;
                    }
                }
            }
        }
        catch (Exception e)
        {
            // Errors are only logged; the defaults set above still apply.
            UnityEngine.Debug.LogError(e.Message);
        }
    }
	
    /// <summary>
    /// 连接到服务器
    /// 这个方法要用异步的方式......如果是用同步的方式 例如 如果IP地址找不到的话 线程会卡死
    /// </summary>

    public void Connect(string ip, int port)
    {
        // Resets the sequence and the receive buffer before every attempt, so a reconnect starts
        // numbering from 0 with no stale bytes.
        sid = 0;
        this.buffer.Clear();
        string IpAddress = ip;
        // A socket is created only when none exists, using the family from GetIpType; otherwise
        // the existing socket is reused and IpAddress stays the raw ip.
        if (this.clientSocket == null)
        {

            AddressFamily newAddressFamily;
            GetIpType(ip, port.ToString(), out IpAddress, out newAddressFamily);
            if (newAddressFamily == AddressFamily.InterNetworkV6)
            {
                LuaUtils.Log("IPV6");
            }
            this.clientSocket = new Socket(newAddressFamily, SocketType.Stream, ProtocolType.Tcp);
        }
        // IPAddress.Parse accepts only a literal address; a host name throws FormatException here,
        // out to the caller.
        IPAddress ipAddress = IPAddress.Parse(IpAddress);

        IPEndPoint point = new IPEndPoint(ipAddress, port);

        IAsyncResult result = clientSocket.BeginConnect(point, new AsyncCallback(connectCallback), clientSocket);

        // Blocks the caller for up to 5000 ms. A timeout only dispatches an Error event; the
        // socket is not closed, and the connect may still complete later through connectCallback.
        bool success = result.AsyncWaitHandle.WaitOne(5000, true);
        if (!success)
        {
            this.DispatchErrorEvent(new Exception("Connect Time Out"));
        }
    }
#region 回调函数
    private void sendCallback(IAsyncResult asyncSend)
    {

    }

    private void receiveCallback(IAsyncResult asyncReceive)
    {
        try
        {
            // A receive of a socket that Closed() has let go of ends here.
            Socket socket = (Socket)asyncReceive.AsyncState;
            if (socket != this.clientSocket)
            {
                return;
            }
            // A count of 0 from EndReceive means the peer shut down its side, which is reported as
            // Disconnected before closing.
            int length = socket.EndReceive(asyncReceive);
            if (length <= 0)
            {
                this.DispatchSocketDisconnectedEvent();

                this.Closed();
                return;
            }

            this.buffer.WriteBytes(bytes, length);

            // Each packet is a 4-byte length followed by that many payload bytes. Example: 10
            // readable bytes holding length 6 and its payload dispatch one 6-byte packet. 7 bytes
            // holding length 10 and only 3 payload bytes fail the check below, so the reader steps
            // back over the length and waits for more data.
            while (this.buffer.ReadableBytes() != 0)
            {
                if (this.buffer.ReadableBytes() < 4)
                {

                    break;
                }
                int len = this.buffer.ReadInt();
                // A negative length cannot be framed, so the connection is dropped instead of
                // reading further.
                if (len < 0)
                {
                    this.DispatchErrorEvent(new Exception("Invalid Packet Length"));
                    this.Closed();
                    return;
                }
                if (this.buffer.ReadableBytes() < len) // 当前可用数据长度小于实际数据长度
                {
                    // 返回前4个字节已经读取的数据
                    this.buffer.ReaderIndex = this.buffer.ReaderIndex - 4;
					
                    break;
                }
                this.buffer.DiscardReadBytes(); // 丢弃已经读取的信息
                byte[] packetByte = new byte[len];
                this.buffer.ReadBytes(packetByte, 0, packetByte.Length); // 读取指定协议长度的字节数
                ByteBuffer packetBuffer = ByteBuffer.Allocate(packetByte.Length);
                packetBuffer.WriteBytes(packetByte);
                this.DispatchSocketDataEvent(packetBuffer);
            }
            // After framing, any unread bytes (a partial packet) are copied to the start of a
            // cleared buffer; when none remain, the buffer is simply cleared. bytes is zeroed in
            // both cases before the next receive.
            if (this.buffer.ReadableBytes() <= 0)
            {
                Array.Clear(this.bytes, 0, this.bytes.Length);
                this.buffer.Clear();
            }
            else
            {
                byte[] left = new byte[this.buffer.ReadableBytes()];
                this.buffer.ReadBytes(left, 0, left.Length);
                this.buffer.Clear();
                this.buffer.WriteBytes(left);
                Array.Clear(this.bytes, 0, this.bytes.Length);
            }
            // Receiving continues only from here and from connectCallback; any path above that
            // returns or throws ends the receive loop.
            this.InternalBeginReceive();
        }
        catch (SocketException e)
        {
            // Network failures end the connection; Closed dispatches a Closed event only if the
            // socket still reported itself connected.
            this.DispatchSocketErrorEvent(e);
            this.Closed();
        }
        catch (ObjectDisposedException)
        {
            // 本端已关闭: the receive ended because Closed() closed the socket.
        }
    }
	
    private void connectCallback(IAsyncResult asyncConnect)
    {
        try
        {
            // A connect of a socket that Closed() has let go of ends here.
            Socket socket = (Socket)asyncConnect.AsyncState;
            if (socket != this.clientSocket)
            {
                return;
            }
            socket.EndConnect(asyncConnect);

            // The socket is checked after EndConnect; a connect that completes without connecting
            // dispatches Error and leaves the socket open.
            if (this.isConnected())
            {
                this.DispatchSocketConnectedEvent();
                this.InternalBeginReceive();
            }
            else
            {
                this.DispatchErrorEvent(new Exception("Connect Error"));
            }
        }
        catch (SocketException e)
        {
            this.DispatchSocketErrorEvent(e);
            this.Closed();
        }

    }
#endregion
    internal void InternalBeginReceive()
    {
        try
        {
            clientSocket.BeginReceive(this.bytes, 0, maxReceiveLen, SocketFlags.None, new AsyncCallback(this.receiveCallback), clientSocket);

        }
        catch (Exception e)
        {
            this.DispatchErrorEvent(e);
        }
    }

    public void SendMessage(byte[] bytes)
    {
        try
        {
            // Starts an asynchronous send, then blocks up to 5000 ms for it to finish; a
            // SocketException is dispatched as SocketError without closing.
            IAsyncResult async = this.clientSocket.BeginSend(bytes, 0, bytes.Length, SocketFlags.None, new AsyncCallback(sendCallback), clientSocket);


            bool success = async.AsyncWaitHandle.WaitOne(5000, true);
            if (!success)
            {
                this.DispatchSocketDisconnectedEvent(); // 发送超时可以判断为断线
            }
        }
        catch (SocketException e)
        {
            this.DispatchSocketErrorEvent(e);
        }
    }

    /// <summary>
    /// send 加密放在这
    /// </summary>
    /// <param name="packet"></param>
    public void SendMessage(ByteBuffer packet)
    {
        // Frame layout: int length, int sequence word, payload. The length counts the sequence
        // word and payload but not itself. The sequence word is sid XOR 512 XOR payload length.
        // Example: a 10-byte payload with sid 3 gives length 14, an 18-byte frame, and 3^512^10 =
        // 521.
        int sid_xor = this.sid ^ 512;
        byte[] bytes = packet.ToArray();
        int oldLen = bytes.Length + 4;
        ByteBuffer newBuffer = ByteBuffer.Allocate(oldLen + 4);
        sid_xor = sid_xor ^ (oldLen - 4);
        newBuffer.WriteInt(oldLen);
        newBuffer.WriteInt(sid_xor);
        newBuffer.WriteBytes(bytes);

        this.SendMessage(newBuffer.ToArray());
        newBuffer.Dispose();
        // sid advances once the inner SendMessage returns, including when it reported a timeout or
        // a SocketError.
        this.sid++;
    }

    public bool isConnected()
    {
        // Socket.Connected reflects the state as of the last operation, so a dropped peer may
        // still read as connected until a send or receive fails.
        if (this.clientSocket != null && this.clientSocket.Connected)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 关闭网络链接
    /// </summary>
    public void Closed()
    {
        // clientSocket is cleared before closing, so pending connect and receive callbacks for
        // this socket see a mismatch and return.
        Socket socket = this.clientSocket;
        this.clientSocket = null;
        // Only a still-connected socket is shut down and produces a Closed event; any other socket
        // is closed without an event.
        if (socket != null && socket.Connected)
        {
            socket.Shutdown(SocketShutdown.Both);
            socket.Close();
            this.DispatchSocketClosedEvent();

        }
        else if (socket != null)
        {
            socket.Close();
        }
        this.sid = 0;
    }
    #endregion

    /// <summary>
    /// 登录界面用的连接，
    /// </summary>
    public void SendConnect()
    {
        this.sid = 0;
        this.Connect(AppConst.SocketAddress, AppConst.SocketPort);
    }

    public void Dispose()
    {
    }
}
