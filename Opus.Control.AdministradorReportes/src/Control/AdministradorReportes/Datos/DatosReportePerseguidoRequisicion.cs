/*
 * Report data that pairs one Requisicion with the EstadoDeBodega entries in Perseguido. There is
 * no constructor, so both start null, and the setters store the references they are given.
 */
using Opus.Control.Domain;
using Opus.Control.Domain.Bodega;
using Opus.Control.Domain.Requisiciones;
using System.Collections.Generic;
using System.ComponentModel;

namespace Opus.Control.AdministradorReportes.Datos
{
    /// <summary>
    /// Without an access modifier this class is internal, so only code in this assembly can use it.
    /// </summary>
    class DatosReportePerseguidoRequisicion : DatosReporteModulo2, INotifyPropertyChanged
    {
        private IList<EstadoDeBodega> perseguido;
        private Requisicion requisicion;

        public IList<EstadoDeBodega> Perseguido
        {
            get { return perseguido; }
            set { perseguido = value; }
        }

        public Requisicion Requisicion
        {
            get { return requisicion; }
            set { requisicion = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
