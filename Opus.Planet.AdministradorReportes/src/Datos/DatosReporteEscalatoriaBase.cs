/*
 * Common base for escalation reports. It carries one Escalatoria and its Contrato as plain
 * auto-properties beside DatosReporteModulo1's data, and both are null until assigned.
 */
using System.ComponentModel;
using Opus.BusinessDomain.Escalatorias;
using Opus.BusinessDomain.Propuesta;

namespace Opus.Planet.AdministradorReportes.Datos
{
    public class DatosReporteEscalatoriaBase : DatosReporteModulo1, INotifyPropertyChanged
    {
        public DatosReporteEscalatoriaBase()
        { }

        public event PropertyChangedEventHandler PropertyChanged;

        public Escalatoria Escalatoria { get; set; }

        public Contrato Contrato { get; set; }
    }
}
