using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Prisarex.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The member's [Description] text, else its [Display(Description = ...)] text, else its
        /// name; a value with no member of its own gives its ToString() form.
        /// </summary>
        public static string ToDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            return field?.GetCustomAttribute<DescriptionAttribute>()?.Description
                   ?? field?.GetCustomAttribute<DisplayAttribute>()?.GetDescription()
                   ?? value.ToString();
        }

        /// <summary>
        /// Parses an enum member by its name.
        /// </summary>
        public static T ToEnum<T>(this string value) where T : struct
        {
            return (T)Enum.Parse(typeof(T), value);
        }
    }
}
