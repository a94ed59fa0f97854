/*
 * Holds the data for a warehouse-outflows-by-material report: document, material and movement
 * lists on top of DatosReporteModulo2. The constructor creates only the movement list, so
 * Movimiento starts empty and ready for appends. Documento and Material remain null until a caller
 * sets them.
 */
using Opus.Control.Domain;
using Opus.Control.Domain.Bodega;
using System.Collections.Generic;
using System.ComponentModel;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReporteSalidasBodegaPorMaterial : DatosReporteModulo2, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for Movimiento, declared before the region and created in the constructor.
        /// </summary>
        IList<MovimientoDeBodega> movimiento;

        #region Properties
        IList<DocumentoDeBodega> documento;
        public IList<DocumentoDeBodega> Documento
        {
            get { return documento; }
            set { documento = value; }
        }

        IList<EstadoDeBodega> material;
        public IList<EstadoDeBodega> Material
        {
            get { return material; }
            set { material = value; }
        }

        public IList<MovimientoDeBodega> Movimiento
        {
            get { return movimiento; }
            set { movimiento = value; }
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        public DatosReporteSalidasBodegaPorMaterial()
        {
            movimiento = new List<MovimientoDeBodega>();
        }
    }
}
