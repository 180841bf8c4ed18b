// Part of the server stand-in: the game's message classes by number and by name (reflection
// over the game assembly's MsgBase-derived classes), a message as text for the log, and a
// message built from the console's "field=value" words.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Google.ProtocolBuffers;

namespace GameServer
{
    public static class Messages
    {
        /// <summary>
        /// Every message class with a parameterless constructor, by name.
        /// </summary>
        public static readonly SortedDictionary<string, Type> ByName = new SortedDictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        // (cmd << 8 | msgtype) -> class; the head is what a new instance of the class sets.
        static readonly Dictionary<int, Type> byHead = new Dictionary<int, Type>();

        static Messages()
        {
            Type[] types;
            try
            {
                types = typeof(MsgBase).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            foreach (Type t in types.OrderBy(t => t.FullName, StringComparer.Ordinal))
            {
                if (t == typeof(MsgBase) || !typeof(MsgBase).IsAssignableFrom(t) || t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null)
                    continue;
                ByName[t.Name] = t;
                MsgBase head = (MsgBase)Activator.CreateInstance(t);
                int key = head.cmd << 8 | head.msgtype;
                if (!byHead.ContainsKey(key))
                    byHead[key] = t;
            }
        }

        /// <summary>
        /// The class of a received head: the subtype's class, else the command's, else null.
        /// </summary>
        public static Type Find(ushort cmd, byte msgtype)
        {
            Type t;
            if (byHead.TryGetValue(cmd << 8 | msgtype, out t))
                return t;
            if (byHead.TryGetValue(cmd << 8, out t))
                return t;
            return null;
        }

        /// <summary>
        /// A received body as "Name {field=value, ...}", decoded by the class of its head.
        /// </summary>
        public static string Describe(byte[] body)
        {
            CmdInfo info = new CmdInfo(body);
            Type t = Find(info.cmd, info.msgtype);
            if (t == null)
                return "unknown command " + info.cmd + " subtype " + info.msgtype + " (" + body.Length + " bytes)";
            object msg = MySerializer.Deserialize(t, body);
            if (msg == null)
                return t.Name + " not readable from " + body.Length + " bytes";
            return Describe(msg);
        }

        public static string Describe(object msg)
        {
            StringBuilder text = new StringBuilder(msg.GetType().Name);
            text.Append(' ');
            AppendObject(text, msg);
            return text.ToString();
        }

        static void AppendObject(StringBuilder text, object obj)
        {
            text.Append('{');
            bool first = true;
            foreach (FieldInfo f in MySerializer.GetMembers(obj.GetType()))
            {
                if (!first)
                    text.Append(", ");
                first = false;
                text.Append(f.Name).Append('=');
                AppendValue(text, f.GetValue(obj));
            }
            text.Append('}');
        }

        static void AppendValue(StringBuilder text, object v)
        {
            if (v == null)
            {
                text.Append("null");
            }
            else if (v is string)
            {
                text.Append('"').Append((string)v).Append('"');
            }
            else if (v is byte[])
            {
                byte[] bytes = (byte[])v;
                text.Append(bytes.Length).Append(" bytes");
                if (bytes.Length > 0)
                    text.Append(' ').Append(Convert.ToHexString(bytes, 0, Math.Min(bytes.Length, 64))).Append(bytes.Length > 64 ? "..." : string.Empty);
            }
            else if (v is IList)
            {
                text.Append('[');
                IList items = (IList)v;
                for (int i = 0; i < items.Count; i++)
                {
                    if (i > 0)
                        text.Append(", ");
                    AppendValue(text, items[i]);
                }
                text.Append(']');
            }
            else if (v is IFormattable || v is bool)
            {
                text.Append(Convert.ToString(v, CultureInfo.InvariantCulture));
            }
            else
            {
                AppendObject(text, v);
            }
        }

        /// <summary>
        /// The wire fields of a class with their types, for the console's "msgs".
        /// </summary>
        public static string Fields(Type t)
        {
            return string.Join(" ", MySerializer.GetMembers(t).Select(f => f.Name + ":" + TypeName(f.FieldType)));
        }

        static string TypeName(Type t)
        {
            if (t.IsArray)
                return TypeName(t.GetElementType()) + "[]";
            if (t.IsGenericType)
                return t.Name.Substring(0, t.Name.IndexOf('`')) + "<" + string.Join(",", t.GetGenericArguments().Select(TypeName)) + ">";
            return t.Name;
        }

        /// <summary>
        /// A new message of the named class with the fields set from "field=value" words: numbers,
        /// enums (name or number), bools, strings, and arrays or lists of those as comma lists
        /// (byte[] too). Throws ArgumentException naming what is wrong.
        /// </summary>
        public static MsgBase Build(string name, IEnumerable<string> assignments)
        {
            Type t;
            if (!ByName.TryGetValue(name, out t))
                throw new ArgumentException("no message class " + name);
            MsgBase msg = (MsgBase)Activator.CreateInstance(t);
            foreach (string a in assignments)
            {
                int eq = a.IndexOf('=');
                if (eq <= 0)
                    throw new ArgumentException("not field=value: " + a);
                string fieldName = a.Substring(0, eq);
                FieldInfo f = MySerializer.GetMembers(t).FirstOrDefault(m => string.Equals(m.Name, fieldName, StringComparison.OrdinalIgnoreCase));
                if (f == null)
                    throw new ArgumentException(t.Name + " has no field " + fieldName + " (fields: " + Fields(t) + ")");
                f.SetValue(msg, Parse(a.Substring(eq + 1), f.FieldType, f.Name));
            }
            return msg;
        }

        static object Parse(string text, Type type, string field)
        {
            Type element = type.IsArray ? type.GetElementType()
                : (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) ? type.GetGenericArguments()[0] : null;
            if (element != null)
            {
                string[] parts = text.Length == 0 ? new string[0] : text.Split(',');
                IList items = type.IsArray ? (IList)Array.CreateInstance(element, parts.Length) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < parts.Length; i++)
                {
                    object item = ParseSimple(parts[i].Trim(), element, field);
                    if (type.IsArray)
                        items[i] = item;
                    else
                        items.Add(item);
                }
                return items;
            }
            return ParseSimple(text, type, field);
        }

        static object ParseSimple(string text, Type type, string field)
        {
            try
            {
                if (type == typeof(string))
                    return text;
                if (type.IsEnum)
                    return Enum.Parse(type, text, true);
                if (type == typeof(bool))
                    return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
                if (type.IsPrimitive)
                    return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is ArgumentException)
            {
                throw new ArgumentException(field + ": \"" + text + "\" is not a " + type.Name);
            }
            throw new ArgumentException(field + ": a " + type.Name + " cannot be set from the console");
        }
    }
}
