using System;
using System.Collections.Generic;
using System.Linq;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
using NHibernate.Linq;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.ProgramaDeObra;
using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessComponents.Repositories
{
    /// <summary>
    /// The construction schedule of a project session: its activities, one for each budget row, and the
    /// links between the rows of those activities. Resolved by Actividad with the session id.
    /// </summary>
    public class NHProgramaDeObraRepository : NHBaseRepository, IProgramaDeObraRepository
    {
        public NHProgramaDeObraRepository(string sessionId)
            : base(sessionId)
        {
        }

        public IList<Actividad> ObtenerProgramaDeObra(ProyectoPropuesta proyecto)
        {
            return Session.Query<Actividad>().Where(a => a.ProyectoPropuestaPadre == proyecto).ToList();
        }

        public Actividad ObtenerActividad(int oid)
        {
            return Session.Get<Actividad>(oid);
        }

        public Actividad CrearActividad(ProyectoPropuesta proyecto, RenglonDePresupuesto renglonPresupuesto, Actividad actividadPadre)
        {
            var actividad = new Actividad
            {
                ProyectoPropuestaPadre = proyecto,
                RenglonPresupuesto = renglonPresupuesto,
                ActividadPadre = actividadPadre
            };
            GuardarEntidad(actividad);
            return actividad;
        }

        public Vinculo CrearVinculo(Actividad actividadPredecesora, Actividad actividadSucesora, TipoDeVinculo tipo)
        {
            var vinculo = new Vinculo(actividadPredecesora.RenglonPresupuesto, actividadSucesora.RenglonPresupuesto, tipo);
            GuardarEntidad(vinculo);
            return vinculo;
        }

        /// <summary>
        /// The activities whose rows start a link that ends at this activity's row.
        /// </summary>
        public IList<Actividad> ObtenerActividadesPredecesoras(Actividad actividad)
        {
            var renglones = Session.Query<Vinculo>().Where(v => v.RenglonFin == actividad.RenglonPresupuesto).Select(v => v.RenglonInicio).ToList();
            return ObtenerActividadesDeRenglones(renglones);
        }

        /// <summary>
        /// The activities whose rows end a link that starts at this activity's row.
        /// </summary>
        public IList<Actividad> ObtenerActividadesSucesoras(Actividad actividad)
        {
            var renglones = Session.Query<Vinculo>().Where(v => v.RenglonInicio == actividad.RenglonPresupuesto).Select(v => v.RenglonFin).ToList();
            return ObtenerActividadesDeRenglones(renglones);
        }

        /// <summary>
        /// Records the interruption on the activity, from its start to its end date, and saves it.
        /// </summary>
        public InterrupcionDeActividad CrearInterrupcionDeActividad(Actividad actividad, DateTime fechaInicio, DateTime fechaFin)
        {
            actividad.InterrupcionesFechas[fechaInicio] = fechaFin;
            GuardarEntidad(actividad);
            return new InterrupcionDeActividad { FechaInicio = fechaInicio, FechaFin = fechaFin };
        }

        public Actividad ObtenerActividadPorRenglon(RenglonDePresupuesto renglonDePresupuesto)
        {
            return Session.Query<Actividad>().FirstOrDefault(a => a.RenglonPresupuesto == renglonDePresupuesto);
        }

        public IList<Vinculo> ObtenerVinculos()
        {
            return Session.Query<Vinculo>().ToList();
        }

        /// <summary>
        /// The key is the row's key when the activity has a row, so the match is made on the loaded activities.
        /// </summary>
        public Actividad ObtenerActividadPorClave(string clave)
        {
            return Session.Query<Actividad>().ToList().FirstOrDefault(a => a.Clave == clave);
        }

        public IList<Actividad> ObtenerActividadesHijos(Actividad actividad)
        {
            return Session.Query<Actividad>().Where(a => a.ActividadPadre == actividad).ToList();
        }

        private IList<Actividad> ObtenerActividadesDeRenglones(IList<RenglonDePresupuesto> renglones)
        {
            return Session.Query<Actividad>().Where(a => renglones.Contains(a.RenglonPresupuesto)).ToList();
        }
    }
}
