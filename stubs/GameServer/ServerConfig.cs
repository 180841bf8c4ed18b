// Stand-in for the game servers' own setup: servers.xml, the server list the login server sends
// (each game server's id, group, name, state, type, mark and port) and the values a new role
// starts with.
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace GameServer
{
    [XmlRoot("ServerConfig")]
    public class ServerConfig
    {
        [XmlArray("Servers"), XmlArrayItem("Server")]
        public List<ZoneConfig> Servers = new List<ZoneConfig>();
        public RoleData NewRole = new RoleData();

        public static ServerConfig Load(string path)
        {
            using (FileStream file = File.OpenRead(path))
                return (ServerConfig)new XmlSerializer(typeof(ServerConfig)).Deserialize(file);
        }

        public ZoneConfig Find(int zoneid)
        {
            return Servers.Find(z => z.ZoneId == zoneid);
        }
    }

    /// <summary>
    /// One game server: ServerInfo's fields and the port it listens on.
    /// </summary>
    public class ZoneConfig
    {
        public int ZoneId;
        public int ZoneIndex;
        public string Name = string.Empty;
        public int State;
        public int GameType;
        public int Mark;
        public int Port;
    }
}
