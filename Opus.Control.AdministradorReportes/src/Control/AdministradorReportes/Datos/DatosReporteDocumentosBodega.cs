/*
 * Report data for warehouse documents: warehouse movements, documents and tasks added to the
 * inherited report data. Only the movement list is created empty by the constructor; documents and
 * tasks stay null until a caller sets them.
 */
using System.ComponentModel;
using Opus.Control.Domain.Bodega;
using System.Collections.Generic;
using Opus.Control.Domain.PlanDeEjecucion;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReporteDocumentosBodega : DatosReporteModulo2, INotifyPropertyChanged
    {
		private IList<MovimientoDeBodega> movimiento = null;
        private IList<DocumentoDeBodega> documentos = null;
        private IList<Tarea> tareas = null;
        
        /// <summary>
        /// Declared new, this hides the base member named Documento, so reads through a
        /// DatosReporteModulo2 reference reach the base member instead of this list.
        /// </summary>
        public new IList<DocumentoDeBodega> Documento
        {
            get { return this.documentos; }
            set { this.documentos = value; }
        }

        public IList<Tarea> Tarea
        {
            get { return this.tareas; }
            set { this.tareas = value; }
        }

		public IList<MovimientoDeBodega> Movimiento
        {
            get { return this.movimiento; }
            set { this.movimiento = value; }
        }

        public DatosReporteDocumentosBodega()
        {
            this.movimiento = new List<MovimientoDeBodega>();
        }
     
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
