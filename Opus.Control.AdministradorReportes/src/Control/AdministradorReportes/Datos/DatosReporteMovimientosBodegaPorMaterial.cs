/*
 * Holds the data for a warehouse-movements-by-material report: documents, material states, and
 * separate lists of incoming and outgoing movements. The constructor creates empty Entrada and
 * Salida lists, so callers can add to them directly. Documento and Material stay null until
 * assigned. Setters only swap references, so a list passed in is shared, not copied.
 */
using Opus.Control.Domain;
using Opus.Control.Domain.Bodega;
using System.Collections.Generic;
using System.ComponentModel;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReporteMovimientosBodegaPorMaterial : DatosReporteModulo2, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for Entrada. It sits outside the Properties region but is still created in
        /// the constructor.
        /// </summary>
        IList<MovimientoDeBodega> entrada;

        IList<MovimientoDeBodega> salida;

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

        public IList<MovimientoDeBodega> Entrada
        {
            get { return entrada; }
            set { entrada = value; }
        }

        public IList<MovimientoDeBodega> Salida
        {
            get { return salida; }
            set { salida = value; }
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        public DatosReporteMovimientosBodegaPorMaterial()
        {
            this.entrada = new List<MovimientoDeBodega>();
            this.salida = new List<MovimientoDeBodega>();
        }

    }
}
