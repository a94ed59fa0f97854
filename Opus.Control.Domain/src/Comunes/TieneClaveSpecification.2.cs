/*
 * Declares a specification over any Entity, overriding the ToExpression member inherited from the
 * Specification base class.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using JalreRex.Domain;

namespace Opus.Control.Domain.Comunes
{
    public class TieneClaveSpecification : Specification<Entity>
    {
        public override Expression<Func<Entity, bool>> ToExpression()
        {
            return null;
        }
    }
}
