using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Prisarex.Helpers
{
    /// <summary>
    /// Convenient methods to better manipulate List types.
    /// </summary>
    public static class CollectionHelper
    {
        /// <summary>
        /// This method will convert a collection of a given type into another collection.
        /// Example: ConvertCollection<VoContract, VoViewModel>(listOfVoContracts);
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TDestination"></typeparam>
        /// <param name="sourceList"></param>
        /// <returns></returns>
        public static List<TDestination> Convert<TSource, TDestination>(List<TSource> sourceList)
            where TDestination : new()
        {
            // A null source gives an empty list rather than null, so callers can always enumerate
            // the result.
            var result = new List<TDestination>();

            if (sourceList == null)
                return result;

            result.AddRange(sourceList.Select(item => ConvertItem<TSource, TDestination>(item)));

            return result;
        }

        public static TDestination ConvertItem<TSource, TDestination>(TSource item)
            where TDestination : new()
        {
            // Both branches build a new TDestination through its parameterless constructor; the
            // destination is never null.
            TDestination result = default(TDestination) != null ? Activator.CreateInstance<TDestination>() : new TDestination();

            // Properties are read from the runtime type of item, so derived-type properties are
            // copied too; a null item throws here.
            var propertyInfo = item.GetType().GetProperties();

            foreach (var prop in propertyInfo)
            {
                var value = prop.GetValue(item, null);
                var resInfo = result.GetType().GetProperty(prop.Name);

                // Source properties with no same-named property on the destination are skipped, so
                // the two types only need to share names.
                if (resInfo == null) continue;

                try
                {
                    // Only List<T> properties that cannot be assigned to the destination property
                    // as they are (List<A> to List<B>) are converted element by element; every
                    // other value, lists included, is assigned by reference.
                    if (IsList(prop))
                    {
                        var genericType = prop.PropertyType.GetGenericArguments()[0];
                        if (!resInfo.PropertyType.IsAssignableFrom(prop.PropertyType))
                        {
                            // The destination property must also be a generic type, or
                            // GetGenericArguments()[0] throws; the empty catch below then leaves
                            // that property unset.
                            var resInfoType = resInfo.PropertyType.GetGenericArguments()[0];

                            // Obtain the method info by the methodName and method type
                            var methodInfo = typeof(CollectionHelper).GetMethod("Convert", BindingFlags.Public | BindingFlags.Static);

                            // Specify the types of the generic parameters
                            Type[] genericArguments = { genericType, resInfoType };

                            // Generate a generic method
                            var genericMethod = methodInfo.MakeGenericMethod(genericArguments);

                            // Invoke the method
                            var val = genericMethod.Invoke(null, new object[] { value });

                            // A null source list reaches Convert through Invoke and comes back as
                            // an empty list, not null.
                            resInfo.SetValue(result, val, null);
                        }
                        else
                        {
                            resInfo.SetValue(result, value, null);
                        }
                    }
                    else
                    {
                        // Type mismatches and read-only destination properties throw on SetValue
                        // and are silently ignored, leaving that destination property at its
                        // default.
                        resInfo.SetValue(result, value, null);
                    }
                }
                catch
                {
                }
            }

            return result;
        }

        private static bool IsList(PropertyInfo prop)
        {
            var result = false;

            if (prop.PropertyType.IsGenericType)
            {
                var genDef = prop.PropertyType.GetGenericTypeDefinition();
                // The open generic definition prints as "System.Collections.Generic.List`1[T]", so
                // only List<T> matches; IList<T>, arrays and other collections do not.
                result = (genDef.ToString() == "System.Collections.Generic.List`1[T]");
            }

            return result;
        }
    }
}
