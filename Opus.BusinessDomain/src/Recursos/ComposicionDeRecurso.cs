/*
 * Classifies a resource's composition as none, simple or compound; every later member is an alias
 * of Simple or Compuesto.
 */
using JalreRex.Commons.Localization;
using System.ComponentModel;

namespace Opus.BusinessDomain.Recursos
{
    [TypeConverter(typeof(LocalizedEnumConverter))]
    public enum ComposicionDeRecurso
    {
        /// <summary>
        /// Ninguno is the default value, 0.
        /// </summary>
        Ninguno,

        Simple,

        Compuesto,

        /// <summary>
        /// An alias shares its target's number, so turning a value back into a name may give either
        /// name.
        /// </summary>
        Atomico = Simple,

        Explosionado = Compuesto,

        UnElemento = Simple,

        NoComp = Simple,

        VariosElementos = Compuesto,

        Auxiliar = Compuesto,
    }
}
