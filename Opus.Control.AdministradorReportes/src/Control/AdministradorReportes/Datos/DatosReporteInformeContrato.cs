/*
 * Holds the data for a contract report: the project inherited from the base class, plus one
 * contract, one estimate awaiting payment and a list of progress entries, all assigned by the
 * caller.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Opus.Control.Domain.Contratos;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReporteInformeContrato : DatosReporteModulo2, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DatosReporteInformeContrato()
        {
        }

        public Opus.Control.Domain.Contratos.Contrato Contrato { get; set; }

        public Opus.Control.Domain.Contratos.EstimacionPorPagar Estimacion { get; set; }

        /// <summary>
        /// The constructor leaves this null, so it stays null until assigned.
        /// </summary>
        public IList<Avance> Avance { get; set; }
    }
}
