namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain
{
    /// <summary>
    /// Representa el tipo de renglón en el programa.
    /// </summary>
    public enum TipoRenglonPrograma
    {
        /// <summary>
        /// Role of a row in the schedule tree.
        /// </summary>
        Ninguno = 0,
        Agrupador = 1,
        Actividad = 2,
        Raiz = 3,
        Indefinido = Ninguno,
        Grupo = Raiz,
        Paquete = Actividad,
        Concepto = Actividad
    }
}
