/*
 * Report data for tracked warehouse items: the inherited project, a list of warehouse states and a
 * list of warehouse movements.
 */
using System.Collections.Generic;
using Opus.Control.Domain.Bodega;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReportePerseguidos : DatosReporteModulo2, INotifyPropertyChanged
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatosReportePerseguidos()
        {
            // Starts the movement list empty so it can be read or added to without a null check;
            // the state list gets no such default.
            movimiento = new List<MovimientoDeBodega>();
        }

        private IList<MovimientoDeBodega> movimiento;

        public event PropertyChangedEventHandler PropertyChanged;

        public IList<EstadoDeBodega> Perseguido { get; set; }
        public IList<MovimientoDeBodega> Movimiento
        {
            get { return movimiento; }
            set { movimiento = value; }
        }
    }
}
