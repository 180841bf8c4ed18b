using System;

/// <summary>
/// Marks a field of a message or of a small data struct as part of the wire layout that
/// Google.ProtocolBuffers.MySerializer reads and writes. Fields go out in tag order, base-class
/// fields first. Length is the fixed size on the wire: bytes for a string or a byte[], elements
/// for an array or a List; 0 (the default) means the value carries its own count prefix instead.
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
public sealed class MemberAttribute : Attribute
{
    public int Tag { get; private set; }

    public int Length { get; private set; }

    public MemberAttribute(int tag)
        : this(tag, 0)
    {
    }

    public MemberAttribute(int tag, int length)
    {
        Tag = tag;
        Length = length;
    }
}
