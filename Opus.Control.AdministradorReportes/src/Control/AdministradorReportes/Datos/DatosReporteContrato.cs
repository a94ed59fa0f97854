/*
 * Report data for contracts, adding contract task components and a contract list to the inherited
 * data; the task list starts empty and the contract list null.
 */
using System.ComponentModel;
using Opus.Control.Domain.Contratos;
using System.Collections.Generic;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReporteContrato : DatosReporteModulo2, INotifyPropertyChanged
    {
        private IList<ComponenteTarea> tarea = null;
   
        private IList<Contrato>       contratos = null;
        /// <summary>
        /// The new modifier hides a base member named Contrato, so code holding this object as
        /// DatosReporteModulo2 reaches that member, not this list.
        /// </summary>
        public new IList<Contrato> Contrato
        {
            get { return this.contratos; }
            set { this.contratos = value; }
        }

        public IList<ComponenteTarea> Tarea
        {
            get { return this.tarea; }
            set { this.tarea = value; }
        }

        public DatosReporteContrato()
        {
            this.tarea = new List<ComponenteTarea>();
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
