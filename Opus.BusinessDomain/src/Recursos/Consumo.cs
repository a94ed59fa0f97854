/*
 * Holds one consumed input and its quantity and derives the input's cost into the owned Costo
 * object, in consolidated, Mn and Me forms, each with standby and idle shares.
 */
using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessDomain.Recursos
{
    public class Consumo
    {
        public Consumo()
        {
            Costo = new Costo();
        }

        public RecursoMaterial Insumo { get; set; }

        public decimal Cantidad { get; set; }

        public Costo Costo { get; set; }

        /// <summary>
        /// With no Insumo, the cost is reset and nothing else is computed. The consolidated cost
        /// multiplies the unrounded unit cost, while Mn and Me round their unit costs to the cost
        /// decimals before multiplying. The percentages must already be fractions, as 0.25 for 25%.
        /// </summary>
        public virtual void CalcularCostos(decimal porcentajeEnEspera, decimal porcentajeInactivo, CalculosDecimalesInfo decimalesInfo)
        {
            if (Insumo == null)
            {
                Costo.Inicializar();
                return;
            }

            var costoUnitario = Insumo.CostoUnitario;

            porcentajeEnEspera = porcentajeEnEspera.Precision(decimalesInfo.Porcentajes);
            porcentajeInactivo = porcentajeInactivo.Precision(decimalesInfo.Porcentajes);

            Costo.Consolidado = (costoUnitario * Cantidad).Precision(decimalesInfo.Costos);
            Costo.Mn = (Insumo.CostoUnitarioMn.Precision(decimalesInfo.Costos) * Cantidad).Precision(decimalesInfo.Costos);
            Costo.Me = (Insumo.CostoUnitarioMe.Precision(decimalesInfo.Costos) * Cantidad).Precision(decimalesInfo.Costos);

            Costo.EnEspera = (Costo.Consolidado * porcentajeEnEspera).Precision(decimalesInfo.Costos);
            Costo.EnEsperaMn = (Costo.Mn * porcentajeEnEspera).Precision(decimalesInfo.Costos);
            Costo.EnEsperaMe = (Costo.Me * porcentajeEnEspera).Precision(decimalesInfo.Costos);
            Costo.Inactivo = (Costo.Consolidado * porcentajeInactivo).Precision(decimalesInfo.Costos);
            Costo.InactivoMn = (Costo.Mn * porcentajeInactivo).Precision(decimalesInfo.Costos);
            Costo.InactivoMe = (Costo.Me * porcentajeInactivo).Precision(decimalesInfo.Costos);
        }

        /// <summary>
        /// Clears the input and quantity and resets the cost. Unlike CalcularCostos with a null
        /// Insumo, this also zeroes Cantidad.
        /// </summary>
        public virtual void Inicializar()
        {
            Insumo = null;
            Cantidad = 0M;
            Costo.Inicializar();
        }
    }
}
