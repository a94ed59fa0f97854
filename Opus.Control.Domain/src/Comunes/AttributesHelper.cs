using System;
using System.Linq.Expressions;

namespace Opus.Control.Domain.Comunes
{
    /// <summary>
    /// Reads member names from lambda expressions, so that change notifications name properties
    /// without string literals.
    /// </summary>
    public static class AttributesHelper
    {
        /// <summary>
        /// Name of the property read by <paramref name="property"/>, e.g. "Monto" for () => this.Monto.
        /// </summary>
        public static string GetPropertyName<T>(Expression<Func<T>> property)
        {
            Expression body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            return ((MemberExpression)body).Member.Name;
        }
    }
}
