// Stand-in for db4o's Db4objects.Db4o (Db4oFactory.OpenFile, IObjectContainer, IObjectSet): an object
// store in one file. Stored objects are kept with everything they reference; Newtonsoft.Json writes
// them (their fields, as db4o stores fields) with type names and shared references preserved.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Db4objects.Db4o
{
    public static class Db4oFactory
    {
        /// <summary>
        /// Opens the store in the file; a missing file is created empty.
        /// </summary>
        public static IObjectContainer OpenFile(string path)
        {
            return new FileObjectContainer(path);
        }
    }

    public interface IObjectContainer : IDisposable
    {
        /// <summary>All stored objects of type T, subclasses and objects held by other stored objects included.</summary>
        IList<T> Query<T>();

        /// <summary>All stored objects of the type, like Query&lt;T&gt;.</summary>
        IObjectSet QueryByExample(Type type);

        /// <summary>Stored objects are always loaded whole: nothing to do.</summary>
        void Activate(object obj, int depth);

        /// <summary>Stores a new object with the objects it references; an object of this container is updated.</summary>
        void Store(object obj);

        /// <summary>Removes the object from the store.</summary>
        void Delete(object obj);

        /// <summary>Writes the store to the file. Changes not committed are dropped when the container is disposed.</summary>
        void Commit();
    }

    public interface IObjectSet : IEnumerable
    {
        int Count { get; }
        object this[int index] { get; }
    }

    internal class ObjectSet : IObjectSet
    {
        private readonly List<object> _items;

        public ObjectSet(List<object> items)
        {
            _items = items;
        }

        public int Count { get { return _items.Count; } }
        public object this[int index] { get { return _items[index]; } }
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }

    internal class FileObjectContainer : IObjectContainer
    {
        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            PreserveReferencesHandling = PreserveReferencesHandling.Objects,
            ContractResolver = new FieldContractResolver(),
            Formatting = Formatting.Indented,
        };

        private readonly string _path;
        // The objects given to Store, in the order they were stored. What they reference is stored with them.
        private List<object> _roots;

        public FileObjectContainer(string path)
        {
            _path = Path.GetFullPath(path);
            if (!File.Exists(_path))
                File.WriteAllText(_path, "[]");
            string json = File.ReadAllText(_path);
            _roots = JsonConvert.DeserializeObject<List<object>>(json, JsonSettings) ?? new List<object>();
        }

        public IList<T> Query<T>()
        {
            return AllObjects().OfType<T>().ToList();
        }

        public IObjectSet QueryByExample(Type type)
        {
            return new ObjectSet(AllObjects().Where(type.IsInstanceOfType).ToList());
        }

        public void Activate(object obj, int depth)
        {
        }

        public void Store(object obj)
        {
            CheckOpen();
            if (obj == null || AllObjects().Contains(obj, ReferenceComparer.Instance))
                return;
            _roots.Add(obj);
        }

        public void Delete(object obj)
        {
            CheckOpen();
            _roots.RemoveAll(r => ReferenceEquals(r, obj));
        }

        public void Commit()
        {
            CheckOpen();
            string json = JsonConvert.SerializeObject(_roots, typeof(List<object>), JsonSettings);
            // Written beside the file first, so a failure leaves the last committed state.
            string tmp = _path + ".tmp";
            File.WriteAllText(tmp, json);
            File.Copy(tmp, _path, true);
            File.Delete(tmp);
        }

        public void Dispose()
        {
            _roots = null;
        }

        private void CheckOpen()
        {
            if (_roots == null)
                throw new ObjectDisposedException(_path);
        }

        /// <summary>
        /// The stored objects and, depth first, the objects they reference, each once.
        /// </summary>
        private List<object> AllObjects()
        {
            CheckOpen();
            List<object> found = new List<object>();
            HashSet<object> seen = new HashSet<object>(ReferenceComparer.Instance);
            Stack<object> todo = new Stack<object>();
            for (int i = _roots.Count - 1; i >= 0; i--)
                todo.Push(_roots[i]);
            while (todo.Count > 0)
            {
                object o = todo.Pop();
                if (o == null || o is string || o is Type || o is Delegate || o.GetType().IsValueType || !seen.Add(o))
                    continue;
                List<object> children = new List<object>();
                if (o is IDictionary)
                {
                    foreach (DictionaryEntry e in (IDictionary)o)
                    {
                        children.Add(e.Key);
                        children.Add(e.Value);
                    }
                }
                else if (o is IEnumerable)
                {
                    foreach (object item in (IEnumerable)o)
                        children.Add(item);
                }
                else
                {
                    found.Add(o);
                    foreach (FieldInfo f in FieldContractResolver.StoredFields(o.GetType()))
                        children.Add(f.GetValue(o));
                }
                for (int i = children.Count - 1; i >= 0; i--)
                    todo.Push(children[i]);
            }
            return found;
        }
    }

    internal class ReferenceComparer : IEqualityComparer<object>
    {
        public static readonly ReferenceComparer Instance = new ReferenceComparer();
        public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
        public int GetHashCode(object obj) { return RuntimeHelpers.GetHashCode(obj); }
    }

    /// <summary>
    /// Writes the fields of an object (public or not, those of base classes included) instead of its
    /// properties, and reads objects back without calling a constructor, as db4o does.
    /// </summary>
    internal class FieldContractResolver : DefaultContractResolver
    {
        public static IEnumerable<FieldInfo> StoredFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType) || f.FieldType == typeof(IntPtr))
                        continue;
                    yield return f;
                }
            }
        }

        protected override JsonObjectContract CreateObjectContract(Type objectType)
        {
            JsonObjectContract contract = base.CreateObjectContract(objectType);
            if (!objectType.IsAbstract && !objectType.IsInterface)
            {
                contract.DefaultCreator = () => FormatterServices.GetUninitializedObject(objectType);
                contract.DefaultCreatorNonPublic = false;
            }
            return contract;
        }

        protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
        {
            List<JsonProperty> properties = new List<JsonProperty>();
            HashSet<string> names = new HashSet<string>();
            foreach (FieldInfo f in StoredFields(type))
            {
                JsonProperty p = CreateProperty(f, MemberSerialization.Fields);
                // "<Name>k__BackingField" of an auto-property is written as "Name"; a name a
                // subclass already uses gets the declaring class in front.
                string name = f.Name.StartsWith("<") && f.Name.Contains(">") ? f.Name.Substring(1, f.Name.IndexOf('>') - 1) : f.Name;
                if (!names.Add(name))
                {
                    name = f.DeclaringType.Name + "." + name;
                    names.Add(name);
                }
                p.PropertyName = name;
                p.ValueProvider = new ReflectionValueProvider(f);
                p.Readable = true;
                p.Writable = true;
                p.Ignored = false;
                properties.Add(p);
            }
            return properties;
        }
    }
}
