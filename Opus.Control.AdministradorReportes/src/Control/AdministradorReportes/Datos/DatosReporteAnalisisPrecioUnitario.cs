/*
 * Holds the lists a unit price analysis report is filled from: two lists of resource components
 * and a list of tasks, added to the report data inherited from DatosReporteModulo2. Both component
 * lists start empty, while the task list stays null until a caller sets it. Only the two
 * component-list setters notify listeners through PropertyChanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Opus.Control.Domain.Recursos;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Commons;
using Opus.Control.Domain;

namespace Opus.Control.AdministradorReportes.Datos
{
   
    public class DatosReporteAnalisisPrecioUnitario : DatosReporteModulo2, INotifyPropertyChanged
    {
        private List<ComponenteRecurso> matriz;
        private List<ComponenteRecurso> matriz2;

        private IList<Tarea> tareas;


        public IList<Tarea> Tarea
        {
            get { return this.tareas; }
            set { this.tareas = value; }
        }

        public List<ComponenteRecurso> Matriz
        {
            get { return this.matriz; }
            set
            {
                this.matriz = value;

                if (this.PropertyChanged != null)
                {
                    // The event fires on every assignment, even of the same list, and names the
                    // property with a string literal, so renaming Matriz means changing this text
                    // too.
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Matriz"));
                }
            }
        }

        public List<ComponenteRecurso> Matriz2
        {
            get { return this.matriz2; }
            set
            {
                this.matriz2 = value;

                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Matriz2"));
                }
            }
        }

        /// <summary>
        /// Starting both component lists empty lets readers enumerate them before any assignment;
        /// these field writes raise no event.
        /// </summary>
        public DatosReporteAnalisisPrecioUnitario()
        {
            this.matriz = new List<ComponenteRecurso>();
            this.matriz2 = new List<ComponenteRecurso>();
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
