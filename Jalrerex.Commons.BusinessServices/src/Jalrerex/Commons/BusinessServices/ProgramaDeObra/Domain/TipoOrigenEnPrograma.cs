namespace Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain
{
    /// <summary>
    /// Enumerador que representa los diferentes tipos de actividad que puede tener una actividad.
    /// </summary>
    public enum TipoOrigenEnPrograma
    {
        /// <summary>
        /// La actividad es ordinaria, es decir, siempre estuvo en el programa.
        /// </summary>
        Ordinario = 0,
        /// <summary>
        /// La actividad es extraordinaria, es decir, se ha añadido al programa a posteriori.
        /// </summary>
        Extraordinario = 1,
        Obra = Ordinario,
        Insertado = Ordinario,
        Presupuesto = Ordinario,
        Propuesta = Extraordinario
    }
}
