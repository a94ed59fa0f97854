/*
 * Base for conditions written as expression trees, which IsSatisfiedBy can also test against a
 * single object.
 */
using System;
using System.Linq.Expressions;

namespace Opus.Control.Domain.Comunes
{
    public abstract class Specification<T>
    {
        public abstract Expression<Func<T, bool>> ToExpression();

        public bool IsSatisfiedBy(T entity)
        {
            // The expression is compiled anew on every call.
            var predicate = ToExpression().Compile();
            return predicate(entity);
        }
    }
}
