using System;
using System.Linq;
using System.Reflection;

namespace Prisarex.Extensions
{
    public static class TypeExtensions
    {
        /// <summary>
        /// The public property of that name, also when an interface inherits it from a base
        /// interface; null when there is none.
        /// </summary>
        public static PropertyInfo GetPropertyExtended(this Type type, string name)
        {
            return type.GetProperty(name)
                   ?? type.GetInterfaces().Select(i => i.GetProperty(name)).FirstOrDefault(p => p != null);
        }

        /// <summary>
        /// True when the type is T, derives from it or implements it.
        /// </summary>
        public static bool InheritsFrom<T>(this Type type)
        {
            return typeof(T).IsAssignableFrom(type);
        }
    }
}
