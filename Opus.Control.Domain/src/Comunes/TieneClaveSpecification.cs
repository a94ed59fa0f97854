/*
 * Specification met by any entity whose Clave is neither null nor empty; a key made only of spaces
 * still passes.
 */
using JalreRex.Domain;
using System;
using System.Linq.Expressions;

namespace Opus.Control.Domain.Comunes
{
    public class TieneClaveSpecification : Specification<Entity>
    {
        public override Expression<Func<Entity, bool>> ToExpression()
        {
            return entity => !string.IsNullOrEmpty(entity.Clave);
        }
    }
}
