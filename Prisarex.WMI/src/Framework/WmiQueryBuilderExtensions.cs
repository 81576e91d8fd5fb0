using System;
using System.Linq.Expressions;
using Prisarex.Extensions;

namespace Prisarex.WMI.Framework
{
    public static class WmiQueryBuilderExtensions
    {
        /// <summary>
        /// Adds a property whose WMI name is the model property's own name.
        /// </summary>
        public static IWmiQueryBuilder<T> AddProperty<T, TProperty>(this IWmiQueryBuilder<T> builder, Expression<Func<T, TProperty>> expression)
        {
            return builder.AddProperty(expression, expression.GetPropertyName());
        }
    }
}
