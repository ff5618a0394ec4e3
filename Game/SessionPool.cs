/*
 * Keeps one TCP connection per SoState. AddSession registers a session and starts a background
 * thread running Run, which connects with a timeout and then reads framed packets into a shared
 * queue. DispatchReceived runs on the main thread: it drains the packet and error queues into
 * MessageDispatcher messages and drops closed sessions one call after first seeing them. SendData
 * writes frames directly on the caller's thread. All shared collections are guarded by m_lock.
 * Errors are queued only when soState.throwException is set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// 会话池：每个SoState一个TCP会话。包的格式：主命令，子命令，长度（各2字节，低位在前），然后是数据。
/// 收到的包在主线程发给1001（消息2001），连接失败或超时发给1002（消息2002，附错误码）
/// </summary>
public static class SessionPool
{
    public static class ClientAccountState
    {
        /// <summary>
        /// This equals STATE_CONNECTED (4), so comparing GetClientState against it tests for a
        /// connected session.
        /// </summary>
        public const int ACCOUNT_WANT_LOGIN = STATE_CONNECTED;
    }

    //没有会话
    public const int STATE_NONE = -1;
    //正在连接
    public const int STATE_CONNECTING = 1;
    //已连接，可以发送
    public const int STATE_CONNECTED = 4;
    //会话已关闭
    public const int STATE_CLOSED = 6;
    //连接超时的错误码
    public const int ERROR_TIMEOUT = 6080;
    //连接超时（秒）
    public static int ConnectTimeout = 10;

    /// <summary>
    /// A new AddSession for the same SoState replaces the dictionary entry. The old thread then
    /// finds itself absent when it ends and reports nothing.
    /// </summary>
    class Session
    {
        public SoState soState;
        public TcpClient client;
        public NetworkStream stream;
        /// <summary>
        /// Run writes this outside the lock, hence volatile. It starts at CONNECTING, so
        /// GetClientState returns 1 rather than -1 right after AddSession.
        /// </summary>
        public volatile int state = STATE_CONNECTING;
        //关闭后要到下一帧才从池里移除，让等待的状态看到关闭
        public bool seenClosed;
    }

    /// <summary>
    /// Guards m_sessions, m_received, m_errors and m_lost against the reader threads.
    /// </summary>
    static readonly object m_lock = new object();
    static Dictionary<SoState, Session> m_sessions = new Dictionary<SoState, Session>();
    static Queue<SystemPackage> m_received = new Queue<SystemPackage>();
    /// <summary>
    /// Only the code is queued, not the session, so the 1002 handler cannot tell which connection
    /// failed.
    /// </summary>
    static Queue<int> m_errors = new Queue<int>();
    //被服务器关闭的会话：之后在上面发送也报错给1002，如同在断开的连接上发送
    static HashSet<SoState> m_lost = new HashSet<SoState>();

    /// <summary>
    /// Returns -1 for null or unknown states. A closed session keeps reporting 6 until
    /// DispatchReceived removes it.
    /// </summary>
    public static int GetClientState(SoState soState)
    {
        if (soState == null)
        {
            return STATE_NONE;
        }
        lock (m_lock)
        {
            Session session;
            return m_sessions.TryGetValue(soState, out session) ? session.state : STATE_NONE;
        }
    }

    /// <summary>
    /// Starts connecting to soState's address; GetClientState turns STATE_CONNECTED once connected.
    /// </summary>
    public static void AddSession(SoState soState)
    {
        MessageDispatcher.Instance();
        Session session = new Session();
        session.soState = soState;
        session.client = new TcpClient();
        lock (m_lock)
        {
            m_sessions[soState] = session;
            // Clearing the lost mark means sends on the new session do not report the previous
            // disconnect.
            m_lost.Remove(soState);
        }
        Thread thread = new Thread(() => Run(session));
        // As a background thread, it does not keep the process alive on exit.
        thread.IsBackground = true;
        thread.Start();
    }

    static void Run(Session session)
    {
        try
        {
            IAsyncResult connecting = session.client.BeginConnect(session.soState.ipaddress, session.soState.port, null, null);
            // WaitOne returns false when the connect has not finished in time, which yields error
            // 6080.
            if (!connecting.AsyncWaitHandle.WaitOne(ConnectTimeout * 1000))
            {
                Fail(session, ERROR_TIMEOUT);
                return;
            }
            // EndConnect throws if the connect failed; the SocketException branch below turns that
            // into its SocketErrorCode.
            session.client.EndConnect(connecting);
            session.client.NoDelay = true;
            session.stream = session.client.GetStream();
            // The state is set only after the stream is assigned, so SendData, which requires
            // STATE_CONNECTED, never sees a null stream.
            session.state = STATE_CONNECTED;
        }
        catch (SocketException e)
        {
            Fail(session, (int)e.SocketErrorCode);
            return;
        }
        catch (Exception)
        {
            // Any other exception is reported as SocketError.SocketError (-1).
            Fail(session, (int)System.Net.Sockets.SocketError.SocketError);
            return;
        }
        try
        {
            // BitConverter uses machine byte order. On little-endian hosts, bytes 01 00 02 00 0A
            // 00 give main 1, sub 2 and size 10.
            byte[] head = new byte[6];
            while (true)
            {
                // A clean close between packets ends the loop just like an error does.
                if (!ReadFull(session.stream, head, 6))
                {
                    break;
                }
                SystemPackage package = new SystemPackage();
                package.state = session.soState;
                package.wMainCmdID = BitConverter.ToUInt16(head, 0);
                package.wSubCmdID = BitConverter.ToUInt16(head, 2);
                package.wDataSize = BitConverter.ToUInt16(head, 4);
                package.dataObj = new byte[package.wDataSize];
                // With a size of 0, ReadFull returns true at once, so empty packets are still
                // queued.
                if (!ReadFull(session.stream, package.dataObj, package.wDataSize))
                {
                    break;
                }
                lock (m_lock)
                {
                    m_received.Enqueue(package);
                }
            }
        }
        catch (Exception)
        {
        }
        // 仍在池中的会话是被服务器关闭的
        bool closedByServer;
        lock (m_lock)
        {
            // ContainsValue compares by reference. CloseClientState, PoolClose and a replacing
            // AddSession remove the session first, so local closes are not reported as server
            // closes.
            closedByServer = m_sessions.ContainsValue(session);
            if (closedByServer)
            {
                // This lets later SendData calls on the same SoState report ConnectionReset.
                m_lost.Add(session.soState);
            }
        }
        if (closedByServer)
        {
            Fail(session, (int)System.Net.Sockets.SocketError.ConnectionReset);
        }
        // This also covers the local-close path, where Fail was not called.
        session.state = STATE_CLOSED;
    }

    /// <summary>
    /// Read may return fewer bytes than asked for, so the loop repeats. For example, a 6-byte
    /// header may arrive as 4 bytes and then 2. A return of 0 means the peer closed.
    /// </summary>
    static bool ReadFull(NetworkStream stream, byte[] buffer, int size)
    {
        int read = 0;
        while (read < size)
        {
            int n = stream.Read(buffer, read, size - read);
            if (n <= 0)
            {
                return false;
            }
            read += n;
        }
        return true;
    }

    /// <summary>
    /// Fail does not remove the session; DispatchReceived does that later.
    /// </summary>
    static void Fail(Session session, int errorCode)
    {
        session.state = STATE_CLOSED;
        session.client.Close();
        if (session.soState.throwException)
        {
            lock (m_lock)
            {
                m_errors.Enqueue(errorCode);
            }
        }
    }

    /// <summary>
    /// 发送一个包，size为数据长度
    /// </summary>
    public static void SendData(SoState soState, byte[] data, ushort main, ushort sub, ushort size)
    {
        Session session;
        lock (m_lock)
        {
            // Sends while the session is still CONNECTING are dropped with a warning, not held
            // back.
            if (soState == null || !m_sessions.TryGetValue(soState, out session) || session.state != STATE_CONNECTED)
            {
                Debug.LogWarning("SessionPool.SendData: 会话未连接 " + main + "," + sub);
                // Only server-lost sessions report an error. A failed connect or a local close
                // only logs the warning.
                if (soState != null && soState.throwException && m_lost.Contains(soState))
                {
                    m_errors.Enqueue((int)System.Net.Sockets.SocketError.ConnectionReset);
                }
                return;
            }
        }
        if (data == null)
        {
            data = new byte[0];
        }
        // The header always declares size. For example, size 8 with 5 data bytes sends 3 trailing
        // zero bytes, while size 4 with 10 data bytes sends only the first 4.
        byte[] frame = new byte[6 + size];
        BitConverter.GetBytes(main).CopyTo(frame, 0);
        BitConverter.GetBytes(sub).CopyTo(frame, 2);
        BitConverter.GetBytes(size).CopyTo(frame, 4);
        Array.Copy(data, 0, frame, 6, Math.Min(size, data.Length));
        try
        {
            // The write runs outside the lock on the caller's thread and may block.
            session.stream.Write(frame, 0, frame.Length);
        }
        catch (Exception)
        {
            Fail(session, (int)System.Net.Sockets.SocketError.ConnectionReset);
        }
    }

    public static void CloseClientState(SoState soState)
    {
        Session session;
        lock (m_lock)
        {
            if (soState == null || !m_sessions.TryGetValue(soState, out session))
            {
                return;
            }
            // Removing the session before closing it stops Run from reporting a server close, and
            // GetClientState returns -1 at once.
            m_sessions.Remove(soState);
        }
        session.client.Close();
    }

    /// <summary>
    /// 关闭所有会话
    /// </summary>
    public static void PoolClose()
    {
        List<Session> sessions;
        lock (m_lock)
        {
            sessions = new List<Session>(m_sessions.Values);
            m_sessions.Clear();
            m_received.Clear();
            // m_errors is not cleared, so errors already queued are still dispatched.
            m_lost.Clear();
        }
        foreach (Session session in sessions)
        {
            session.client.Close();
        }
    }

    /// <summary>
    /// Runs every frame on the main thread: hands each received packet to 1001 in arrival order,
    /// each session error to 1002, and drops the sessions that were seen closed a frame ago.
    /// </summary>
    public static void DispatchReceived()
    {
        List<SystemPackage> packages;
        List<int> errors;
        lock (m_lock)
        {
            // Snapshots are taken under the lock and dispatched after it, so handlers can call
            // AddSession or CloseClientState without changing what is being iterated, and reader
            // threads are not held up.
            packages = new List<SystemPackage>(m_received);
            m_received.Clear();
            errors = new List<int>(m_errors);
            m_errors.Clear();
            List<SoState> gone = new List<SoState>();
            foreach (Session session in m_sessions.Values)
            {
                if (session.state == STATE_CLOSED)
                {
                    // Removal takes two calls. A session that closes in frame N is marked in frame
                    // N+1 and removed in frame N+2, so it reports 6 for at least one frame.
                    if (session.seenClosed)
                    {
                        gone.Add(session.soState);
                    }
                    session.seenClosed = true;
                }
            }
            foreach (SoState soState in gone)
            {
                m_sessions.Remove(soState);
            }
        }
        foreach (SystemPackage package in packages)
        {
            // Packets from different sessions are interleaved in arrival order. The package
            // travels as the extra-info argument.
            MessageDispatcher.Instance().DispatchMessage(0, -1, 1001, 2001, null, package, null);
        }
        foreach (int error in errors)
        {
            // Errors go out after every packet of the same call.
            MessageDispatcher.Instance().DispatchMessage(0, -1, 1002, 2002, null, error, null);
        }
    }
}
