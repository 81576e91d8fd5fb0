using System.Linq.Expressions;

namespace Prisarex.Extensions
{
    public static class ExpressionExtensions
    {
        /// <summary>
        /// The member name of x => x.Prop or () => Prop; a boxing Convert around the member is
        /// looked through.
        /// </summary>
        public static string GetPropertyName(this LambdaExpression expression)
        {
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            return ((MemberExpression)body).Member.Name;
        }
    }
}
