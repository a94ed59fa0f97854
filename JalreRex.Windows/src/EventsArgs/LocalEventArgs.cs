/*
 * Event argument types that carry a project context, each subtype adding one boolean flag, plus a
 * separate argument type for tree list node expand and collapse operations with an optional level.
 * Subtypes pass the context to the JalreRexEventArgs constructor, which stores it in a public
 * field. The flag or level is set through its property setter and can be changed after
 * construction.
 */
using JalreRex.Windows.ProjectContext;
using System;

namespace JalreRex.Windows.EventsArgs
{
    public class JalreRexEventArgs : EventArgs
    {
        /// <summary>
        /// This is a public, writable field with no null check, so handlers can read or replace the
        /// context directly.
        /// </summary>
        public IProjectContext ProjectContext;

        public JalreRexEventArgs(IProjectContext projectContext)
        {
            this.ProjectContext = projectContext;
        }
    }

    public class MostrarVinculosEventArgs : JalreRexEventArgs
    {
        bool mostrar;

        public bool Mostrar
        {
            get { return mostrar; }
            set { mostrar = value; }
        }
        public MostrarVinculosEventArgs(bool mostrar, IProjectContext projectContext)
            : base(projectContext)
        {
            Mostrar = mostrar;
        }

    }

    public class VisualizacionEventArgs : JalreRexEventArgs
    {
        bool visualizar;

        public bool Visualizar
        {
            get { return visualizar; }
            set { visualizar = value; }
        }
        public VisualizacionEventArgs(bool visualizar, IProjectContext projectContext)
            : base(projectContext)
        {
            Visualizar = visualizar;
        }


    }

    public class EdicionGanttEventArgs : JalreRexEventArgs
    {
        bool editar;

        public bool Editar
        {
            get { return editar; }
            set { editar = value; }
        }

        public EdicionGanttEventArgs(bool editar, IProjectContext projectContext)
            : base(projectContext)
        {
            Editar = editar;
        }
    }

    /// <summary>
    /// This type does not derive from EventArgs or JalreRexEventArgs, so it carries no project
    /// context.
    /// </summary>
    public class OperacionNodosTreeListEventArgs
    {
        TiposDeExpansionyColapsadoDeTreeListNodes tipoExpansion;
        int nivel;
        public TiposDeExpansionyColapsadoDeTreeListNodes TipoExpansion
        {
            get { return tipoExpansion; }
            set { tipoExpansion = value; }
        }
        public int Nivel
        {
            get { return nivel; }
            set { nivel = value; }
        }

        public OperacionNodosTreeListEventArgs(TiposDeExpansionyColapsadoDeTreeListNodes tipoDeExpansion, int nivel)
        {
            TipoExpansion = tipoDeExpansion;
            Nivel = nivel;
        }

        /// <summary>
        /// This overload sets Nivel to -1 instead of leaving it at the default of 0.
        /// </summary>
        public OperacionNodosTreeListEventArgs(TiposDeExpansionyColapsadoDeTreeListNodes tipoDeExpansion)
        {
            TipoExpansion = tipoDeExpansion;
            Nivel = -1;
        }
    }
}
