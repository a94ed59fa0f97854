/*
 * Holds the data for the report of change orders grouped by contract: the contracts that drive the
 * report rows and the change orders of the contract currently being printed, which the constructor
 * starts as an empty list.
 */
using Opus.Control.Domain.Contratos;
using System.Collections.Generic;
using System.ComponentModel;

namespace Opus.Control.AdministradorReportes.Datos
{
    internal class DatosReporteOrdenesCambioPorContrato : DatosReporteModulo2
    {
        private IList<OrdenDeCambio> orden;
        private IList<Contrato> contrato;

        public IList<Contrato> Contrato { get => contrato; set => contrato = value; }
        public IList<OrdenDeCambio> Orden { get => orden; set => orden = value; }

        public event PropertyChangedEventHandler PropertyChanged;

        public DatosReporteOrdenesCambioPorContrato()
        {
            orden = new List<OrdenDeCambio>();
        }
    }
}
