/*
 * Records work progress from a warehouse issue tied to a requisition. CreaAvanceDeSuministro
 * values each movement at the planned price of the requisition component with the same resource.
 * It flags the supply as complete when a movement exactly covers a component's quantity to supply.
 * CreaAvance then builds an AvancePartida for the requisition's task from its components that have
 * no estimates. The progress is named after the supply state and the component keys and numbers,
 * and AvanceService processes and saves it.
 */
using System.Linq;
using System.Collections.Generic;
using JalreRex.Data;
using JalreRex.Domain;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.Proyecto;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Comunes;

namespace Opus.Control.Aplicacion.Services.Avances
{
    public class CreacionAvanceService
    {
        ProjectDataContext projectDataContext;
        public CreacionAvanceService(ProjectDataContext projectDataContext)
            => this.projectDataContext = projectDataContext;

        public void CreaAvanceDeSuministro(DocumentoDeBodega documentoDeBodega)
        {
            var tarea = documentoDeBodega.Requisicion.Tarea;
            var surtido = false;
            var importeSalida = CalculaImportesSalidaBodegaPrecioPlaneadoPorTarea(documentoDeBodega, tarea, ref surtido);
            CreaAvance(tarea, importeSalida, surtido);
        }

        private decimal CalculaImportesSalidaBodegaPrecioPlaneadoPorTarea(DocumentoDeBodega documentoDeBodega, Tarea tarea, ref bool surtido)
        {
            decimal total = 0;
            // A lambda cannot capture a ref parameter, so a local copy is updated inside the loop
            // and written back afterwards.
            bool s = surtido;
            documentoDeBodega.Movimientos.ForEach(m =>
            {
                var componenteRequisicion = documentoDeBodega.Requisicion.Componentes.FirstOrDefault(c => CambiosYAjustes.Common.Utilities.TieneMismoRecurso(c, m.Recurso));
                // The flag becomes true if any single movement equals the component's CantSurtir;
                // with CantSurtir 10 and a movement of 10 it is true.
                if (componenteRequisicion.CantSurtir - m.Cantidad == 0)
                    s = true;
                // Each movement adds planned price times moved quantity; a price of 25 and a
                // quantity of 4 add 100.
                total += componenteRequisicion.PrecioTablero * m.Cantidad;
            });
            surtido = s;
            return total;
        }

        private void CreaAvance(Tarea tarea, decimal importeSalida, bool surtido)
        {
            // Only task components without any estimates are included, each with its full
            // quantity.
            var componentesSel = tarea.ComponentesContrato.Where(c => c.Estimaciones.Count == 0);
            var avance = new AvancePartida
            {
                Tarea = tarea,
                Contrato = null,
                Usuario = projectDataContext.CurrentUser,
                Nombre = surtido?"Inventario e instalado":"Inventario",
                Fecha = projectDataContext.CurrentProjectTime,
                Importe = importeSalida,
                Componentes = new List<ComponenteAvancePartida>(),
            };
            string  cvesTemporal = string.Empty; 
            string numerosTemporal = string.Empty;
            componentesSel.ToList().ForEach(comp =>
            {
                var comContrato = new ComponenteAvancePartidaContrato
                {
                    ComponenteTarea = comp,
                    Cantidad = comp.Cantidad
                };
                var comAvance = new ComponenteAvancePartida
                {
                    Componente = comp,
                    Cantidad = comp.Cantidad,
                    DestinoBodega = tarea.Cuenta.Cargo
                };
                comAvance.ComponentesContrato = new List<ComponenteAvancePartidaContrato>();
                comAvance.ComponentesContrato.Add(comContrato);
                avance.Componentes.Add(comAvance);
                cvesTemporal += comp.Componente.Clave+", ";
                numerosTemporal += comp.Numero+", ";
            });
            // With keys A1 and B2 and numbers 3 and 4, the name becomes "Inventario, Cve(s): A1,
            // B2,  No. (s):3, 4, " with the trailing separators kept.
            avance.Nombre=avance.Nombre+", Cve(s): "+cvesTemporal+" No. (s):"+numerosTemporal;
            var avService = new AvanceService(projectDataContext);
            // The avance is handed to AvanceService with null as the second argument.
            avService.ProcesarYGuardarAvance(avance, null);
        }

    }
}
