/*
 * Holds the stored settings for calculating indirect costs: the central-office calculation type
 * and percentage, an annual income amount, a start and end date with a flag to sync them to the
 * program, the period type, how personnel amounts are applied, an FSR sheet name and labour
 * options. Every member is a plain virtual auto-property with no logic.
 */
namespace Opus.BusinessDomain.Propuesta
{
    using System;
    using Jalrerex.Commons.Data.Atributos;

    public class ConfiguracionCalculoIndirectos : IDomainObject
    {
        [Reportable(false)]
        public virtual int Oid { get; set; }

        [Reportable(false)]
        public virtual TipoDeCalculoOficinaCentral TipoDeDeCalculoOficinaCentral { get; set; }

        [Reportable(false)]
        public virtual decimal PorcentajeGastoTotalOficinaCentral { get; set; }

        /// <summary>
        /// MontoIngresoAnual, PorcentajeOficina and PorcentajeCampo are the only properties not
        /// marked Reportable(false).
        /// </summary>
        public virtual decimal MontoIngresoAnual { get; set; }

        [Reportable(false)]
        public virtual DateTime FechaInicio { get; set; }

        [Reportable(false)]
        public virtual DateTime FechaTermino { get; set; }

        [Reportable(false)]
        public virtual bool SincronizarFechasConPrograma { get; set; }

        [Reportable(false)]
        public virtual TipoDePeriodo TipoDePeriodo { get; set; }

        [Reportable(false)]
        public virtual TipoDeAplicacionImportePersonal TipoDeAplicacionImportePersonal { get; set; }

        [Reportable(false)]
        public virtual string HojaFsr { get; set; }

        [Reportable(false)]
        public virtual bool AplicarConfiguracionManoObra { get; set; }

        [Reportable(false)]
        public virtual bool IncluirPersonalOficina { get; set; }

        /// <summary>
        /// The office and field percentages are double, but the central-office percentage and the
        /// annual amount are decimal, so arithmetic that mixes them needs an explicit conversion.
        /// </summary>
        public virtual double PorcentajeOficina { get; set; }

        public virtual double PorcentajeCampo { get; set; }
    }
}
