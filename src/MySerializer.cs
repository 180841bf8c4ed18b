// Most of the game's files call MySerializer without importing Google.ProtocolBuffers (only
// NetManagerMisc.cs does, and it names the class in full); this alias lets both forms find it.
global using MySerializer = Google.ProtocolBuffers.MySerializer;

using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Google.ProtocolBuffers
{
    /// <summary>
    /// Writes a message to bytes and reads it back by its [MemberAttribute] fields, the game's
    /// wire format. All numbers are little-endian (see BinarySerializer).
    /// Order: the fields of the topmost base class first, then each derived class's own, each
    /// class's fields by tag. So every message starts with MsgBase's cmd (ushort) and msgtype
    /// (byte), and a body can be read as an outer message (its leading fields) and again as the
    /// subtype class that derives from it; bytes after the fields read are ignored.
    /// Field types: byte, sbyte, bool (1 byte), short, ushort, int, uint, long, ulong, float,
    /// double, enums (as their underlying type), string, byte[], arrays and List&lt;T&gt; of any of
    /// these, and nested classes or structs with [MemberAttribute] fields.
    /// A string, byte[], array or List with a Length in its attribute takes exactly that many
    /// bytes or elements (cut or padded with zeros/defaults); without one it is an int count then
    /// the bytes or elements. A null nested value writes as a default one; a null string, array
    /// or list writes as empty.
    /// </summary>
    public static class MySerializer
    {
        // Most elements a count prefix may announce; a larger count is taken as bad data.
        private const int MaxCount = 1000000;

        private static readonly ConcurrentDictionary<Type, FieldInfo[]> members = new ConcurrentDictionary<Type, FieldInfo[]>();

        public static byte[] Serialize(object msg)
        {
            if (msg == null)
            {
                throw new ArgumentNullException("msg");
            }
            BinarySerializer writer = new BinarySerializer();
            WriteObject(writer, msg, msg.GetType());
            return writer.ToArray();
        }

        /// <summary>
        /// Reads body as a T. Returns null (default) for a null body or one too short for T's
        /// fields, or one whose counts make no sense.
        /// </summary>
        public static T Deserialize<T>(byte[] body)
        {
            object v = Deserialize(typeof(T), body);
            return v == null ? default(T) : (T)v;
        }

        /// <summary>
        /// Deserialize for a type known only at run time (the server stand-in decodes by the
        /// command number it reads).
        /// </summary>
        public static object Deserialize(Type type, byte[] body)
        {
            if (body == null)
            {
                return null;
            }
            try
            {
                return ReadObject(new BinarySerializer(body, 0), type);
            }
            catch (EndOfStreamException)
            {
                return null;
            }
            catch (InvalidDataException)
            {
                return null;
            }
        }

        /// <summary>
        /// The [MemberAttribute] fields of type in wire order: base classes first, then by tag.
        /// </summary>
        public static FieldInfo[] GetMembers(Type type)
        {
            return members.GetOrAdd(type, FindMembers);
        }

        private static FieldInfo[] FindMembers(Type type)
        {
            List<Type> chain = new List<Type>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            List<FieldInfo> list = new List<FieldInfo>();
            foreach (Type t in chain)
            {
                FieldInfo[] own = t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => f.GetCustomAttribute<MemberAttribute>() != null)
                    .OrderBy(f => f.GetCustomAttribute<MemberAttribute>().Tag)
                    .ToArray();
                for (int i = 1; i < own.Length; i++)
                {
                    if (own[i].GetCustomAttribute<MemberAttribute>().Tag == own[i - 1].GetCustomAttribute<MemberAttribute>().Tag)
                    {
                        throw new InvalidOperationException(t.Name + ": " + own[i - 1].Name + " and " + own[i].Name + " have the same tag");
                    }
                }
                list.AddRange(own);
            }
            return list.ToArray();
        }

        #region 写
        private static void WriteObject(BinarySerializer w, object obj, Type type)
        {
            if (obj == null)
            {
                obj = Create(type);
            }
            foreach (FieldInfo f in GetMembers(type))
            {
                WriteValue(w, f.GetValue(obj), f.FieldType, f.GetCustomAttribute<MemberAttribute>().Length, f);
            }
        }

        private static void WriteValue(BinarySerializer w, object v, Type type, int length, FieldInfo field)
        {
            if (type.IsEnum)
            {
                type = Enum.GetUnderlyingType(type);
                if (v != null)
                {
                    v = Convert.ChangeType(v, type);
                }
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte: w.WriteByte(v == null ? (byte)0 : (byte)v); return;
                case TypeCode.SByte: w.WriteSByte(v == null ? (sbyte)0 : (sbyte)v); return;
                case TypeCode.Boolean: w.WriteBool(v != null && (bool)v); return;
                case TypeCode.Int16: w.WriteShort(v == null ? (short)0 : (short)v); return;
                case TypeCode.UInt16: w.WriteUShort(v == null ? (ushort)0 : (ushort)v); return;
                case TypeCode.Int32: w.WriteInt(v == null ? 0 : (int)v); return;
                case TypeCode.UInt32: w.WriteUInt(v == null ? 0u : (uint)v); return;
                case TypeCode.Int64: w.WriteLong(v == null ? 0L : (long)v); return;
                case TypeCode.UInt64: w.WriteULong(v == null ? 0UL : (ulong)v); return;
                case TypeCode.Single: w.WriteFloat(v == null ? 0f : (float)v); return;
                case TypeCode.Double: w.WriteDouble(v == null ? 0d : (double)v); return;
                case TypeCode.String:
                    if (length > 0)
                    {
                        w.WriteString((string)v, length);
                    }
                    else
                    {
                        w.WriteString((string)v);
                    }
                    return;
            }
            if (type == typeof(byte[]))
            {
                byte[] bytes = (byte[])v;
                if (length > 0)
                {
                    w.WriteBytes(bytes, length);
                }
                else
                {
                    w.WriteInt(bytes == null ? 0 : bytes.Length);
                    w.WriteBytes(bytes);
                }
                return;
            }
            Type element = ElementType(type);
            if (element != null)
            {
                IList items = (IList)v;
                int count = items == null ? 0 : items.Count;
                if (length > 0)
                {
                    count = length;
                }
                else
                {
                    w.WriteInt(count);
                }
                for (int i = 0; i < count; i++)
                {
                    object item = (items != null && i < items.Count) ? items[i] : null;
                    WriteValue(w, item, element, 0, field);
                }
                return;
            }
            if (IsNested(type))
            {
                WriteObject(w, v, type);
                return;
            }
            throw new NotSupportedException(Describe(field) + ": type " + type.Name + " cannot go on the wire");
        }
        #endregion

        #region 读
        private static object ReadObject(BinarySerializer r, Type type)
        {
            object obj = Create(type);
            foreach (FieldInfo f in GetMembers(type))
            {
                f.SetValue(obj, ReadValue(r, f.FieldType, f.GetCustomAttribute<MemberAttribute>().Length, f));
            }
            return obj;
        }

        private static object ReadValue(BinarySerializer r, Type type, int length, FieldInfo field)
        {
            if (type.IsEnum)
            {
                return Enum.ToObject(type, ReadValue(r, Enum.GetUnderlyingType(type), 0, field));
            }
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte: return r.ReadByte();
                case TypeCode.SByte: return r.ReadSByte();
                case TypeCode.Boolean: return r.ReadBool();
                case TypeCode.Int16: return r.ReadShort();
                case TypeCode.UInt16: return r.ReadUShort();
                case TypeCode.Int32: return r.ReadInt();
                case TypeCode.UInt32: return r.ReadUInt();
                case TypeCode.Int64: return r.ReadLong();
                case TypeCode.UInt64: return r.ReadULong();
                case TypeCode.Single: return r.ReadFloat();
                case TypeCode.Double: return r.ReadDouble();
                case TypeCode.String: return length > 0 ? r.ReadString(length) : r.ReadString();
            }
            if (type == typeof(byte[]))
            {
                return r.ReadBytes(length > 0 ? length : ReadCount(r));
            }
            Type element = ElementType(type);
            if (element != null)
            {
                int count = length > 0 ? length : ReadCount(r);
                IList items;
                if (type.IsArray)
                {
                    items = Array.CreateInstance(element, count);
                    for (int i = 0; i < count; i++)
                    {
                        items[i] = ReadValue(r, element, 0, field);
                    }
                }
                else
                {
                    items = (IList)Activator.CreateInstance(type);
                    for (int i = 0; i < count; i++)
                    {
                        items.Add(ReadValue(r, element, 0, field));
                    }
                }
                return items;
            }
            if (IsNested(type))
            {
                return ReadObject(r, type);
            }
            throw new NotSupportedException(Describe(field) + ": type " + type.Name + " cannot go on the wire");
        }

        private static int ReadCount(BinarySerializer r)
        {
            int count = r.ReadInt();
            if (count < 0 || count > MaxCount)
            {
                throw new InvalidDataException("bad count " + count);
            }
            return count;
        }
        #endregion

        /// <summary>
        /// The element type of T[] or List&lt;T&gt;, else null.
        /// </summary>
        private static Type ElementType(Type type)
        {
            if (type.IsArray && type.GetArrayRank() == 1)
            {
                return type.GetElementType();
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return type.GetGenericArguments()[0];
            }
            return null;
        }

        /// <summary>
        /// A class or struct of the game's own (not a framework type) that can be made empty.
        /// </summary>
        private static bool IsNested(Type type)
        {
            if (type.Namespace != null && (type.Namespace == "System" || type.Namespace.StartsWith("System.")))
            {
                return false;
            }
            return !type.IsPrimitive && !type.IsAbstract && !type.IsInterface && type != typeof(object)
                && (type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null);
        }

        private static object Create(Type type)
        {
            return Activator.CreateInstance(type, true);
        }

        private static string Describe(FieldInfo field)
        {
            return field == null ? "value" : field.DeclaringType.Name + "." + field.Name;
        }
    }
}
