/*
 * Works out the cost of a machine's special parts per unit of economic life and derives its
 * standby and idle costs, storing them all in Costo. There is no count multiplier: the insumo's
 * unit cost is divided directly by VidaEconomica and brought to the cost precision, for the
 * consolidated, Mn and Me figures alike.
 */
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
using Opus.BusinessDomain.Propuesta;
using JalreRex.Commons.Rounding;

namespace Opus.BusinessDomain.Recursos
{
    /// <summary>
    /// Parte de la matriz actual, especifica el consumo de piezas especiales de un Insumo que se trate de maquinaria
    /// </summary>
    public class ConsumoPiezasEspeciales : Consumo
    {
        /// <summary>
        /// Propiedad que se usa para el matriz
        /// </summary>
        public decimal VidaEconomica { get; set; }

        #region Miembros de IConsumo

        /// <summary>
        /// <see cref="Consumo.CalcularCostos(decimal,decimal, CalculosDecimalesInfo)"/>
        /// </summary>
        public override void CalcularCostos(decimal porcentajeEnEspera, decimal porcentajeInactivo,
            CalculosDecimalesInfo decimalesInfo)
        {
            // Both rates are brought to percentage precision first, so every product below uses
            // the adjusted rate.
            porcentajeEnEspera = porcentajeEnEspera .Precision(decimalesInfo.Porcentajes);
            porcentajeInactivo = porcentajeInactivo.Precision(decimalesInfo.Porcentajes);
            // A zero life sets the three base costs to zero rather than dividing by zero, so the
            // standby and idle costs also come out as zero.
            if (VidaEconomica == 0)
            {
                Costo.Consolidado = 0;
                Costo.Mn = 0;
                Costo.Me = 0;
            }
            else
            {
                // A missing insumo gives zero costs here rather than stopping early. For example,
                // a unit cost of 900 over a life of 300 gives 3.
                Costo.Consolidado = Insumo == null ? 0 : (Insumo.CostoUnitario/VidaEconomica).Precision(decimalesInfo.Costos);
                Costo.Mn = Insumo == null ? 0 : (Insumo.CostoUnitarioMn/VidaEconomica).Precision(decimalesInfo.Costos);
                Costo.Me = Insumo == null ? 0 : (Insumo.CostoUnitarioMe/VidaEconomica).Precision(decimalesInfo.Costos);
            }
            // Standby and idle costs come from the adjusted base costs, so a standby rate of 0.2
            // turns the 3 into 0.6.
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
