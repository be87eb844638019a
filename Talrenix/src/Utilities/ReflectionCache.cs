using System;
using System.Collections.Generic;
using System.Reflection;

namespace Talrenix.Utilities
{
    /// <summary>
    /// Field lists looked up once per type.
    /// </summary>
    public static class ReflectionCache
    {
        private static readonly Dictionary<Type, FieldInfo[]> _enumFields = new Dictionary<Type, FieldInfo[]>();
        private static readonly Dictionary<Type, FieldInfo[]> _privateFields = new Dictionary<Type, FieldInfo[]>();
        private static readonly Dictionary<Type, FieldInfo[]> _allFields = new Dictionary<Type, FieldInfo[]>();

        private static FieldInfo[] Get(Dictionary<Type, FieldInfo[]> cache, Type type, Func<Type, FieldInfo[]> read)
        {
            lock (cache)
            {
                FieldInfo[] fields;
                if (!cache.TryGetValue(type, out fields))
                    cache.Add(type, fields = read(type));
                return fields;
            }
        }

        /// <summary>
        /// The values of an enum type, in declaration order.
        /// </summary>
        public static FieldInfo[] GetEnumFields(Type enumType)
        {
            return Get(_enumFields, enumType, t => t.GetFields(BindingFlags.Public | BindingFlags.Static));
        }

        public static FieldInfo[] GetPrivateInstanceFields(Type type)
        {
            return Get(_privateFields, type, t => t.GetFields(BindingFlags.NonPublic | BindingFlags.Instance));
        }

        /// <summary>
        /// Instance fields of the type and all its base types, most derived first.
        /// </summary>
        private static FieldInfo[] GetAllInstanceFields(Type type)
        {
            return Get(_allFields, type, t =>
            {
                var list = new List<FieldInfo>();
                for (; t != null; t = t.BaseType)
                    list.AddRange(t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly));
                return list.ToArray();
            });
        }

        /// <summary>
        /// Copies into each field of target the non-null value of the source field with the same
        /// name and a fitting type (a controller takes the designer controls of its view this way).
        /// </summary>
        public static void SetFields(object target, object source)
        {
            var sourceFields = new Dictionary<string, FieldInfo>();
            foreach (FieldInfo f in GetAllInstanceFields(source.GetType()))
                if (!sourceFields.ContainsKey(f.Name)) sourceFields.Add(f.Name, f);
            foreach (FieldInfo f in GetAllInstanceFields(target.GetType()))
            {
                FieldInfo s;
                if (!sourceFields.TryGetValue(f.Name, out s) || !f.FieldType.IsAssignableFrom(s.FieldType)) continue;
                object value = s.GetValue(source);
                if (value != null) f.SetValue(target, value);
            }
        }
    }
}
