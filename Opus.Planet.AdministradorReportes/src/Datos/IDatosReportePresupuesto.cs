/*
 * Read-only contract that gives a report the project, the list of RenglonDePresupuesto rows under
 * Concepto, and an extras object.
 */
using System.Collections.Generic;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Propuesta;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public interface IDatosReportePresupuesto
    {
        ProyectoPropuesta Proyecto { get; }
        IList<RenglonDePresupuesto> Concepto { get; }
        DatosReportePresupuestoExtras DatosReportePresupuestoExtras { get; }
    }
}
