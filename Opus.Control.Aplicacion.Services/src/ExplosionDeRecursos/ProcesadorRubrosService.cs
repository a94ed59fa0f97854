using System.Collections.Generic;
using System.Linq;
using Opus.Control.Domain.ExplosionDeRecursos;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Aplicacion.Services.ExplosionDeRecursos
{
    /// <summary>
    /// Turns the components of price units into resources, and adds up analysed resources, applying
    /// the factor over indirect costs (fsi) to their costs and amounts.
    /// </summary>
    public class ProcesadorRubrosService<T>
    {
        /// <summary>
        /// One resource per resource id among the components, with the component's data and its
        /// planning cost times fsi.
        /// </summary>
        public IList<Recurso> Procesar(IEnumerable<VistaComponenteRecurso> componentes, decimal fsi)
        {
            return componentes
                .GroupBy(c => c.RecursoId)
                .Select(g => g.First())
                .Select(c => new Recurso
                {
                    Id = c.RecursoId,
                    Clave = c.ClaveUnica,
                    Descripcion = c.Descripcion,
                    TipoRecurso = c.TipoRecurso,
                    Composicion = c.Composicion,
                    TipoSubContrato = c.TipoSubContrato,
                    UnidadMedida = c.UnidadMedida,
                    Indivisible = c.Indivisible,
                    EsPorcentaje = c.EsPorcentaje,
                    Administrable = c.Administrable,
                    CostoPlaneacion = c.CostoPlaneacion * fsi
                })
                .ToList();
        }

        /// <summary>
        /// One line per resource id, with the quantities added up and the amounts added up times
        /// fsi.
        /// </summary>
        public IEnumerable<RecursoAnalizado> Procesar(IEnumerable<RecursoAnalizado> recursos, decimal fsi)
        {
            return recursos
                .GroupBy(r => r.Recurso.Id)
                .Select(g => new RecursoAnalizado
                {
                    Recurso = g.First().Recurso,
                    Cantidad = g.Sum(r => r.Cantidad),
                    Total = g.Sum(r => r.Total) * fsi
                })
                .ToList();
        }
    }
}
