using System;
using System.Linq.Expressions;
using System.Management;
using System.Reflection;

namespace Prisarex.WMI.Framework
{
    /// <summary>
    /// Extension methods that copy raw WMI values into model properties by name.
    /// </summary>
    public static class PropertyOperation
    {
        /// <summary>
        /// Process WMI property and set the model property to match
        /// </summary>
        /// <typeparam name="T">Generic type</typeparam>
        /// <param name="model">Model object</param>
        /// <param name="wmiPropertyValue">WMI property value</param>
        /// <param name="propertyName">Model property name</param>
        public static void ProcessWmiProperty<T>(this T model, object wmiPropertyValue, string propertyName)
        {
            // params and results are all in the model, so overloading is not needed here

            // get model property info by its name
            var propInfo = model.GetType().GetProperty(propertyName);
            // The property must exist on the runtime type; a missing name leaves propInfo null,
            // and the failure happens here, before the try block.
            var propertyType = propInfo.PropertyType;

            // look for a TryParse implementation for a "smart set", else use a trycatch with Convert.ChangeType
            MethodInfo tryParse = propertyType.GetMethod("TryParse", BindingFlags.Public | BindingFlags.Static, Type.DefaultBinder, new Type[] { typeof(string), propertyType.MakeByRefType() }, null);

            // Any conversion failure is swallowed, leaving the property at its earlier value.
            try
            {
                if (tryParse != null) // TryParse exists
                {
                    // The ToString result is passed to TryParse; args[1] receives the parsed
                    // value, or the type's default when parsing fails.
                    object[] args = new object[] { wmiPropertyValue.ToString(), null };
                    tryParse.Invoke(null, args);
                    var value = args[1];
                    propInfo.SetValue(model, value);

                    // special handling of DateTime TryParse since there are multiple formats with limited flexibility
                    if (propertyType == typeof(DateTime) && Convert.ToDateTime(value) == default(DateTime))
                    {
                        // try the WMI DateTimeConvert
                        propInfo.SetValue(model, ManagementDateTimeConverter.ToDateTime(wmiPropertyValue.ToString()));
                    }
                }
                else
                {
                    // Used for types that have no TryParse(string, out T); an enum takes the WMI code.
                    propInfo.SetValue(model, propertyType.IsEnum ? Enum.ToObject(propertyType, wmiPropertyValue) : Convert.ChangeType(wmiPropertyValue, propertyType));
                }
            }
            catch
            {
                // ignored conversion failures
            }
        }
    }
}
