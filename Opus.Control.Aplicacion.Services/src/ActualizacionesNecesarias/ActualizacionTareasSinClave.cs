/*
 * Repairs plan-structure elements that lack a key or a name. Ejecutar first assigns keys when any
 * element has a null Clave. It then copies each element's key into an empty or null Nombre and
 * saves that element through the session. The order matters, because names filled in the second
 * step come from keys assigned in the first.
 */
using JalreRex.Data;
using NHibernate;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Proyecto;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Opus.Control.Aplicacion.Services.ActualizacionesNecesarias
{
    internal partial class ActualizacionTareasSinClave
    {
        readonly ProjectDataContext context;

        public ActualizacionTareasSinClave(ProjectDataContext context)
            => this.context = context;

        public void Ejecutar(CProyecto proyecto, ISession session)
        {
            // Keys are regenerated only when at least one element of the structure has a null
            // Clave.
            if (proyecto.PlanEjecucion.Estructura.Where(e => e.Clave == null).Count() > 0)
                CambiaClavesVacias(proyecto.PlanEjecucion.Estructura);
            if (proyecto.PlanEjecucion.Estructura.Where(e => String.IsNullOrEmpty(e.Nombre)).Any())
            {
                // An element whose Clave is still null keeps a null Nombre, since the name is
                // copied straight from the key.
                proyecto.PlanEjecucion.Estructura.Where(e => String.IsNullOrEmpty(e.Nombre)).ToList().ForEach(tarea => {
                    tarea.Nombre = tarea.Clave;
                    session.Save(tarea);
                });
            }
        }

        #region CambioClavesVacias

        public List<Tarea> CambiaClavesVacias(IList<Tarea> plan)
        {
            List<Tarea> tareasmodificadas = new List<Tarea>();
            // Only root tasks (no Padre) with a null Clave that are not Volumetria start the
            // search; HijosCancelados is called with each root and null, and every task it returns
            // gets a new GUID string as its key.
            plan.Where(e => e.Padre == null && e.Clave == null && e.Tipo != TipoTarea.Volumetria).ToList().ForEach
                          (tarea =>
                          {
                              var tareavacia = HijosCancelados(tarea, null);
                              tareavacia.ForEach(hijo =>
                              {
                                  hijo.Clave = Guid.NewGuid().ToString();
                                  tareasmodificadas.Add(hijo);
                              });
                          });
            // Only the changed tasks are returned; their keys are set on the tasks in the plan
            // itself.
            return tareasmodificadas;
        }
        #endregion
    }
}
