/*
 * Lists unit-of-measure categories numbered 0 to 11. Values 3 to 6 are the four percentage kinds,
 * and Ninguno is the default.
 */
namespace Opus.Control.Domain.Recursos
{
    public enum TipoUnidadMedida
    {
        Ninguno,
        Volumen,
        Tiempo,
        PorcentajeDeMaterial,
        PorcentajeDeManoDeObra,
        PorcentajeDeHerramienta,
        PorcentajeDeEquipo,
        Superficie,
        Longitud,
        Peso,
        Potencia,
        Otro
    }
}
