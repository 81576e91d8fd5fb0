using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq.Expressions;

namespace Prisarex.Helpers
{
    public static class ObjectHelper
    {
        /// <summary>
        /// Throws when either argument is null or their runtime types differ.
        /// </summary>
        public static void DeepCopy(object source, object destination)
        {
            // We need to make sure the source and destination are not null
            // as well as the source and destination are of the same type.
            if (source != null && destination != null && source.GetType() == destination.GetType())
            {
                // Retrieve the list of properties on the source
                var sourceProperties = source.GetType().GetProperties();
                // CanWrite is checked, but a property with no public getter throws in GetValue.
                if (sourceProperties.Length <= 0) return;

                // Iterate through the list of properties.
                foreach (var prop in sourceProperties)
                {
                    // Skip the property it it cannot be written to. (Not sure why this would be the case)
                    if (!prop.CanWrite) continue;

                    // Retrieve the value of the property that is being iterated
                    var value = prop.GetValue(source, null);

                    // Set the property value of the destination to be the same as the source.
                    prop.SetValue(destination, value, null);

                    // If the value of the property being iterated is null, there is nothing more to copy
                    if (value == null) continue;

                    // Collect all properties of the child object
                    var valueProperties = value.GetType().GetProperties();

                    // If the child object has properties and a parameterless constructor, and is no
                    // collection, we have a complex POCO object on our hands: the destination gets a
                    // new child with the source child's properties copied into it. Other values
                    // (strings, structs, lists) stay assigned as they are.
                    if (valueProperties.Length > 0 && value.GetType().GetConstructor(Type.EmptyTypes) != null && !(value is System.Collections.IEnumerable))
                    {
                        var child = Activator.CreateInstance(value.GetType());
                        DeepCopy(value, child);
                        prop.SetValue(destination, child, null);
                    }
                }
            }
            else
            {
                throw new Exception("Source and destination cannot be null and must be of the same type!");
            }
        }

        /// <summary>
        /// If the value passed in is null, a new GUID will be created and returned.
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static Guid AssignGuid(Guid? guid)
        {
            // A fresh Guid is generated on every call, even when guid has a value and that value
            // is returned.
            var result = new Guid?(Guid.NewGuid());

            if (guid.HasValue)
            {
                result = guid;
            }

            return result.GetValueOrDefault();
        }

        public static object GetPropertyValue(object item, string propertyName)
        {
            object result = null;

            // A null item throws. An unknown property name gives null, the same as a property
            // whose value is null.
            var prop = item.GetType().GetProperty(propertyName);

            if (prop != null)
            {
                result = prop.GetValue(item, null);
            }

            return result;
        }
    }
}
