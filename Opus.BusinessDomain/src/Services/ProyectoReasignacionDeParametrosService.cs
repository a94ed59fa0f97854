/*
 * Copies settings held by a project proposal onto equipment hourly costs and budget rows. Each
 * public method handles one setting independently and changes the passed objects in place. The two
 * budget-row methods act only when their switch on the proposal's budget sheet is off; then they
 * force the affected rows to a value of 1.
 */
using System.Collections.Generic;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;
using Opus.BusinessDomain.Repositories;
namespace Opus.BusinessDomain.Services
{
    public class ProyectoReasignacionDeParametrosService
    {
        public void ReasignaConfiguracionPropuestaMultimoneda(ProyectoPropuesta proyectoPropuesta, RenglonDePresupuestoRegistry renglonesRepository)
        {
        }
        public void ReasignaConfiguracionDeMonedas(ProyectoPropuesta proyectoPropuesta)
        {
        }
        /// <summary>
        /// Reasigna la configuración especificada en los parámetros a cada costo horario específicado.
        /// </summary>
        public void ReasignaConfiguracionCostoHorario(
            ProyectoPropuesta propuesta, IList<CostoHorario> listaDeEquipo)
        {
            // Read once, so every item in the list receives the same configuration.
            ConfiguracionEquipo config = propuesta.ConfiguracionDeEquipo;
            foreach (CostoHorario ch in listaDeEquipo)
            {
                // Only the Argentina setting selects FormaArgentina; any other value of the enum
                // gives FormaTec.
                ch.FormaDeCalculo =
                    config.TipoDeCalculoCargosFijos == Recursos.EquipoCostoHorario.TipoDeCalculoCargosFijos.Argentina
                    ? FormaDeCalculoDeEquipo.FormaArgentina
                    : FormaDeCalculoDeEquipo.FormaTec;
                ch.AplicarConfiguracionDeFactores(config.PorcentajesEquipoCH);
            }
        }
        public void ReasignaTasaDeInteresEnEquipos(ProyectoPropuesta propuesta, IList<CostoHorario> equipos)
        {
            foreach (CostoHorario costoHorario in equipos)
            {
                // Overwrites each item's own rate with the single proposal-wide value.
                costoHorario.TasaDeInteresAnual = propuesta.ConfiguracionDeEquipo.TasaDeInteresAnual;
            }
        }
        public void ReasignaPrimaDeSeguroEnEquipos(ProyectoPropuesta propuesta, IList<CostoHorario> equipos)
        {
            foreach (CostoHorario costoHorario in equipos)
            {
                costoHorario.PrimaDeSegurosAnual = propuesta.ConfiguracionDeEquipo.PrimaSeguroAnual;
            }
        }
        /// <summary>
        /// Reasigna el parámetro que indicará si las cantidades se calcularán
        /// en agrupadores o a través de inserciones existentes.
        /// </summary>
        public void RasignaParametroAsignacionDeCantidadesEnHP(ProyectoPropuesta proyectoPropuesta, RenglonDePresupuestoRegistry renglonesRepository)
        {
            // When quantities are kept in grouping rows, the rows are left untouched. Otherwise
            // every grouping row's quantity expression becomes "1".
            if(proyectoPropuesta.HojaDePresupuesto.CantidadesEnAgrupadores)
            {
                return;
            }
            foreach (RenglonDePresupuesto renglonAgrupador in renglonesRepository.ObtenerRenglonesAgrupadores())
            {
                renglonAgrupador.EstablecerExpresionCantidad("1");
            }
        }
        /// <summary>
        /// Reasigna el parámetro que indica si el rendimiento se ocupará en cada
        /// una de las Hojas de Presupuesto.
        /// </summary>
        public void ReasignaParametroRendimientoEnHp(ProyectoPropuesta proyectoPropuesta, RenglonDePresupuestoRegistry renglonesRepository)
        {
            // When yields are used in the budget sheets, nothing changes. Otherwise every
            // unit-price row gets a yield of 1.
            if (proyectoPropuesta.HojaDePresupuesto.RendimientosEnHP)
            {
                return;
            }
            foreach (RenglonDePresupuesto unRenglon in renglonesRepository.ObtenerRenglonesPrecioUnitario())
            {
                // Recalculation information is requested again from the proposal for each row.
                unRenglon.EstablecerRendimiento(1, proyectoPropuesta.ObtenerInformacionDeRecalculo());
            }
        }
    }
}
