/*
 * Holds the data for a change order report: a list of change orders and a list of change order
 * components, exposed as `Tarea`. The constructor starts only the component list as an empty list.
 */
using Opus.Control.Domain.Contratos;
using System.Collections.Generic;
using System.ComponentModel;

namespace Opus.Control.AdministradorReportes.Datos
{
    internal class DatosReporteOrdenesDeCambio : DatosReporteModulo2, INotifyPropertyChanged
    {
        private IList<ComponenteOrdenDeCambio> componentes;
        private IList<OrdenDeCambio> orden;

        public IList<OrdenDeCambio> Orden { get => orden; set => orden = value; }
        public IList<ComponenteOrdenDeCambio> Tarea { get => componentes; set => componentes = value; }

        public event PropertyChangedEventHandler PropertyChanged;

        public DatosReporteOrdenesDeCambio()
        {
            componentes = new List<ComponenteOrdenDeCambio>();
        }
    }
}
