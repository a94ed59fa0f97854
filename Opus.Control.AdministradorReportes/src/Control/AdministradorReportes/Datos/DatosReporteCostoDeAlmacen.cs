/*
 * Holds the data for a warehouse cost report. It keeps a list of warehouse states and a list of
 * CostoDeAlmacen rows. Each row ties one warehouse movement to a document date, a type string and
 * balance figures for quantity, price and amount. Neither class has logic of its own: every
 * property reads or writes its field directly, so assigning a list replaces the reference without
 * copying it.
 */
using Opus.Control.Domain;
using Opus.Control.Domain.Bodega;
using System.Collections.Generic;
using System.ComponentModel;

namespace Opus.Control.AdministradorReportes.Datos
{
    public class DatosReporteCostoDeAlmacen : DatosReporteModulo2, INotifyPropertyChanged
    {
        #region Properties
        IList<EstadoDeBodega> material;
        public IList<EstadoDeBodega> Material
        {
            get { return material; }
            set { material = value; }
        }

        IList<CostoDeAlmacen> movimiento;
        public IList<CostoDeAlmacen> Movimiento
        {
            get { return movimiento; }
            set { movimiento = value; }
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Only the movement list is created here. Movimiento therefore starts as an empty list
        /// that callers can append to at once, while Material stays null until a caller assigns it.
        /// </summary>
        public DatosReporteCostoDeAlmacen()
        {
            movimiento = new List<CostoDeAlmacen>();
        }
    }

    /// <summary>
    /// One row of the cost report. SaldoCantidad, SaldoPrecio and SaldoImporte are stored exactly
    /// as given; nothing here computes one from another or from Movimiento.
    /// </summary>
    public class CostoDeAlmacen
    {
        MovimientoDeBodega movimiento;
        public MovimientoDeBodega Movimiento
        {
            get { return movimiento; }
            set { movimiento = value; }
        }

        System.DateTime fechaDeDocumento;
        public System.DateTime FechaDeDocumento
        {
            get { return fechaDeDocumento; }
            set { fechaDeDocumento = value; }
        }

        string tipo;
        public string Tipo
        {
            get { return tipo; }
            set { tipo = value; }
        }

        decimal saldoCantidad;
        public decimal SaldoCantidad
        {
            get { return saldoCantidad; }
            set { saldoCantidad = value; }
        }

        decimal saldoPrecio;
        public decimal SaldoPrecio
        {
            get { return saldoPrecio; }
            set { saldoPrecio = value; }
        }

        decimal saldoImporte;
        public decimal SaldoImporte
        {
            get { return saldoImporte; }
            set { saldoImporte = value; }
        }
    }
}
