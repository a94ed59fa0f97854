/*
 * Report data pairing a list of Estimacion items with one Contrato and one Convenio, on top of the
 * inherited project and table, and declaring the PropertyChanged event that INotifyPropertyChanged
 * requires.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Opus.Planet.AdministradorReportes.Datos
{
    using Opus.BusinessDomain.Estimaciones;
    using Opus.BusinessDomain.Propuesta;

    public class DatosReporteListadoEstimaciones : DatosReporteModulo1 , INotifyPropertyChanged
    {
        public IList<Estimacion> Estimacion { get; set; }
        public Contrato Contrato { get; set; }
        public Convenio Convenio { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
