using System.IO;

/// <summary>
/// Opens the game's text files.
/// </summary>
public static class MyFile
{
    /// <summary>
    /// A reader over the file, or null when it does not exist; with logMissing a missing file is
    /// reported.
    /// </summary>
    public static StreamReader LoadFile(string path, bool logMissing)
    {
        if (!File.Exists(path))
        {
            if (logMissing && LOG.LogError)
                UnityEngine.Debug.LogError("file not found: " + path);
            return null;
        }
        return new StreamReader(path);
    }
}
