/*
 * Reads the single ProyectoPropuesta held in the project's database and hands out pieces of its
 * configuration, through the NHibernate session that NHBaseRepository opens lazily from the
 * project session id. ObtenerProyectoPropuesta is the shared entry point. The recalculation and
 * decimal info, the indirect cost configuration, the tax name, the work-program date range and the
 * two logos are each read off the entity it returns. Each of those calls runs the LINQ query again
 * on the same session and dereferences the result directly, so they expect the project row to
 * exist.
 */
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Repositories;
using Opus.BusinessDomain;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate.Linq;
using NHibernate;
using NHibernate.Criterion;
using JalreRex.Dao;

namespace Opus.BusinessComponents.Repositories
{
    public partial class NHProyectoPropuestaRepository : NHBaseRepository, IProyectoPropuestaRepository
    {
        /// <summary>
        /// Passes the project session id to the base class, which resolves the provider and the
        /// session on first use.
        /// </summary>
        public NHProyectoPropuestaRepository(string projectSessionId)
            : base(projectSessionId)
        {
        }

        public IProjectInfo ObtenerProyectoPropuestaInfo()
        {
            return null;
        }

        /// <summary>
        /// The project of the session's database (it holds one).
        /// </summary>
        public ProyectoPropuesta ObtenerProyectoPropuesta()
        {
            // FirstOrDefault yields null when the table is empty. With more than one row, no
            // ordering is given here to decide which one comes back.
            return Session.Query<ProyectoPropuesta>().FirstOrDefault();
        }

        public ProyectoPropuesta ObtenerProyectoPropuestaCompleto()
        {
            return null;
        }

        public void UpdateSecurityData(string nombreProyecto, string projectTypeId, string protectionString)
        {
        }

        public void GuardarProyectoPropuesta(ProyectoPropuesta proyectoPropuesta)
        {
        }

        public HojaDePresupuesto ObtenerHojaDePresupuestoDeProyecto(int proyectoPropuestaOid)
        {
            return null;
        }

        public void BorrarProyectoPropuesta(ProyectoPropuesta proyectoPropuesta)
        {
        }

        public RecalculoInfo ObtenerInformacionDeRecalculo()
        {
            // Delegates to the entity; a missing project row surfaces here as a
            // NullReferenceException.
            return ObtenerProyectoPropuesta().ObtenerInformacionDeRecalculo();
        }

        public CalculosDecimalesInfo ObtenerInformacionDeDecimales()
        {
            // Same single-row read as for the recalculation info, with the same need for the
            // project row to exist.
            return ObtenerProyectoPropuesta().ObtenerInformacionDeDecimales();
        }

        public ConfiguracionExplosion ObtenerInformacionDeExplosion()
        {
            return null;
        }

        public ConfiguracionDeExportacion ObtenerConfiguracionDeExportacionOLE()
        {
            return null;
        }

        public int ObtenerOid()
        {
            return default(int);
        }

        public ProyectoPropuesta ObtenerProyectoPropuestaSinJoins()
        {
            return null;
        }

        public ConfiguracionCalculoIndirectos ObtenerConfiguracionIndirectos()
        {
            // The configuration comes straight off the entity's property, after the same
            // single-row read.
            return ObtenerProyectoPropuesta().ConfiguracionDeGastosIndirectos;
        }

        public TipoEscalatoria ObtenerTipoEscalatoria()
        {
            return default(TipoEscalatoria);
        }

        public ConfiguracionPieDePrecios ObtenerConfiguracionPieDePrecios()
        {
            return null;
        }

        public ConfiguracionEquipo ObtenerConfiguracionDeEquipo()
        {
            return null;
        }

        public IList<NaturalezaDeRecurso> ObtenerNaturalezas()
        {
            return null;
        }

        public Rango<DateTime> ObtenerRangoDeFechaDelProgramaDeObra()
        {
            // Reads the project once and builds both ends of the range from that one instance.
            var proyecto = ObtenerProyectoPropuesta();
            // The range's first argument is the program start and its second the program end, with
            // no check here that the start precedes the end.
            return new Rango<DateTime>(proyecto.FechaInicioProgramaDeObra, proyecto.FechaFinProgramaDeObra);
        }

        public Rango<DateTime> ObtenerRangoDeFechasDelCalculoDeIndirectos()
        {
            return null;
        }

        public DTOFechasProyecto ObtenerDatosFechasDeProyecto()
        {
            return null;
        }

        public decimal ObtenerPorcentajeDeImpuesto()
        {
            return default(decimal);
        }

        public string ObtenerNombreDeImpuesto()
        {
            // Goes through ConfiguracionDeCalculos without a null check, so that component must be
            // present on the loaded project.
            return ObtenerProyectoPropuesta().ConfiguracionDeCalculos.NombreImpuesto;
        }

        public decimal ObtenerPorcentajeSobreNomina()
        {
            return default(decimal);
        }

        public void ActualizarPorcentajeSobreNomina(decimal porcentaje)
        {
        }

        public bool PermitirAnalisisEnRentaEquipo()
        {
            return true;
        }

        public bool UtilizarPrimaDeSeguroEnEquipos()
        {
            return true;
        }

        public bool UtilizarTasaDeInteresEnEquipos()
        {
            return true;
        }

        public int ObtenerJornadaDeTrabajo()
        {
            return default(int);
        }

        public ConfiguracionSobrecostos ObtenerConfiguracionDeSobrecostos()
        {
            return null;
        }

        public void LimpiarAnticipos()
        {
        }

        public Contrato ObtenerContrato()
        {
            return null;
        }

        public ConfiguracionManoObra ObtenerConfiguracionDeManoDeObra()
        {
            return null;
        }

        public string ObtenerDocumentoFasarIndirectos()
        {
            return null;
        }

        /// <summary>
        /// The client's and the bidder's logos as their Base64 attachments.
        /// </summary>
        public string ObtenerClienteLogotipo()
        {
            // The ?. operator turns a project without a Cliente into a null logo instead of an
            // exception; the project itself is still dereferenced directly.
            return ObtenerProyectoPropuesta().Cliente?.LogotipoAdjunto;
        }

        public string ObtenerConcursanteLogotipo()
        {
            // Works like the client logo, for Concursante: a missing Concursante gives null.
            return ObtenerProyectoPropuesta().Concursante?.LogotipoAdjunto;
        }

        public ProyectoPropuesta ObtenerProyectoPropuestaParaFsr()
        {
            return null;
        }

        public bool GetPresupuestoCerrado()
        {
            return true;
        }

        public void CerrarPresupuesto(bool cerrarPresupuesto)
        {
        }
    }
}
