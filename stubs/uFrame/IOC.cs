// Stand-in for uFrame's IOC container: a small working replacement written for this project from
// its callers in src (register and resolve by type and name, [Inject] fields and properties).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace uFrame.IOC
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter)]
    public class InjectAttribute : Attribute
    {
        public string Name { get; private set; }
        public InjectAttribute() { }
        public InjectAttribute(string name) { Name = name; }
    }

    public interface IUFrameContainer
    {
        void RegisterInstance(Type baseType, object instance, string name = null, bool injectNow = true);
        void RegisterInstance<T>(T instance, string name = null, bool injectNow = true);
        void Register<TBase, TConcrete>(string name = null);
        object Resolve(Type baseType, string name = null, bool requireInstance = false);
        T Resolve<T>(string name = null, bool requireInstance = false) where T : class;
        IEnumerable<T> ResolveAll<T>();
        IEnumerable<object> ResolveAll(Type type);
        void Inject(object obj);
        object CreateInstance(Type type, params object[] args);
    }

    public class UFrameContainer : IUFrameContainer
    {
        readonly List<KeyValuePair<Tuple<Type, string>, object>> instances = new List<KeyValuePair<Tuple<Type, string>, object>>();
        readonly Dictionary<Tuple<Type, string>, Type> mappings = new Dictionary<Tuple<Type, string>, Type>();

        public UFrameContainer() { RegisterInstance<IUFrameContainer>(this); }

        public void RegisterInstance(Type baseType, object instance, string name = null, bool injectNow = true)
        {
            var key = Tuple.Create(baseType, name);
            instances.RemoveAll(p => p.Key.Equals(key));
            instances.Add(new KeyValuePair<Tuple<Type, string>, object>(key, instance));
            if (injectNow) Inject(instance);
        }

        public void RegisterInstance<T>(T instance, string name = null, bool injectNow = true) { RegisterInstance(typeof(T), instance, name, injectNow); }
        public void Register<TBase, TConcrete>(string name = null) { mappings[Tuple.Create(typeof(TBase), name)] = typeof(TConcrete); }

        public object Resolve(Type baseType, string name = null, bool requireInstance = false)
        {
            var key = Tuple.Create(baseType, name);
            foreach (var p in instances) if (p.Key.Equals(key)) return p.Value;
            Type concrete;
            if (!requireInstance && mappings.TryGetValue(key, out concrete)) return CreateInstance(concrete);
            return null;
        }

        public T Resolve<T>(string name = null, bool requireInstance = false) where T : class { return (T)Resolve(typeof(T), name, requireInstance); }
        public IEnumerable<T> ResolveAll<T>() { return ResolveAll(typeof(T)).Cast<T>(); }
        public IEnumerable<object> ResolveAll(Type type)
        {
            return instances.Where(p => p.Key.Item1 == type).Select(p => p.Value).Distinct().ToList();
        }

        /// <summary>Sets every [Inject] field and property from the registered instances.</summary>
        public void Inject(object obj)
        {
            if (obj == null) return;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var t = obj.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(flags | BindingFlags.DeclaredOnly))
                {
                    var a = f.GetCustomAttribute<InjectAttribute>();
                    if (a == null) continue;
                    var v = Resolve(f.FieldType, a.Name);
                    if (v != null) f.SetValue(obj, v);
                }
                foreach (var p in t.GetProperties(flags | BindingFlags.DeclaredOnly))
                {
                    var a = p.GetCustomAttribute<InjectAttribute>();
                    if (a == null || !p.CanWrite) continue;
                    var v = Resolve(p.PropertyType, a.Name);
                    if (v != null) p.SetValue(obj, v);
                }
            }
        }

        public object CreateInstance(Type type, params object[] args)
        {
            object obj;
            if (args != null && args.Length > 0) obj = Activator.CreateInstance(type, args);
            else
            {
                var ctor = type.GetConstructors().OrderBy(c => c.GetParameters().Length).First();
                obj = ctor.Invoke(ctor.GetParameters().Select(p => Resolve(p.ParameterType)).ToArray());
            }
            Inject(obj);
            return obj;
        }
    }
}
