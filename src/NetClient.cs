using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// One TCP connection to a server (NetManager's login and game sockets; the server stand-in
/// also wraps each connection it accepts in one). Sends whole messages as frames and receives on
/// a background thread, which queues each body for the frame loop to take with Receive.
/// Frame, both ways, numbers little-endian:
///   int32 length (bytes of the body) | byte hasCrc (1 or 0) | body | uint32 CRC-32 of the body
///   (only when hasCrc is 1; the IEEE CRC-32 of zip).
/// A frame whose CRC does not match is dropped; a length below 0 or above MaxBody closes the
/// connection.
/// </summary>
public class NetClient
{
    /// <summary>
    /// Largest body a frame may carry.
    /// </summary>
    public const int MaxBody = 16 * 1024 * 1024;

    /// <summary>
    /// Milliseconds Connect waits for the server.
    /// </summary>
    public const int ConnectTimeout = 5000;

    private static readonly uint[] crcTable = MakeCrcTable();

    private readonly object sendLock = new object();
    private Socket socket;
    private ConcurrentQueue<byte[]> received = new ConcurrentQueue<byte[]>();
    private volatile bool connected;

    /// <summary>
    /// The address of the other side, "ip:port", for logs.
    /// </summary>
    public string Remote = string.Empty;

    public NetClient()
    {
    }

    /// <summary>
    /// Wraps a connection already made (one a server accepted) and starts receiving on it.
    /// </summary>
    public NetClient(Socket accepted)
    {
        Start(accepted);
    }

    /// <summary>
    /// Connects to ip:port, closing the connection held before. False when the server cannot be
    /// reached within ConnectTimeout.
    /// </summary>
    public bool Connect(string ip, int port)
    {
        Close();
        Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        try
        {
            if (!s.ConnectAsync(ip, port).Wait(ConnectTimeout))
            {
                s.Close();
                if (LOG.LogError)
                    Debug.LogError("connect " + ip + ":" + port + " timed out");
                return false;
            }
        }
        catch (Exception e)
        {
            s.Close();
            if (LOG.LogError)
                Debug.LogError("connect " + ip + ":" + port + " failed: " + (e.InnerException ?? e).Message);
            return false;
        }
        Start(s);
        return true;
    }

    private void Start(Socket s)
    {
        s.NoDelay = true;
        Remote = s.RemoteEndPoint == null ? string.Empty : s.RemoteEndPoint.ToString();
        ConcurrentQueue<byte[]> queue = new ConcurrentQueue<byte[]>();
        lock (sendLock)
        {
            socket = s;
            received = queue;
            connected = true;
        }
        Thread thread = new Thread(() => ReceiveLoop(s, queue));
        thread.IsBackground = true;
        thread.Name = "NetClient " + Remote;
        thread.Start();
    }

    public bool IsConnect()
    {
        return connected;
    }

    /// <summary>
    /// Sends body in a frame with its CRC.
    /// </summary>
    public void Send(byte[] body)
    {
        SendFrame(body, true);
    }

    /// <summary>
    /// Sends body in a frame without a CRC.
    /// </summary>
    public void SendNoCRC(byte[] body)
    {
        SendFrame(body, false);
    }

    /// <summary>
    /// The next body received, or null when none is waiting.
    /// </summary>
    public byte[] Receive()
    {
        byte[] body;
        return received.TryDequeue(out body) ? body : null;
    }

    /// <summary>
    /// Closes the connection. What was received and not taken yet stays to be taken.
    /// </summary>
    public void Close()
    {
        Socket s;
        lock (sendLock)
        {
            s = socket;
            socket = null;
            connected = false;
        }
        if (s == null)
            return;
        try
        {
            s.Shutdown(SocketShutdown.Both);
        }
        catch (Exception)
        {
        }
        s.Close();
    }

    private void SendFrame(byte[] body, bool crc)
    {
        if (body == null)
            body = new byte[0];
        BinarySerializer frame = new BinarySerializer();
        frame.WriteInt(body.Length);
        frame.WriteByte(crc ? (byte)1 : (byte)0);
        frame.WriteBytes(body);
        if (crc)
            frame.WriteUInt(Crc32(body));
        byte[] bytes = frame.ToArray();
        lock (sendLock)
        {
            if (socket == null)
            {
                if (LOG.LogError)
                    Debug.LogError("send on a closed connection " + Remote);
                return;
            }
            try
            {
                socket.Send(bytes);
                return;
            }
            catch (Exception e)
            {
                if (LOG.LogError)
                    Debug.LogError("send to " + Remote + " failed: " + e.Message);
            }
        }
        Close();
    }

    private void ReceiveLoop(Socket s, ConcurrentQueue<byte[]> queue)
    {
        byte[] head = new byte[5];
        byte[] tail = new byte[4];
        try
        {
            while (ReadAll(s, head))
            {
                BinarySerializer reader = new BinarySerializer(head);
                int length = reader.ReadInt();
                bool hasCrc = reader.ReadByte() != 0;
                if (length < 0 || length > MaxBody)
                {
                    if (LOG.LogError)
                        Debug.LogError("bad frame length " + length + " from " + Remote);
                    break;
                }
                byte[] body = new byte[length];
                if (!ReadAll(s, body))
                    break;
                if (hasCrc)
                {
                    if (!ReadAll(s, tail))
                        break;
                    uint crc = new BinarySerializer(tail).ReadUInt();
                    if (crc != Crc32(body))
                    {
                        if (LOG.LogError)
                            Debug.LogError("frame with a wrong CRC from " + Remote + " dropped");
                        continue;
                    }
                }
                queue.Enqueue(body);
            }
        }
        catch (Exception e)
        {
            // Close on this side also ends the read with an exception; only report the others.
            if (socket == s && LOG.LogError)
                Debug.LogError("receive from " + Remote + " failed: " + e.Message);
        }
        lock (sendLock)
        {
            if (socket != s)
                return;
        }
        Close();
    }

    /// <summary>
    /// Fills buffer from the socket; false when the other side closed first.
    /// </summary>
    private static bool ReadAll(Socket s, byte[] buffer)
    {
        int got = 0;
        while (got < buffer.Length)
        {
            int n = s.Receive(buffer, got, buffer.Length - got, SocketFlags.None);
            if (n <= 0)
                return false;
            got += n;
        }
        return true;
    }

    private static uint Crc32(byte[] data)
    {
        uint crc = 0xFFFFFFFF;
        for (int i = 0; i < data.Length; i++)
            crc = crcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
        return ~crc;
    }

    private static uint[] MakeCrcTable()
    {
        uint[] table = new uint[256];
        for (uint i = 0; i < 256; i++)
        {
            uint c = i;
            for (int k = 0; k < 8; k++)
                c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
            table[i] = c;
        }
        return table;
    }
}
