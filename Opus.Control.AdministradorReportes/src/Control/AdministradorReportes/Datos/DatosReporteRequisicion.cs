/*
 * Report data for requisitions: the inherited project, a list of requisitions and a list of their
 * components. Only the component list gets a default, an empty list built in the constructor.
 */
using System.Collections.Generic;
using Opus.Control.Domain;
using Opus.Control.Domain.PlanDeEjecucion;
using Opus.Control.Domain.Requisiciones;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReporteRequisicion : DatosReporteModulo2, INotifyPropertyChanged
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatosReporteRequisicion()
        {
            componente = new List<ComponenteRequisicion>();
        }

        private IList<ComponenteRequisicion> componente;

        public event PropertyChangedEventHandler PropertyChanged;

        public IList<Requisicion> Requisicion { get; set; }
        /// <summary>
        /// The setter stores the given list as is, null included, replacing the empty default.
        /// </summary>
        public IList<ComponenteRequisicion> Componente
        {
            get { return componente; }
            set { componente = value; }
        }
    }
}
