/*
 * Combines specifications by wrapping lambdas in a private subclass. And, Or and Not return new
 * specifications that check their operands again each time EsSatisfechaPor is called, not once
 * when built. Because the wrapper also derives from this class, combined specifications can be
 * combined further.
 */
using System;

namespace JalreRex.Commons.Services.Especificaciones
{
    /// <summary>
    /// Base of the specifications: a subclass says when a candidate satisfies it, and And, Or and Not
    /// combine it with another specification.
    /// </summary>
    public abstract class EspecificacionAbstracta<T> : IEspecificacion<T>
    {
        public abstract bool EsSatisfechaPor(T t);

        public IEspecificacion<T> And(IEspecificacion<T> especificacion)
        {
            // Short-circuits: the argument is evaluated only when this specification is satisfied.
            return new EspecificacionCompuesta(t => EsSatisfechaPor(t) && especificacion.EsSatisfechaPor(t));
        }

        public IEspecificacion<T> Or(IEspecificacion<T> especificacion)
        {
            // Short-circuits: the argument is evaluated only when this specification is not
            // satisfied.
            return new EspecificacionCompuesta(t => EsSatisfechaPor(t) || especificacion.EsSatisfechaPor(t));
        }

        public IEspecificacion<T> Not(IEspecificacion<T> especificacion)
        {
            return new EspecificacionCompuesta(t => !especificacion.EsSatisfechaPor(t));
        }

        private class EspecificacionCompuesta : EspecificacionAbstracta<T>
        {
            private readonly Func<T, bool> condicion;

            public EspecificacionCompuesta(Func<T, bool> condicion)
            {
                this.condicion = condicion;
            }

            public override bool EsSatisfechaPor(T t)
            {
                return condicion(t);
            }
        }
    }
}
