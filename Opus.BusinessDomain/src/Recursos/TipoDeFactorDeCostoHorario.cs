namespace Opus.BusinessDomain.Recursos
{
    /// <summary>
    /// Indica el tipo de FCH (Factor de Costo Horario)
    /// </summary>
    public enum TipoDeFactorDeCostoHorario
    {
        /// <summary>
        /// Zero value; the other members mirror CategoriaDeFactorEquipoCH by name and number.
        /// </summary>
        Ninguno,
        CargoFijo,
        Consumo,
        Operacion

    }
}
