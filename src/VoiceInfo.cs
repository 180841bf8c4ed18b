using System;

/// <summary>
/// Voice message record: id plus duration, with a countdown timer used by the UI.
/// </summary>
public class VoiceInfo : IObjectData
{
    public ulong id;

    public int time;

    public bool updateTimer;

    public float timer;

    // Properties
    public string DisName
    {
        get;
        set;
    }

    // Methods
    public int GetQuality()
    {
        return 0;
    }

    public void SetBaseInfo(BinarySerializer bin)
    {

    }

    /// <summary>
    /// Packs 12 bytes: id as 8 bytes at offset 0, time as 4 bytes at offset 8, in machine byte
    /// order. Example: id 1, time 5 on little-endian gives 01 00..00 | 05 00 00 00.
    /// </summary>
    public byte[] GetData()
    {
        byte[] data = new byte[12];
        byte[] bytes = BitConverter.GetBytes(id);
        Array.Copy(bytes, data, 8);
        bytes = BitConverter.GetBytes(time);
        Array.Copy(bytes, 0, data, 8, 4);
        return data;
    }

    /// <summary>
    /// Resets the countdown to 10 and clears the shown name; the timer stops updating until
    /// reenabled.
    /// </summary>
    public void TimerOut()
    {
        updateTimer = false;
        timer = 10f;
        DisName = string.Empty;
    }
}
