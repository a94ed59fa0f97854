namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain
{
    /// <summary>
    /// A precedence link between two schedulable rows. The type says which ends are tied, and the
    /// postponement can come as a number or a string.
    /// </summary>
    public interface IVinculo<TProgramable, TVinculo, TComponenteDeProgramable>
        where TProgramable : class, IProgramable<TProgramable, TVinculo, TComponenteDeProgramable>
        where TVinculo : class, IVinculo<TProgramable, TVinculo, TComponenteDeProgramable>
        where TComponenteDeProgramable : IComponenteDeProgramable
    {
        /// <summary>
        /// Obtiene o establece el renglón de inicio.
        /// </summary>
        TProgramable RenglonInicio { get; set; }

        /// <summary>
        /// Obtiene o establece el renglón de fin.
        /// </summary>
        TProgramable RenglonFin { get; set; }

        /// <summary>
        /// Obtiene o establece el valor de aplazamiento del vínculo.
        /// </summary>
        decimal Aplazamiento { get; set; }

        /// <summary>
        /// Obtiene o establece el valor de auplazamiento definido
        /// en la cadena de aplazamiento.
        /// </summary>
        string CadenaAplazamiento { get; set; }

        /// <summary>
        /// Representa el tipo de relación existente entre dos renglones programables.
        /// </summary>
        TipoDeVinculo Tipo { get; set; }
    }
}
