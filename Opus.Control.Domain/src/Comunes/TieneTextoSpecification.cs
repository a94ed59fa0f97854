/*
 * Specification met by any string that is neither null nor empty; a string of spaces still passes.
 */
using System;
using System.Linq.Expressions;

namespace Opus.Control.Domain.Comunes
{
    public class TieneTextoSpecification : Specification<string>
    {
        public override Expression<Func<string, bool>> ToExpression()
        {
            return dato => !string.IsNullOrEmpty(dato);
        }
    }
}
