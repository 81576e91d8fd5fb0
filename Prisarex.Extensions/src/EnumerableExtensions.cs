using System;
using System.Collections.Generic;

namespace Prisarex.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Runs the action on each item now, enumerating the source once.
        /// </summary>
        public static void Apply<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
                action(item);
        }
    }
}
