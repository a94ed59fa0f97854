/*
 * Repository for the single ProyectoPropuesta, reached with no id: info, basic or complete loads,
 * save and delete, its sheet by oid, and the RecalculoInfo and CalculosDecimalesInfo settings.
 */
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.Repositories
{
    public interface IProyectoPropuestaRepository
    {
        IProjectInfo ObtenerProyectoPropuestaInfo();

        ProyectoPropuesta ObtenerProyectoPropuesta();

        ProyectoPropuesta ObtenerProyectoPropuestaCompleto();

        void GuardarProyectoPropuesta(ProyectoPropuesta proyectoPropuesta);

        HojaDePresupuesto ObtenerHojaDePresupuestoDeProyecto(int proyectoPropuestaOid);        

        void BorrarProyectoPropuesta(ProyectoPropuesta proyectoPropuesta);

        RecalculoInfo ObtenerInformacionDeRecalculo();

        CalculosDecimalesInfo ObtenerInformacionDeDecimales();
    }
}
