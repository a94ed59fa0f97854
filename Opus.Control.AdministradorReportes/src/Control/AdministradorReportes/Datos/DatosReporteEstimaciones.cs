/*
 * Report data for estimates: a list of estimates payable and a list of progress records, added to
 * the inherited report data. The constructor creates only the progress list empty, so Estimacion
 * is null until assigned. Both setters store the reference given and raise no event.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Opus.Control.Domain.Contratos;

namespace Opus.Control.AdministradorReportes.Datos

{
    public class DatosReporteEstimaciones : DatosReporteModulo2, INotifyPropertyChanged
    {
        private IList<Avance> avance = null;
        private IList<EstimacionPorPagar> estimaciones = null;
        
        public IList<EstimacionPorPagar> Estimacion
        {
            get { return this.estimaciones; }
            set { this.estimaciones = value; }
        }

        public IList<Avance> Avance
        {
            get { return this.avance; }
            set { this.avance = value; }
        }
      
        public DatosReporteEstimaciones()
        {
            this.avance = new List<Avance>();
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
