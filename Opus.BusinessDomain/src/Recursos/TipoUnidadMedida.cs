/*
 * Enumeration whose declaration order differs from its numeric order.
 */
namespace Opus.BusinessDomain.Recursos
{
    /// <summary>
    /// Tipos de unidades de medida
    /// </summary>
    public enum TipoUnidadMedida
    {
        Ninguno,
        Volumen,
        Tiempo,
        PorcentajeDeMaterial,
        PorcentajeDeManoDeObra,
        PorcentajeDeHerramienta,
        PorcentajeDeEquipo,
        /// <summary>
        /// Setting 12 here makes the four following members 12 to 15, leaving 7 to 11 for
        /// Superficie through Otro below.
        /// </summary>
        PorcentajeDeFlete = 12,
        PorcentajeDeTrabajo,
        PorcentajeDeMatriz,
        PorcentajeDeAuxiliares,
        Superficie = 7,
        Longitud,
        Peso,
        Potencia,
        Otro
    }
}
