// Stand-in for the platform's positional serialisation (TGS.Utility.ObjectSerialize): SerializeHelper and SerializeItem.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace TGS.Utility.ObjectSerialize
{
    /// <summary>
    /// One stored item: either a value (int, double, bool, string, enum, dictionary, list or null)
    /// or a nesting item that holds sub-items in write order.
    /// </summary>
    public class SerializeItem
    {
        private readonly object m_value;
        private readonly List<SerializeItem> m_subItems;

        internal SerializeItem(object value)
        {
            m_value = value;
        }

        internal SerializeItem(List<SerializeItem> subItems)
        {
            m_subItems = subItems;
        }

        public List<SerializeItem> ToSubItems()
        {
            return m_subItems ?? new List<SerializeItem>();
        }

        public int ToInt32() { return Convert.ToInt32(m_value, CultureInfo.InvariantCulture); }
        public double ToDouble() { return Convert.ToDouble(m_value, CultureInfo.InvariantCulture); }
        public bool ToBoolean() { return Convert.ToBoolean(m_value, CultureInfo.InvariantCulture); }
        public object ToObject() { return m_value; }

        public override string ToString()
        {
            return m_value == null ? "" : Convert.ToString(m_value, CultureInfo.InvariantCulture);
        }

        internal XElement ToXml()
        {
            if (m_subItems != null)
                return new XElement("items", m_subItems.Select(i => i.ToXml()));
            return ValueToXml("item", m_value);
        }

        internal static SerializeItem FromXml(XElement e)
        {
            if (e.Name == "items")
                return new SerializeItem(e.Elements().Select(FromXml).ToList());
            return new SerializeItem(ValueFromXml(e));
        }

        // <item t="int">5</item>; enums, dictionaries and lists also carry their type name.
        private static XElement ValueToXml(string name, object value)
        {
            XElement e = new XElement(name);
            if (value == null)
            {
                e.SetAttributeValue("t", "null");
                return e;
            }
            Type type = value.GetType();
            if (value is string || type.IsPrimitive)
            {
                e.SetAttributeValue("t", Type.GetTypeCode(type).ToString());
                e.Value = value is double ? ((double)value).ToString("R", CultureInfo.InvariantCulture)
                    : value is float ? ((float)value).ToString("R", CultureInfo.InvariantCulture)
                    : Convert.ToString(value, CultureInfo.InvariantCulture);
                return e;
            }
            e.SetAttributeValue("type", type.AssemblyQualifiedName);
            if (type.IsEnum)
            {
                e.SetAttributeValue("t", "enum");
                e.Value = Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            }
            else if (value is IDictionary)
            {
                e.SetAttributeValue("t", "dict");
                foreach (DictionaryEntry entry in (IDictionary)value)
                    e.Add(new XElement("entry", ValueToXml("key", entry.Key), ValueToXml("value", entry.Value)));
            }
            else if (value is IList)
            {
                e.SetAttributeValue("t", "list");
                foreach (object element in (IList)value)
                    e.Add(ValueToXml("value", element));
            }
            else
            {
                throw new ArgumentException("SerializeHelper cannot store a value of type " + type.FullName);
            }
            return e;
        }

        private static object ValueFromXml(XElement e)
        {
            string t = (string)e.Attribute("t");
            switch (t)
            {
                case "null":
                    return null;
                case "enum":
                    return Enum.ToObject(ResolveType(e), long.Parse(e.Value, CultureInfo.InvariantCulture));
                case "dict":
                    IDictionary dict = (IDictionary)Activator.CreateInstance(ResolveType(e));
                    foreach (XElement entry in e.Elements("entry"))
                        dict[ValueFromXml(entry.Element("key"))] = ValueFromXml(entry.Element("value"));
                    return dict;
                case "list":
                    IList list = (IList)Activator.CreateInstance(ResolveType(e));
                    foreach (XElement element in e.Elements("value"))
                        list.Add(ValueFromXml(element));
                    return list;
                default:
                    TypeCode code = (TypeCode)Enum.Parse(typeof(TypeCode), t);
                    return Convert.ChangeType(e.Value, code, CultureInfo.InvariantCulture);
            }
        }

        private static Type ResolveType(XElement e)
        {
            string name = (string)e.Attribute("type");
            Type type = Type.GetType(name);
            if (type == null)
            {
                // Loaded assemblies first, so types of an assembly not on the probing path still resolve.
                string fullName = name.Substring(0, name.IndexOf(", ", name.LastIndexOf(']') + 1, StringComparison.Ordinal));
                type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(x => x != null);
            }
            if (type == null)
                throw new TypeLoadException("Unknown serialised type " + name);
            return type;
        }
    }

    /// <summary>
    /// Collects items in write order. BeginAddItem starts a fresh capture (captures may nest) and
    /// EndAddItem returns one item holding what was added since. AddItem(SerializeItem) appends one
    /// item that nests the given one, so a reader gets it back as items[k].ToSubItems()[0].
    /// </summary>
    public class SerializeHelper
    {
        private readonly Stack<List<SerializeItem>> m_captures = new Stack<List<SerializeItem>>();

        private List<SerializeItem> Current
        {
            get
            {
                if (m_captures.Count == 0)
                    m_captures.Push(new List<SerializeItem>());
                return m_captures.Peek();
            }
        }

        public void BeginAddItem()
        {
            m_captures.Push(new List<SerializeItem>());
        }

        public SerializeItem EndAddItem()
        {
            return new SerializeItem(m_captures.Count == 0 ? new List<SerializeItem>() : m_captures.Pop());
        }

        public void AddItem(SerializeItem item)
        {
            Current.Add(new SerializeItem(new List<SerializeItem> { item }));
        }

        public void AddItem(int value) { Current.Add(new SerializeItem(value)); }
        public void AddItem(double value) { Current.Add(new SerializeItem(value)); }
        public void AddItem(bool value) { Current.Add(new SerializeItem(value)); }
        public void AddItem(string value) { Current.Add(new SerializeItem(value)); }

        /// <summary>Enums, dictionaries and lists keep their runtime type through a save and load.</summary>
        public void AddItem(object value)
        {
            Current.Add(new SerializeItem(value));
        }

        /// <summary>Writes obj.SerializeData() (the object's public SerializeData method) to the file.</summary>
        public static bool SaveConfigFile<T>(string path, T obj)
        {
            MethodInfo save = obj.GetType().GetMethod("SerializeData", Type.EmptyTypes);
            SerializeItem root = (SerializeItem)save.Invoke(obj, null);
            new XDocument(new XElement("serialize", root.ToXml())).Save(path);
            return true;
        }

        /// <summary>
        /// Reads a file written by SaveConfigFile into the existing obj through its public
        /// DeserializeData(SerializeItem). A missing or unreadable file is logged and gives false.
        /// </summary>
        public static bool LoadConfigFile<T>(string path, T obj)
        {
            try
            {
                SerializeItem root = SerializeItem.FromXml(XDocument.Load(path).Root.Elements().First());
                MethodInfo load = obj.GetType().GetMethod("DeserializeData", new[] { typeof(SerializeItem) });
                load.Invoke(obj, new object[] { root });
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.Instance.Error("Cannot read " + path + ": " + ex.Message);
                return false;
            }
        }
    }
}
