using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

/// <summary>
/// Little-endian reader and writer over a byte array, the byte order of every blob and message
/// the server sends. Built over data it reads from the given offset on; built empty it writes
/// into a buffer that grows, and ToArray returns what was written.
/// Strings are UTF-8: with a fixed length they fill that many bytes, padded with zeros (a longer
/// string is cut at a character boundary); without one they are an int byte count then the bytes.
/// Reading past the end throws EndOfStreamException.
/// </summary>
public class BinarySerializer
{
    private byte[] buffer;
    private int position;
    // Reading: the end of the data. Writing: the number of bytes written.
    private int length;

    /// <summary>
    /// A writer with an empty, growing buffer.
    /// </summary>
    public BinarySerializer()
    {
        buffer = new byte[64];
        position = 0;
        length = 0;
    }

    /// <summary>
    /// A reader over the whole of data.
    /// </summary>
    public BinarySerializer(byte[] data)
        : this(data, 0)
    {
    }

    /// <summary>
    /// A reader over data from offset to its end. A null array reads as empty.
    /// </summary>
    public BinarySerializer(byte[] data, int offset)
    {
        buffer = data ?? new byte[0];
        if (offset < 0 || offset > buffer.Length)
        {
            throw new ArgumentOutOfRangeException("offset");
        }
        position = offset;
        length = buffer.Length;
    }

    /// <summary>
    /// The read or write position in the array.
    /// </summary>
    public int Position
    {
        get { return position; }
        set
        {
            if (value < 0 || value > length)
            {
                throw new ArgumentOutOfRangeException("value");
            }
            position = value;
        }
    }

    /// <summary>
    /// Bytes left to read.
    /// </summary>
    public int Remaining
    {
        get { return length - position; }
    }

    #region 读
    public byte ReadByte()
    {
        Need(1);
        return buffer[position++];
    }

    public sbyte ReadSByte()
    {
        return (sbyte)ReadByte();
    }

    /// <summary>
    /// One byte; any value but 0 is true.
    /// </summary>
    public bool ReadBool()
    {
        return ReadByte() != 0;
    }

    public short ReadShort()
    {
        Need(2);
        short v = BinaryPrimitives.ReadInt16LittleEndian(new ReadOnlySpan<byte>(buffer, position, 2));
        position += 2;
        return v;
    }

    public ushort ReadUShort()
    {
        Need(2);
        ushort v = BinaryPrimitives.ReadUInt16LittleEndian(new ReadOnlySpan<byte>(buffer, position, 2));
        position += 2;
        return v;
    }

    public int ReadInt()
    {
        Need(4);
        int v = BinaryPrimitives.ReadInt32LittleEndian(new ReadOnlySpan<byte>(buffer, position, 4));
        position += 4;
        return v;
    }

    public uint ReadUInt()
    {
        Need(4);
        uint v = BinaryPrimitives.ReadUInt32LittleEndian(new ReadOnlySpan<byte>(buffer, position, 4));
        position += 4;
        return v;
    }

    public long ReadLong()
    {
        Need(8);
        long v = BinaryPrimitives.ReadInt64LittleEndian(new ReadOnlySpan<byte>(buffer, position, 8));
        position += 8;
        return v;
    }

    public ulong ReadULong()
    {
        Need(8);
        ulong v = BinaryPrimitives.ReadUInt64LittleEndian(new ReadOnlySpan<byte>(buffer, position, 8));
        position += 8;
        return v;
    }

    public float ReadFloat()
    {
        return BitConverter.Int32BitsToSingle(ReadInt());
    }

    public double ReadDouble()
    {
        return BitConverter.Int64BitsToDouble(ReadLong());
    }

    /// <summary>
    /// The next count bytes as a new array.
    /// </summary>
    public byte[] ReadBytes(int count)
    {
        if (count < 0)
        {
            throw new InvalidDataException("negative byte count " + count);
        }
        Need(count);
        byte[] v = new byte[count];
        Array.Copy(buffer, position, v, 0, count);
        position += count;
        return v;
    }

    /// <summary>
    /// A string in a fixed field of fixedLength bytes: the text ends at the first zero byte.
    /// </summary>
    public string ReadString(int fixedLength)
    {
        Need(fixedLength);
        int end = position;
        int stop = position + fixedLength;
        while (end < stop && buffer[end] != 0)
        {
            end++;
        }
        string v = Encoding.UTF8.GetString(buffer, position, end - position);
        position = stop;
        return v;
    }

    /// <summary>
    /// A string written with its byte count in front.
    /// </summary>
    public string ReadString()
    {
        int count = ReadInt();
        if (count < 0)
        {
            throw new InvalidDataException("negative string length " + count);
        }
        Need(count);
        string v = Encoding.UTF8.GetString(buffer, position, count);
        position += count;
        return v;
    }
    #endregion

    #region 写
    public void WriteByte(byte v)
    {
        Grow(1);
        buffer[position++] = v;
        Written();
    }

    public void WriteSByte(sbyte v)
    {
        WriteByte((byte)v);
    }

    public void WriteBool(bool v)
    {
        WriteByte(v ? (byte)1 : (byte)0);
    }

    public void WriteShort(short v)
    {
        Grow(2);
        BinaryPrimitives.WriteInt16LittleEndian(new Span<byte>(buffer, position, 2), v);
        position += 2;
        Written();
    }

    public void WriteUShort(ushort v)
    {
        Grow(2);
        BinaryPrimitives.WriteUInt16LittleEndian(new Span<byte>(buffer, position, 2), v);
        position += 2;
        Written();
    }

    public void WriteInt(int v)
    {
        Grow(4);
        BinaryPrimitives.WriteInt32LittleEndian(new Span<byte>(buffer, position, 4), v);
        position += 4;
        Written();
    }

    public void WriteUInt(uint v)
    {
        Grow(4);
        BinaryPrimitives.WriteUInt32LittleEndian(new Span<byte>(buffer, position, 4), v);
        position += 4;
        Written();
    }

    public void WriteLong(long v)
    {
        Grow(8);
        BinaryPrimitives.WriteInt64LittleEndian(new Span<byte>(buffer, position, 8), v);
        position += 8;
        Written();
    }

    public void WriteULong(ulong v)
    {
        Grow(8);
        BinaryPrimitives.WriteUInt64LittleEndian(new Span<byte>(buffer, position, 8), v);
        position += 8;
        Written();
    }

    public void WriteFloat(float v)
    {
        WriteInt(BitConverter.SingleToInt32Bits(v));
    }

    public void WriteDouble(double v)
    {
        WriteLong(BitConverter.DoubleToInt64Bits(v));
    }

    /// <summary>
    /// The bytes as they are, without a count. A null array writes nothing.
    /// </summary>
    public void WriteBytes(byte[] v)
    {
        if (v == null || v.Length == 0)
        {
            return;
        }
        Grow(v.Length);
        Array.Copy(v, 0, buffer, position, v.Length);
        position += v.Length;
        Written();
    }

    /// <summary>
    /// Exactly fixedLength bytes: v cut or padded with zeros.
    /// </summary>
    public void WriteBytes(byte[] v, int fixedLength)
    {
        Grow(fixedLength);
        int n = v == null ? 0 : Math.Min(v.Length, fixedLength);
        if (n > 0)
        {
            Array.Copy(v, 0, buffer, position, n);
        }
        Array.Clear(buffer, position + n, fixedLength - n);
        position += fixedLength;
        Written();
    }

    /// <summary>
    /// A string in a fixed field of fixedLength bytes, padded with zeros. A string too long for
    /// the field is cut at the last whole character that fits. Null writes as empty.
    /// </summary>
    public void WriteString(string v, int fixedLength)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(v ?? string.Empty);
        int n = bytes.Length;
        if (n > fixedLength)
        {
            n = fixedLength;
            // Step back over UTF-8 continuation bytes so no character is cut in half.
            while (n > 0 && (bytes[n] & 0xC0) == 0x80)
            {
                n--;
            }
        }
        Grow(fixedLength);
        Array.Copy(bytes, 0, buffer, position, n);
        Array.Clear(buffer, position + n, fixedLength - n);
        position += fixedLength;
        Written();
    }

    /// <summary>
    /// A string as its UTF-8 byte count (int) then the bytes. Null writes as empty.
    /// </summary>
    public void WriteString(string v)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(v ?? string.Empty);
        WriteInt(bytes.Length);
        WriteBytes(bytes);
    }

    /// <summary>
    /// What has been written, or for a reader the whole data.
    /// </summary>
    public byte[] ToArray()
    {
        byte[] v = new byte[length];
        Array.Copy(buffer, v, length);
        return v;
    }
    #endregion

    private void Need(int count)
    {
        if (count > length - position)
        {
            throw new EndOfStreamException("need " + count + " bytes at " + position + ", data is " + length);
        }
    }

    private void Grow(int count)
    {
        int need = position + count;
        if (need > buffer.Length)
        {
            int size = Math.Max(buffer.Length * 2, need);
            byte[] bigger = new byte[size];
            Array.Copy(buffer, bigger, length);
            buffer = bigger;
        }
    }

    private void Written()
    {
        if (position > length)
        {
            length = position;
        }
    }
}
