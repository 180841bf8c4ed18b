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
            // A struct or class shows its own fields, as send takes them.
            if (!t.IsPrimitive && !t.IsEnum && t != typeof(string) && MySerializer.GetMembers(t).Length > 0)
                return t.Name + "{" + Fields(t) + "}";
            return t.Name;
        }

        /// <summary>
        /// A new message of the named class with the fields set from "field=value" words, each
        /// value written as the log prints it: numbers, enums (name or number), bools, strings
        /// (quotes optional), nested classes and structs as {field=value, ...}, arrays or lists of
        /// any of those as [a, b] (of plain values also as a,b,c), byte[] also as "3 bytes 0A0B0C"
        /// (quoted, for the space). Fields left out keep their defaults. Throws ArgumentException
        /// naming what is wrong.
        /// </summary>
        public static MsgBase Build(string name, IEnumerable<string> assignments)
        {
            Type t;
            if (!ByName.TryGetValue(name, out t))
                throw new ArgumentException("no message class " + name);
            MsgBase msg = (MsgBase)Activator.CreateInstance(t);
            foreach (string a in assignments)
                Assign(msg, t, a);
            return msg;
        }

        /// <summary>
        /// Sets one field of obj (of class t) from its "field=value" text.
        /// </summary>
        static void Assign(object obj, Type t, string assignment)
        {
            int eq = assignment.IndexOf('=');
            if (eq <= 0)
                throw new ArgumentException("not field=value: " + assignment);
            string fieldName = assignment.Substring(0, eq).Trim();
            FieldInfo f = MySerializer.GetMembers(t).FirstOrDefault(m => string.Equals(m.Name, fieldName, StringComparison.OrdinalIgnoreCase));
            if (f == null)
                throw new ArgumentException(t.Name + " has no field " + fieldName + " (fields: " + Fields(t) + ")");
            f.SetValue(obj, Parse(assignment.Substring(eq + 1).Trim(), f.FieldType, f.Name));
        }

        static object Parse(string text, Type type, string field)
        {
            Type element = type.IsArray ? type.GetElementType()
                : (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) ? type.GetGenericArguments()[0] : null;
            if (text == "null" && !type.IsValueType)
                return null;
            if ((type == typeof(string) || type == typeof(byte[])) && text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
                text = text.Substring(1, text.Length - 2);
            if (type == typeof(byte[]))
            {
                // As the log prints it: "3 bytes 0A0B0C".
                System.Text.RegularExpressions.Match bytes = System.Text.RegularExpressions.Regex.Match(text, "^([0-9]+) bytes ?([0-9A-Fa-f]*)$");
                if (bytes.Success && bytes.Groups[2].Length == 2 * int.Parse(bytes.Groups[1].Value))
                    return Convert.FromHexString(bytes.Groups[2].Value);
            }
            if (element != null)
            {
                List<string> parts = SplitTop(Inner(text, '[', ']', false, field), field);
                IList items = type.IsArray ? (IList)Array.CreateInstance(element, parts.Count) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < parts.Count; i++)
                {
                    object item = Parse(parts[i], element, field);
                    if (type.IsArray)
                        items[i] = item;
                    else
                        items.Add(item);
                }
                return items;
            }
            if (!type.IsPrimitive && !type.IsEnum && type != typeof(string) && type != typeof(decimal))
            {
                object obj = Activator.CreateInstance(type, true);
                foreach (string part in SplitTop(Inner(text, '{', '}', true, field), field))
                    Assign(obj, type, part);
                return obj;
            }
            return ParseSimple(text, type, field);
        }

        /// <summary>
        /// The text between the open and close brackets around it; without them, the text itself
        /// unless they are required.
        /// </summary>
        static string Inner(string text, char open, char close, bool required, string field)
        {
            if (text.Length >= 2 && text[0] == open && text[text.Length - 1] == close)
                return text.Substring(1, text.Length - 2);
            if (required || (text.Length > 0 && (text[0] == open || text[text.Length - 1] == close)))
                throw new ArgumentException(field + ": \"" + text + "\" is not written " + open + "..." + close);
            return text;
        }

        /// <summary>
        /// The text's parts between the commas that stand outside brackets and quotes, trimmed;
        /// none for blank text.
        /// </summary>
        static List<string> SplitTop(string text, string field)
        {
            List<string> parts = new List<string>();
            if (text.Trim().Length == 0)
                return parts;
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (ch == '"')
                    quoted = !quoted;
                else if (quoted)
                    continue;
                else if (ch == '[' || ch == '{')
                    depth++;
                else if (ch == ']' || ch == '}')
                    depth--;
                else if (ch == ',' && depth == 0)
                {
                    parts.Add(text.Substring(start, i - start).Trim());
                    start = i + 1;
                }
                if (depth < 0)
                    throw new ArgumentException(field + ": unbalanced brackets in " + text);
            }
            if (depth != 0 || quoted)
                throw new ArgumentException(field + ": unbalanced brackets or quotes in " + text);
            parts.Add(text.Substring(start).Trim());
            return parts;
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
