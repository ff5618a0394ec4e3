// Stand-in for the game server and the login server (which are the same program here): it listens on
// 127.0.0.1, speaks SessionPool's frame (ushort main, ushort sub, ushort size, then the body, low byte
// first), prints every packet it receives and answers it with the packets that the reply file names for
// that main and sub command. It computes nothing of the game's own.
//
// Reply file: '#' starts a comment. "on MAIN SUB" starts the replies to a packet ("on MAIN SUB BODY", with the
// body written as below, the replies to that packet with that body only), "on connect" the packets
// pushed unasked to every client that connects. Each following line is one packet: "MAIN SUB" (empty body),
// "MAIN SUB hex 0a0b..." (raw body) or "MAIN SUB Struct field=value ..." (a struct of the game assembly,
// made with its own GameTools.StructToBytes). A value is a number, "text" (UTF-16 into a byte array),
// ip:127.0.0.1 (an address, lowest byte first), hex:0a0b (bytes) or port (this stand-in's own port); a field
// may be nested (a.b) or indexed (a[2]). A line "close" closes the client's connection there.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;

public class GameServer
{
    public struct Packet
    {
        public ushort main, sub;
        public byte[] body;
        public bool close;
        public override string ToString() { return "main=" + main + " sub=" + sub + " size=" + body.Length + " body=" + Convert.ToHexString(body).ToLowerInvariant(); }
    }

    readonly Dictionary<string, List<Packet>> replies = new Dictionary<string, List<Packet>>();
    readonly TcpListener listener;
    readonly List<TcpClient> clients = new List<TcpClient>();
    public readonly List<Packet> Received = new List<Packet>();
    public Action<string> Log = Console.WriteLine;
    public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

    public GameServer(int port, string replyFile)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Parse(replyFile);
    }

    void Parse(string text)
    {
        List<Packet> current = null;
        int lineNumber = 0;
        foreach (string raw in text.Split('\n'))
        {
            lineNumber++;
            string line = raw.Split('#')[0].Trim();
            if (line.Length == 0) continue;
            string[] words = Split(line);
            if (words[0] == "on")
            {
                string key = words[1] == "connect" ? "connect" : ushort.Parse(words[1]) + " " + ushort.Parse(words[2]);
                if (words.Length > 3) key += " " + Convert.ToHexString(words[3] == "hex" ? Convert.FromHexString(words[4]) : MakeStruct(words[1..], lineNumber));
                if (!replies.TryGetValue(key, out current)) replies[key] = current = new List<Packet>();
                continue;
            }
            if (current == null) throw new FormatException("line " + lineNumber + ": a packet before any 'on'");
            if (words[0] == "close")
            {
                current.Add(new Packet { close = true });
                continue;
            }
            Packet p = new Packet { main = ushort.Parse(words[0]), sub = ushort.Parse(words[1]), body = new byte[0] };
            if (words.Length > 2 && words[2] == "hex") p.body = Convert.FromHexString(words.Length > 3 ? words[3] : "");
            else if (words.Length > 2) p.body = MakeStruct(words, lineNumber);
            current.Add(p);
        }
    }

    static string[] Split(string line)
    {
        List<string> words = new List<string>();
        StringBuilder word = new StringBuilder();
        bool quoted = false;
        foreach (char ch in line)
        {
            if (ch == '"') { quoted = !quoted; word.Append(ch); }
            else if (char.IsWhiteSpace(ch) && !quoted) { if (word.Length > 0) { words.Add(word.ToString()); word.Clear(); } }
            else word.Append(ch);
        }
        if (word.Length > 0) words.Add(word.ToString());
        return words.ToArray();
    }

    byte[] MakeStruct(string[] words, int lineNumber)
    {
        Type type = typeof(GameTools).Assembly.GetType(words[2]);
        if (type == null) throw new FormatException("line " + lineNumber + ": no struct " + words[2] + " in the game assembly");
        object value = Activator.CreateInstance(type);
        for (int i = 3; i < words.Length; i++)
        {
            int eq = words[i].IndexOf('=');
            value = Set(value, words[i].Substring(0, eq), words[i].Substring(eq + 1));
        }
        return GameTools.StructToBytes(value);
    }

    // Sets a (nested or indexed) field and returns the changed value, structs being copies.
    object Set(object target, string path, string text)
    {
        int dot = path.IndexOf('.');
        string head = dot < 0 ? path : path.Substring(0, dot);
        int index = -1;
        if (head.EndsWith("]"))
        {
            index = int.Parse(head.Substring(head.IndexOf('[') + 1).TrimEnd(']'));
            head = head.Substring(0, head.IndexOf('['));
        }
        FieldInfo field = target.GetType().GetField(head, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (field == null) throw new FormatException("no field " + head + " in " + target.GetType().Name);
        Type type = field.FieldType;
        if (index >= 0)
        {
            Type element = type.GetElementType();
            Array array = (Array)field.GetValue(target);
            System.Runtime.InteropServices.MarshalAsAttribute marshal = field.GetCustomAttribute<System.Runtime.InteropServices.MarshalAsAttribute>();
            int size = Math.Max(index + 1, marshal != null ? marshal.SizeConst : 0);
            if (array == null || array.Length < size)
            {
                Array bigger = Array.CreateInstance(element, size);
                if (array != null) Array.Copy(array, bigger, array.Length);
                for (int i = array == null ? 0 : array.Length; i < size; i++) if (element.IsValueType) bigger.SetValue(Activator.CreateInstance(element), i);
                array = bigger;
            }
            object item = array.GetValue(index);
            array.SetValue(dot < 0 ? Parse(text, element) : Set(item, path.Substring(dot + 1), text), index);
            field.SetValue(target, array);
            return target;
        }
        field.SetValue(target, dot < 0 ? Parse(text, type) : Set(field.GetValue(target) ?? Activator.CreateInstance(type), path.Substring(dot + 1), text));
        return target;
    }

    object Parse(string text, Type type)
    {
        if (text == "port") return Convert.ChangeType(Port, type);
        if (text.StartsWith("\"")) return Encoding.Unicode.GetBytes(text.Trim('"'));
        if (text.StartsWith("hex:")) return Convert.FromHexString(text.Substring(4));
        if (text.StartsWith("ip:"))
        {
            byte[] b = IPAddress.Parse(text.Substring(3)).GetAddressBytes();
            return Convert.ChangeType(BitConverter.ToUInt32(b, 0), type);
        }
        if (type.IsEnum) return Enum.ToObject(type, long.Parse(text));
        if (text.StartsWith("0x")) return Convert.ChangeType(ulong.Parse(text.Substring(2), NumberStyles.HexNumber), type);
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    public void Start()
    {
        Log("listening on 127.0.0.1:" + Port);
        Thread accept = new Thread(() =>
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    lock (clients) clients.Add(client);
                    Thread serve = new Thread(() => Serve(client));
                    serve.IsBackground = true;
                    serve.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        });
        accept.IsBackground = true;
        accept.Start();
    }

    public void Stop()
    {
        listener.Stop();
        lock (clients) foreach (TcpClient c in clients) c.Close();
    }

    void Serve(TcpClient client)
    {
        NetworkStream stream = client.GetStream();
        Log("connected");
        try
        {
            Answer(client, "connect");
            byte[] head = new byte[6];
            while (Read(stream, head))
            {
                Packet p = new Packet { main = BitConverter.ToUInt16(head, 0), sub = BitConverter.ToUInt16(head, 2), body = new byte[BitConverter.ToUInt16(head, 4)] };
                if (!Read(stream, p.body)) break;
                lock (Received) Received.Add(p);
                Log("recv " + p);
                if (!Answer(client, p.main + " " + p.sub + " " + Convert.ToHexString(p.body))) Answer(client, p.main + " " + p.sub);
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        Log("closed");
    }

    bool Answer(TcpClient client, string key)
    {
        List<Packet> packets;
        if (!replies.TryGetValue(key, out packets)) return false;
        NetworkStream stream = client.GetStream();
        foreach (Packet p in packets)
        {
            if (p.close)
            {
                Log("close");
                client.Close();
                return true;
            }
            byte[] frame = new byte[6 + p.body.Length];
            BitConverter.GetBytes(p.main).CopyTo(frame, 0);
            BitConverter.GetBytes(p.sub).CopyTo(frame, 2);
            BitConverter.GetBytes((ushort)p.body.Length).CopyTo(frame, 4);
            p.body.CopyTo(frame, 6);
            stream.Write(frame, 0, frame.Length);
            Log("send " + p);
        }
        return true;
    }

    static bool Read(NetworkStream stream, byte[] buffer)
    {
        int read = 0;
        while (read < buffer.Length)
        {
            int n = stream.Read(buffer, read, buffer.Length - read);
            if (n <= 0) return false;
            read += n;
        }
        return true;
    }

    /// <summary>GameServer PORT REPLYFILE: serves until standard input says quit (or, with no input, until killed).</summary>
    public static void Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: GameServer PORT REPLYFILE");
            Environment.Exit(2);
        }
        GameServer server = new GameServer(int.Parse(args[0]), File.ReadAllText(args[1]));
        server.Start();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit") { }
        if (line == null) Thread.Sleep(Timeout.Infinite);
        server.Stop();
    }
}
