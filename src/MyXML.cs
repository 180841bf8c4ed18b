using System.IO;
using System.Text;
using System.Xml.Serialization;

/// <summary>
/// Reads and writes the game's XML data with the XML serializer.
/// </summary>
public static class MyXML
{
    /// <summary>
    /// Reads T from an XML file; with mustExist a missing file gives null instead of an error.
    /// </summary>
    public static T LoadXml<T>(string path, bool mustExist) where T : class
    {
        if (mustExist && !File.Exists(path))
            return null;
        return LoadXml<T>(File.ReadAllBytes(path), mustExist);
    }

    /// <summary>
    /// Reads T from XML bytes; with mustExist empty bytes give null instead of an error.
    /// </summary>
    public static T LoadXml<T>(byte[] bytes, bool mustExist) where T : class
    {
        if (mustExist && (bytes == null || bytes.Length == 0))
            return null;
        return LoadData<T>(Encoding.UTF8.GetString(bytes));
    }

    public static T LoadData<T>(string xml) where T : class
    {
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        using (StringReader reader = new StringReader(xml.TrimStart('\uFEFF')))
        {
            return (T)serializer.Deserialize(reader);
        }
    }

    public static string SaveData<T>(T data)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        using (StringWriter writer = new StringWriter())
        {
            serializer.Serialize(writer, data);
            return writer.ToString();
        }
    }
}
