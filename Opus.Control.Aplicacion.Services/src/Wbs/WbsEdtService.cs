using System;
using System.Collections.Generic;
using System.Linq;
using JalreRex.Domain;
using JalreRex.Gui;
using NHibernate;
using Opus.Control.Domain.PlanDeEjecucion;

namespace Opus.Control.Aplicacion.Services.Wbs
{
    /// <summary>
    /// Generador del WBS para los registros nodo EDT que utiliza el Diagrama de Gantt
    /// </summary>
    public class WbsEdtService
    {
        private IDictionary<int, int> anchosNiveles;
        private IList<Tarea> entities;
        private TipoRenglon tipoAgrupador = TipoRenglon.Agrupador;
        private readonly Func<Tarea, int> keySelector;
        private readonly ProjectContext projectContext;
        
        /// <summary>
        /// Inicializa el servicio de WBS.
        /// </summary>
        /// <param name="projectContext">El contexto del proyecto</param>
        /// <param name="keySelector">El selector de llaves.</param>
        public WbsEdtService(ProjectContext projectContext, Func<Tarea, int> keySelector)
        {
            this.projectContext = projectContext;
            this.keySelector = keySelector;
        }

        /// <summary>
        /// Generar la estructura organizada de la WBS
        /// </summary>
        public void GenerarWBS()
        {
            // The session is opened, flushed and disposed here, so every change below is written
            // before this call returns.
            using (ISession session = NHibernateHelper.OpenSession())
            {
                // Root groupers are loaded first and root non-groupers appended, so groupers
                // precede leaves in the list handed to the builder.
                entities = session.Query<Tarea>().Where(r => r.TipoRenglon == TipoRenglon.Agrupador).Where(r => r.Dependen == null).ToList();
                entities = entities.Concat(session.Query<Tarea>().Where(r => r.TipoRenglon != TipoRenglon.Agrupador).Where(r => r.Dependen == null)).ToList();

                // Widths count how many distinct row types share each level. Example: types A and
                // B at level 1 and C at level 2 give {1:2, 2:1}.
                anchosNiveles = ObtenerAnchoNiveles();
           
                IWbsBuilder wbsBuilder = new WbsBuilder(anchosNiveles);
                var root = wbsBuilder.Build(entities.AsTreeEntities(), keySelector);
                // Numbering starts at level 1 for the root's children.
                CreaWbsEnHijos(root, 1, session);
                session.Flush();
            }
        }
        
        /// <summary>
        /// Obtiene el ancho de niveles, para no duplicar en la seguna pasada de renglones hojas.
        /// </summary>
        /// <returns>El ancho de niveles.</returns>
        public IDictionary<int, int> ObtenerAnchoNiveles()
        {
            // Grouping by TipoRenglon first leaves one entry per type, so a width counts types,
            // not rows.
            var colorNivel = entities
                .GroupBy(r => new { r.TipoRenglon })
                .Select(g => new { Nivel = g.Key.TipoRenglon.Nivel() })
                .ToList();

             anchosNiveles = colorNivel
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
        /// Crear WBS de manera recursiva y llenando las propiedades de cada renglon.
        /// </summary>
        /// <param name="renglon">Renglon padre a crear la WBS en cada uno de sus hijos.</param>
        /// <param name="nivel">Nivel actual de la WBS en el que se encuentra.</param>
        private void CreaWbsEnHijos(ITreeEntity renglon, int nivel, ISession session)
        {
            renglon.Nivel = nivel;
            if (!renglon.Hijos.Any()) return;

            // The parent's code comes from a sequence over all level widths. It is assigned but
            // not passed to SaveOrUpdate here.
            Tarea agregador = session.Query<Tarea>().FirstOrDefault(ag => ag.MatchTree(renglon));
            SecuenciaWbs lg = new SecuenciaWbs(null, anchosNiveles.Values.ToList());
            if (agregador != null)
            {
                agregador.WBS = lg.ToString();                 
            }                       

            foreach (var hijo in renglon.Hijos)
            {
                SecuenciaWbs subLevel = null;
                // A sub-sequence exists only while the current level is below the number of width
                // entries. It takes the widths left after skipping the current depth.
                if (nivel < anchosNiveles.Count())
                    subLevel = new SecuenciaWbs(lg, anchosNiveles.Values.Skip(nivel).ToList());
                // The child node is matched back to a task, and that task is then reloaded through
                // the key selector.
                Tarea tarea =
               session.Get<Tarea>(keySelector(session.Query<Tarea>().FirstOrDefault(r => r.MatchTree(hijo))));
                if (tarea != null && subLevel != null)
                {
                    tarea.WBS = subLevel.ToString();
                    session.SaveOrUpdate(tarea);
                }

                // Recursion depth equals the depth of the built tree.
                CreaWbsEnHijos(hijo, nivel + 1, session);
            }
        }
    }
}
