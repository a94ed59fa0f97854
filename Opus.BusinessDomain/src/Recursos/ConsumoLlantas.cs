/*
 * Works out a machine's tire cost per unit of economic life and, from it, the standby and idle
 * costs, writing all of them into Costo. The insumo's unit cost is multiplied by the number of
 * tires, divided by VidaEconomica, and then multiplied by each percentage. Every step is brought
 * to the precision in decimalesInfo, and the same path is followed for the consolidated, Mn and Me
 * figures.
 */
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
using Opus.BusinessDomain.Propuesta;
using JalreRex.Commons.Rounding;

namespace Opus.BusinessDomain.Recursos
{
    /// <summary>
    /// Parte de la matriz actual, especifica el consumo de llantas de un Insumo que se trate de maquinaria
    /// </summary>
    public class ConsumoLlantas : Consumo
    {
        /// <summary>
        /// Propiedad que se usa para el matriz
        /// </summary>
        public decimal VidaEconomica { get; set; }

        /// <summary>
        /// Numero de llantas, por operación
        /// </summary>
        public decimal NumeroDeLlantas { get; set; }

        #region Miembros de IConsumo

        /// <summary>
        /// <see cref="Consumo.CalcularCostos(decimal,decimal, CalculosDecimalesInfo)"/>
        /// </summary>
        public override void CalcularCostos(decimal porcentajeEnEspera, decimal porcentajeInactivo,
            CalculosDecimalesInfo decimalesInfo)
        {
            // With no insumo there is nothing to price, so Costo is handed to its own Inicializar
            // and none of the fields below are set.
            if (Insumo == null)
            {
                Costo.Inicializar();
                return;
            }
            // Both rates are brought to percentage precision first, so every product below uses
            // the adjusted rate.
            porcentajeEnEspera = porcentajeEnEspera.Precision(decimalesInfo.Porcentajes);
            porcentajeInactivo = porcentajeInactivo.Precision(decimalesInfo.Porcentajes);
            // Precision is applied before the division as well. For example, a unit cost of 1000
            // with 4 tires gives 4000 here.
            var consolidado = Insumo == null ? 0 : (Insumo.CostoUnitario * NumeroDeLlantas).Precision(decimalesInfo.Costos);
            var costoUnitarioMn = Insumo == null ? 0 : (Insumo.CostoUnitarioMn * NumeroDeLlantas).Precision(decimalesInfo.Costos);
            var costoUnitarioMe = Insumo == null ? 0 : (Insumo.CostoUnitarioMe * NumeroDeLlantas).Precision(decimalesInfo.Costos);
            // A zero VidaEconomica yields a zero cost instead of a division by zero. Continuing
            // the example, 4000 over a life of 2000 gives 2.
            Costo.Consolidado = VidaEconomica == 0 ? 0 : (consolidado / VidaEconomica).Precision(decimalesInfo.Costos);
            Costo.Mn = VidaEconomica == 0 ? 0 : (costoUnitarioMn / VidaEconomica).Precision(decimalesInfo.Costos);
            Costo.Me = VidaEconomica == 0 ? 0 : (costoUnitarioMe / VidaEconomica).Precision(decimalesInfo.Costos);
            // Standby and idle costs are built on the already adjusted Costo values, so a standby
            // rate of 0.5 turns the consolidated 2 into 1.
            Costo.EnEspera = (Costo.Consolidado * porcentajeEnEspera).Precision(decimalesInfo.Costos);
            Costo.EnEsperaMn = (Costo.Mn * porcentajeEnEspera).Precision(decimalesInfo.Costos);
            Costo.EnEsperaMe = (Costo.Me * porcentajeEnEspera).Precision(decimalesInfo.Costos);
            Costo.Inactivo = (Costo.Consolidado * porcentajeInactivo).Precision(decimalesInfo.Costos);
            Costo.InactivoMn = (Costo.Mn * porcentajeInactivo).Precision(decimalesInfo.Costos);
            Costo.InactivoMe = (Costo.Me * porcentajeInactivo).Precision(decimalesInfo.Costos);
        }

        #endregion
    }
}
