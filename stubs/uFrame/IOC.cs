// Stand-in for uFrame 1.6's dependency container (uFrame.IOC): the [Inject] attribute and a
// container of instances registered by type and name. Written from the game's callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace uFrame.IOC
{
    /// <summary>Marks a field or property the container fills in Inject; Name picks a named registration.</summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class InjectAttribute : Attribute
    {
        public InjectAttribute() { }
        public InjectAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    public class UFrameContainer
    {
        private sealed class Registration
        {
            public Type Type;
            public string Name;
            public object Instance;
        }

        // In registration order.
        private readonly List<Registration> _registrations = new List<Registration>();

        /// <summary>View model type -> the controller that creates it (filled by RegisterController).</summary>
        internal readonly Dictionary<Type, object> ViewModelCreators = new Dictionary<Type, object>();

        public void RegisterInstance<T>(T instance, string name = null)
        {
            RegisterInstance(typeof(T), instance, name);
        }

        public void RegisterInstance(Type type, object instance, string name = null)
        {
            _registrations.Add(new Registration { Type = type, Name = name, Instance = instance });
        }

        public T Resolve<T>(string name = null)
        {
            var instance = Resolve(typeof(T), name);
            return instance is T typed ? typed : default;
        }

        /// <summary>The instance registered under exactly this type and name; null when there is none.</summary>
        public object Resolve(Type type, string name = null)
        {
            return _registrations.FirstOrDefault(r => r.Type == type && r.Name == name)?.Instance;
        }

        /// <summary>Every registered instance of type T, whatever its name.</summary>
        public IEnumerable<T> ResolveAll<T>()
        {
            return _registrations.Select(r => r.Instance).OfType<T>().ToList();
        }

        /// <summary>
        /// Fills every [Inject] field and property (any access level, inherited too) it can resolve;
        /// a member with nothing to resolve keeps its value.
        /// </summary>
        public void Inject(object obj)
        {
            if (obj == null) return;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = obj.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(flags))
                {
                    var inject = field.GetCustomAttribute<InjectAttribute>();
                    if (inject == null) continue;
                    var value = Resolve(field.FieldType, inject.Name);
                    if (value != null) field.SetValue(obj, value);
                }
                foreach (var property in type.GetProperties(flags))
                {
                    var inject = property.GetCustomAttribute<InjectAttribute>();
                    if (inject == null) continue;
                    var value = Resolve(property.PropertyType, inject.Name);
                    if (value != null) property.SetValue(obj, value);
                }
            }
        }
    }
}
