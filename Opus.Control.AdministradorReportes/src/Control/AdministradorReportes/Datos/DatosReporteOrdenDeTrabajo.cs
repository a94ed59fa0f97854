/*
 * Report data for work orders: the inherited project, a list of orders and a list of task
 * components. The component list starts empty, while the order list starts null.
 */
using System.Collections.Generic;
using Opus.Control.Domain.OrdenesDeTrabajo;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReporteOrdenDeTrabajo : DatosReporteModulo2, INotifyPropertyChanged
    {        
        public event PropertyChangedEventHandler PropertyChanged;
        
        private IList<ComponenteTareaOrdenDeTrabajo> tarea;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatosReporteOrdenDeTrabajo()
        {
            tarea = new List<ComponenteTareaOrdenDeTrabajo>();
        }

        public IList<OrdenDeTrabajo> Orden { get; set; }
        /// <summary>
        /// The setter stores the given list as is, so assigning null replaces the empty default and
        /// later reads return null.
        /// </summary>
        public IList<ComponenteTareaOrdenDeTrabajo> Tarea
        {
            get { return tarea; }
            set { tarea = value; }
        }
    }
}
