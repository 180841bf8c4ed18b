using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Google.ProtocolBuffers;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The wire rules the login path and the server's pushes rest on: one body read as its
    /// command and again as its subtype, fixed-length strings, bad bodies, and frames whose CRC
    /// does not match.
    /// </summary>
    public class ProtocolTests
    {
        /// <summary>
        /// Each message the server sends is told apart by its head (command and subtype); two
        /// classes on one head would reach the wrong handler.
        /// </summary>
        [Fact]
        public void EachServerMessageHasAHeadOfItsOwn()
        {
            // Heads are keyed as cmd << 8 | msgtype, so cmd 3 with msgtype 2 gives 0x0302 (770).
            System.Collections.Generic.Dictionary<int, Type> heads = new System.Collections.Generic.Dictionary<int, Type>();
            System.Collections.Generic.List<string> shared = new System.Collections.Generic.List<string>();
            foreach (Type t in typeof(MsgBase).Assembly.GetTypes())
            {
                // Activator.CreateInstance below needs a public parameterless constructor, so
                // abstract classes and those without one are skipped.
                if (!t.Name.StartsWith("MSGS2C_") || t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null)
                    continue;
                MsgBase head = (MsgBase)Activator.CreateInstance(t);
                int key = head.cmd << 8 | head.msgtype;
                Type other;
                // A class and its own subclass may sit on one head; only unrelated classes sharing
                // a head are reported.
                if (heads.TryGetValue(key, out other) && !t.IsSubclassOf(other) && !other.IsSubclassOf(t))
                    shared.Add(other.Name + " and " + t.Name + " on " + head.cmd + "/" + head.msgtype);
                heads[key] = t;
            }
            Assert.True(shared.Count == 0, string.Join("; ", shared));
        }

        [Fact]
        public void ASubtypeBodyReadsAsItsCommandAndAgainAsTheSubtype()
        {
            MSGS2C_MISC_VITALITY_REACH sent = new MSGS2C_MISC_VITALITY_REACH { nVitalityID = 5, isRealReach = 1, doNum = 2, nCurPoint = 40 };
            byte[] body = MySerializer.Serialize(sent);

            // The command class reads the subtype's bytes and still reports the subtype's msgtype,
            // so a reader can pick the subtype from the head alone.
            MSGS2C_MISC outer = MySerializer.Deserialize<MSGS2C_MISC>(body);
            Assert.Equal(MSGS2C_MISC.CMD, outer.cmd);
            Assert.Equal(MSGS2C_MISC_VITALITY_REACH.SUBTYPE, outer.msgtype);
            // CmdInfo must find the same head in the raw bytes without knowing the class.
            CmdInfo cmd = new CmdInfo(body);
            Assert.Equal(MSGS2C_MISC.CMD, cmd.cmd);
            Assert.Equal(MSGS2C_MISC_VITALITY_REACH.SUBTYPE, cmd.msgtype);

            MSGS2C_MISC_VITALITY_REACH read = MySerializer.Deserialize<MSGS2C_MISC_VITALITY_REACH>(body);
            Assert.Equal((5, 1, 2, 40), (read.nVitalityID, read.isRealReach, read.doNum, read.nCurPoint));
        }

        [Fact]
        public void FixedLengthStringsAreCutAtAWholeCharacterAndBadBodiesReadAsNothing()
        {
            // The name field holds 32 bytes, so 40 ASCII letters come back as 32.
            EnterGameCmd sent = new EnterGameCmd { name = new string('a', 40), level = 7 };
            EnterGameCmd read = MySerializer.Deserialize<EnterGameCmd>(MySerializer.Serialize(sent));
            Assert.Equal(new string('a', 32), read.name);
            Assert.Equal(7, read.level);

            // With 'é' as two bytes, "x" plus 15 of them is 31 bytes; a 16th would need 33, so it
            // is left out whole rather than split.
            sent.name = "x" + new string('é', 20);
            read = MySerializer.Deserialize<EnterGameCmd>(MySerializer.Serialize(sent));
            Assert.Equal("x" + new string('é', 15), read.name);

            // A body too short for the message, or a null body, reads as null rather than
            // throwing.
            Assert.Null(MySerializer.Deserialize<EnterGameCmd>(new byte[] { 107, 0 }));
            Assert.Null(MySerializer.Deserialize<EnterGameCmd>(null));
        }

        [Fact]
        public void AFrameWithAWrongCrcIsDroppedAndTheNextOneArrives()
        {
            // Port 0 lets the system pick a free port, read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (TcpClient raw = new TcpClient())
            {
                raw.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
                NetClient server = new NetClient(listener.AcceptSocket());
                // Stopping the listener does not close the socket it already accepted.
                listener.Stop();
                NetworkStream stream = raw.GetStream();
                // This CRC does not match, so the frame must be dropped without closing the
                // connection.
                stream.Write(Frame(Encoding.ASCII.GetBytes("bad"), 12345u));
                byte[] good = Encoding.ASCII.GetBytes("good");
                stream.Write(Frame(good, Crc(good)));
                // A null CRC writes flag 0, and no CRC is appended.
                stream.Write(Frame(Encoding.ASCII.GetBytes("plain"), null));

                Assert.Equal("good", Encoding.ASCII.GetString(Take(server)));
                Assert.Equal("plain", Encoding.ASCII.GetString(Take(server)));
                // Once both bodies are taken, Receive returns null rather than waiting.
                Assert.Null(server.Receive());
                server.Close();
            }
        }

        /// <summary>
        /// Polls up to 100 times, 20 ms apart, so about 2 s before giving up.
        /// </summary>
        static byte[] Take(NetClient client)
        {
            for (int i = 0; i < 100; i++)
            {
                byte[] body = client.Receive();
                if (body != null)
                    return body;
                Thread.Sleep(20);
            }
            throw new TimeoutException("nothing received");
        }

        /// <summary>
        /// Layout: body length as 4 little-endian bytes, a 1-byte CRC flag, the body, then the
        /// 4-byte CRC when the flag is 1; "good" gives 4 + 1 + 4 + 4 = 13 bytes.
        /// </summary>
        static byte[] Frame(byte[] body, uint? crc)
        {
            MemoryStream frame = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(frame);
            writer.Write(body.Length);
            writer.Write((byte)(crc.HasValue ? 1 : 0));
            writer.Write(body);
            if (crc.HasValue)
                writer.Write(crc.Value);
            return frame.ToArray();
        }

        /// <summary>
        /// The common reflected CRC-32 (polynomial 0xEDB88320, start and final xor all ones), as
        /// zlib computes it.
        /// </summary>
        static uint Crc(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }
    }
}
