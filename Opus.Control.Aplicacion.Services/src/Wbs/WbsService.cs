using System;
using System.Collections.Generic;
using System.Linq;
using JalreRex.Domain;
using JalreRex.Gui;
using NHibernate;
using Opus.Control.Domain.PlanDeEjecucion;
using NHibernate.Criterion;

namespace Opus.Control.Aplicacion.Services.Wbs
{
    /// <summary>
    /// Generador del WBS
    /// </summary>
    public class WbsService<T> where T : ITreeEntity
    {
        private IDictionary<int, int> anchosNiveles;
        private IList<T> entities;
        private TipoRenglon tipoAgrupador;
        private readonly Func<T, int> keySelector;
        private readonly ProjectContext projectContext;

        /// <summary>
        /// Inicializa el servicio de WBS.
        /// </summary>
        /// <param name="projectContext">El contexto del proyecto</param>
        /// <param name="keySelector">El selector de llaves.</param>
        public WbsService(ProjectContext projectContext, Func<T, int> keySelector)
        {
            this.projectContext = projectContext;
            this.keySelector = keySelector;
        }

        /// <summary>
        /// Generar la estructura organizada de la WBS
        /// </summary>
        public void GenerarWBS()
        {
            // As in the Tarea-only service, root groupers come first and the other root rows
            // follow, so the builder sees groupers before leaves.
            entities = projectContext.Session().Query<T>().Where(r=>r.TipoRenglon == TipoRenglon.Agrupador).Where(r => r.DependenId == null).ToList();              
            entities = entities.Concat(projectContext.Session().Query<T>().Where(r => r.TipoRenglon != TipoRenglon.Agrupador).Where(r => r.DependenId == null)).ToList();

            anchosNiveles = ObtenerAnchoNiveles();
            IWbsBuilder wbsBuilder = new WbsBuilder(anchosNiveles);
            var root = wbsBuilder.Build(entities.AsTreeEntities(), keySelector);
            // The session belongs to the project context. This method neither opens nor disposes
            // it.
            ISession session = projectContext.Session();
            CreaWbsEnHijos(root, 1, session);
        }

        /// <summary>
        /// Obtiene el ancho de niveles, para no duplicar en la seguna pasada de renglones hojas.
        /// </summary>
        /// <returns>El ancho de niveles.</returns>
        private IDictionary<int, int> ObtenerAnchoNiveles()
        {
            // One entry per row type, so each width is the number of types that map to that level.
            var colorNivel = entities
                .GroupBy(r => new {r.TipoRenglon})
                .Select(g => new {Nivel = g.Key.TipoRenglon.Nivel()})
                .ToList();

            var anchosNiveles = colorNivel
                .GroupBy(g => g.Nivel)
                .Select(gs => new
                {
                    Nivel = gs.Key,
                    Count = colorNivel.Count(c => c.Nivel == gs.Key)
                })
                .ToDictionary(k => k.Nivel, k => k.Count);

            return anchosNiveles;
        }

        /// <summary>
        /// Obtiene el ancho de niveles, implementación de WBS para Tareas
        /// </summary>
        /// <returns>El ancho de niveles.</returns>
        public IDictionary<int, int> ObtenerAnchoNivelesEnTarea()
        {
            // Obtener el ancho de niveles
            ISession session = projectContext.Session();
            // One row per grouper type, ordered by type descending, with its row count in the
            // second column.
            var result = session.QueryOver<Tarea>()
                .Where(r => r.TipoRenglon == TipoRenglon.Agrupador).OrderBy(x => x.TipoRenglon)
                .Desc.SelectList(list => list.SelectGroup(r => r.TipoRenglon).WithAlias(() => tipoAgrupador).SelectCount(r => r.TipoRenglon))
                .Future<object[]>().ToList();
            var levels = result
                .Select(elemento => new NivelCount((int)(TipoRenglon)elemento[0], (int)elemento[1]))
                .ToList();
            // Each type yields one row, so every computed width here is 1.
            var anchosNiveles = levels
                .GroupBy(g => g.Nivel)
                .Select(gs => new { Nivel = gs.Key, Count = levels.Count(c => c.Nivel == gs.Key) })
                .ToDictionary(k => k.Nivel, k => k.Count);
            
            // Overwrites whatever width was computed for key 10.
            anchosNiveles[10] = 1;  // Para dejar espacio para el encabezado de la siguiente división
            return anchosNiveles;
        }

        /// <summary>
        /// Immutable pair of a level and its count, read from the projection rows.
        /// </summary>
        private class NivelCount
        {
           private readonly int nivel;
           private readonly int count;

            public NivelCount(int nivel, int count)
            {
                this.nivel = nivel;
                this.count = count;
            }

            public int Nivel
            {
                get { return nivel; }
            }

            public int Count
            {
                get { return count; }
            }
        }
     
        /// <summary>
        /// Crear WBS de manera recursiva y llenando las propiedades de cada renglon.
        /// </summary>
        /// <param name="renglon">Renglon padre a crear la WBS en cada uno de sus hijos.</param>
        /// <param name="nivel">Nivel actual de la WBS en el que se encuentra.</param>
        private void CreaWbsEnHijos(ITreeEntity renglon, int nivel, ISession session)
        {
            renglon.Nivel = nivel;
            if (!renglon.Hijos.Any()) return;

            // The first row matching the node becomes the parent to label; it stays default(T)
            // when nothing matches.
            var entities = session.Query<T>().Where(ag => ag.MatchTree(renglon));
            T agregador=default(T);

            if (entities.Any())
            {
                agregador = entities.First();
            }

            // Every parent gets a sequence built on all widths, independent of its own depth.
            SecuenciaWbs lg = new SecuenciaWbs(null, anchosNiveles.Values.ToList());
            if (agregador != null)
            {
                agregador.WBS = lg.ToString();               
            }                       

            foreach (var hijo in renglon.Hijos)
            {
                SecuenciaWbs subLevel = null;
                if (nivel < anchosNiveles.Count())
                    subLevel = new SecuenciaWbs(lg, anchosNiveles.Values.Skip(nivel).ToList());
                
                // The first matching row is taken; later matches are ignored.
                var listencities = session.Query<T>().Where(r => r.MatchTree(hijo));
                T ler=default(T);

                if (listencities.Any())
                    ler = listencities.First();
                      

                T entidad = session.Get<T>(keySelector(ler));                

                // Only rows that reload through the key selector and have a sublevel receive a code and are saved.
                if (entidad != null && subLevel != null)
                {
                    entidad.WBS = subLevel.ToString();
                    session.SaveOrUpdate(entidad);
                }

                // Children are numbered depth-first before the next sibling is processed.
                CreaWbsEnHijos(hijo, nivel + 1, session);
            }
        }
    }
}
