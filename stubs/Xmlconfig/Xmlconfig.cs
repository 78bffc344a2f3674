// Stand-in for VAkos.Xmlconfig (outside library, not served), written from its callers in
// VehicleButton, Operator and Demo: Settings["A"]["B"]... reaches a node at any depth, creating
// missing nodes; each node has a value (Value, boolValue, intValue, floatValue) and may have
// children at the same time;
// Commit() writes the file. The file holds one element per node below <Settings>, the value in
// its "value" attribute, e.g. <Settings><Collect><FMS value="True"><Filter value="False" /></FMS></Collect></Settings>.
using System;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace VAkos
{
    public class Xmlconfig
    {
        private readonly string _path;
        private readonly XDocument _doc;

        public ConfigSetting Settings { get; private set; }

        /// <summary>
        /// Loads path. A missing file is made empty (callers always pass create = true).
        /// </summary>
        public Xmlconfig(string path, bool create)
        {
            _path = path;
            if (File.Exists(path))
            {
                _doc = XDocument.Load(path);
            }
            else
            {
                _doc = new XDocument(new XElement("Settings"));
                Commit();
            }
            Settings = new ConfigSetting(_doc.Root, _doc);
        }

        public void Commit()
        {
            lock (_doc)
            {
                _doc.Save(_path);
            }
        }
    }

    public class ConfigSetting
    {
        private readonly XElement _element;
        private readonly object _lock;

        internal ConfigSetting(XElement element, object lockObject)
        {
            _element = element;
            _lock = lockObject;
        }

        /// <summary>
        /// The child node of that name; made when missing.
        /// </summary>
        public ConfigSetting this[string name]
        {
            get
            {
                lock (_lock)
                {
                    XElement child = _element.Element(name);
                    if (child == null)
                    {
                        child = new XElement(name);
                        _element.Add(child);
                    }
                    return new ConfigSetting(child, _lock);
                }
            }
        }

        /// <summary>
        /// "" while the node holds no value.
        /// </summary>
        public string Value
        {
            get
            {
                lock (_lock)
                {
                    return (string)_element.Attribute("value") ?? "";
                }
            }
            set
            {
                lock (_lock)
                {
                    _element.SetAttributeValue("value", value ?? "");
                }
            }
        }

        public bool boolValue
        {
            get { bool b; return bool.TryParse(Value, out b) && b; }
            set { Value = value.ToString(); }
        }

        public int intValue
        {
            get { int i; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : 0; }
            set { Value = value.ToString(CultureInfo.InvariantCulture); }
        }

        public float floatValue
        {
            get { float f; return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f; }
            set { Value = value.ToString("R", CultureInfo.InvariantCulture); }
        }
    }
}
