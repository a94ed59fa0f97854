using System;
using System.Collections.Generic;
using System.ComponentModel;
using Jalrerex.Commons.Data.Atributos;

using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Recursos;


namespace Opus.Control.Domain.Bodega
{
    /// <summary>
    /// Clase que representa un estado de bodega de un recurso en particular y todos sus movimientos en los ultimos dias
    /// Cada entidad de estado de bodega se usa para desplegar una fila en un reporte. La idea es que no represente los movimientos
    /// detallados de cada dia y cada ubicacion, se consolide por recurso nada mas
    /// La distribución diaria es un diccionario donde se registra la fecha de la información que almacena este reporte.
    /// </summary>
    public class EstadoDeBodega : EntidadDesglosable
    {
        /// <summary>
        /// Builds a report row for one resource. Throws if item is null, because its costs are read
        /// here. Both unit price and planning price start at the planning cost.
        /// </summary>
        public EstadoDeBodega(Recurso item) : base()
        {
            Recurso = item;
            PrecioPlaneacion = item.CostoPlaneacion;
            PrecioUnitario = item.CostoPlaneacion;
            PrecioOferta = item.CostoBaseOferta;
            // A row built from a resource is always marked Compuesto. The parameterless
            // constructor leaves Composicion, prices and dates at their defaults.
            Composicion = Composicion.Compuesto;

            // Both dates start at 1980-01-01 as a floor, so any real movement date compares later
            // than it.
            FechaUltimaEntrada = new DateTime(1980, 1, 1);
            FechaUltimaSalida = new DateTime(1980, 1, 1);
        }

        /// <summary>
        /// Parameterless constructor, used when the row is created without a resource, for example
        /// when loaded from storage. Recurso stays null until set.
        /// </summary>
        public EstadoDeBodega() : base() { }

        private Recurso recurso;
        public virtual Recurso Recurso 
        {
            get { return recurso;  }
            set { recurso = value;  }
        }

        /// <summary>
        /// Returns an empty string instead of throwing when no resource is set. RecursoClave gives
        /// the same value.
        /// </summary>
        public virtual string Clave
        {
            get { return Recurso == null ? string.Empty : Recurso.Clave;  }
        }


        private decimal precioUnitario;
        /// <summary>
        /// Precio unitario a usar en este reporte. El precio puede ser de planeación o del programa
        /// </summary>
        public virtual decimal PrecioUnitario
        {
            get { return precioUnitario; }
            set { precioUnitario = value; }
        }

        /// <summary>
        /// Keyed by date. No constructor creates this dictionary, so it stays null until assigned.
        /// </summary>
        private IDictionary<DateTime, decimal> distribucionDiaria;
        
        /// <summary>
        /// Representa el estado de bodega diario en un diccionario
        /// </summary>
        [Reportable(false)]
        public virtual IDictionary<DateTime, decimal> DistribucionDiaria
        {
            get { return distribucionDiaria; }
            set { distribucionDiaria = value; }
        }

        private decimal cantidadTotalProgramada;
        /// <summary>
        /// Cantidad que se esta programando 
        /// </summary>
        public virtual decimal CantidadTotalProgramada
        {
            get { return cantidadTotalProgramada; }
            set { cantidadTotalProgramada = value; }
        }

        private decimal cantidadTotalContratada;
        /// <summary>
        /// Cantidad contratada 
        /// </summary>
        public virtual decimal CantidadTotalContratada
        {
            get { return cantidadTotalContratada; }
            set { cantidadTotalContratada = value; }
        }

        private decimal cantidadSegunPrograma;
        /// <summary>
        /// Cantidad segun DistribucionDiaria, todas cantidades de las fechas de la distribución en uno solo
        /// </summary>
        public virtual decimal CantidadSegunPrograma
        {
          get { return cantidadSegunPrograma; }
          set { cantidadSegunPrograma = value; }
        }

        private decimal precioOferta;
        /// <summary>
        /// Precio de la oferta. 
        /// </summary>
        public virtual decimal PrecioOferta
        {
            get { return precioOferta; }
            set { precioOferta = value;  }
        }

        private decimal precioPlaneacion;
        /// <summary>
        /// Precio de la planeación 
        /// </summary>
        public virtual decimal PrecioPlaneacion
        {
            get { return precioPlaneacion; }
            set { precioPlaneacion = value; }
        }

        private decimal existencia;
        /// <summary>
        /// Existencia total al final del periodo 
        /// </summary>
        public virtual decimal Existencia
        {
            get { return existencia; }
            set { existencia = value;  }
        }

        private decimal entradas;
        /// <summary>
        ///  Total de entradas de almacen del periodo 
        /// </summary>
        public virtual decimal Entradas
        {
            get { return entradas; }
            set { entradas = value; }
        }

        private decimal salidas;
        /// <summary>
        /// Total de salidas del almacen en el periodo 
        /// </summary>
        public virtual decimal Salidas
        {
            get { return salidas; }
            set { salidas = value; }
        }

        private decimal requisitado;
        /// <summary>
        /// Total de requisitados en el periodo, ajeno al programa, se cobra directamente como ordinario 
        /// </summary>
        [DisplayName("CantidadRequisitada")]
        public virtual decimal Requisitado
        {
            get { return requisitado; }
            set { requisitado = value;  }
        }

        private decimal precioPromedio;
        /// <summary>
        /// Precio promedio de los ultimos dias. 
        /// </summary>
        public virtual decimal PrecioPromedio
        {
            get { return precioPromedio; }
            set { precioPromedio = value; }
        }

        private decimal precioDeCompra;
        /// <summary>
        /// Precio de la última compra. 
        /// </summary>
        public virtual decimal PrecioDeCompra
        {
            get { return precioDeCompra; }
            set { precioDeCompra = value; }
        }

        private TipoDeEstadoBodega tipoDeEstadoBodega;

        public virtual TipoDeEstadoBodega TipoDeEstadoBodega
        {
            get { return tipoDeEstadoBodega; }
            set { tipoDeEstadoBodega = value; }
        }

        private DateTime fechaUltimaEntrada;
        /// <summary>
        /// Fecha de la última entrada.
        /// </summary>
        public virtual DateTime FechaUltimaEntrada
        {
            get { return fechaUltimaEntrada; }
            set { fechaUltimaEntrada = value; }
        }

        private DateTime fechaUltimaSalida;
        /// <summary>
        /// Fecha de la última salida
        /// </summary>
        public virtual DateTime FechaUltimaSalida
        {
            get { return fechaUltimaSalida; }
            set { fechaUltimaSalida = value; }
        }

        
        private decimal precioUltimaEntradaActual;
        /// <summary>
        /// Precio de la última entrada al almacen al dia de hoy
        /// </summary>
        public virtual decimal PrecioUltimaEntradaActual
        {
            get { return precioUltimaEntradaActual; }
            set { precioUltimaEntradaActual = value;  }
        }

        private decimal precioUltimaEntradaPeriodo;
        /// <summary>
        /// Precio de la última entrada al almacen al final de un periodo de tiempo (Ej. una semana atras)
        /// </summary>
        public virtual decimal PrecioUltimaEntradaPeriodo
        {
            get { return precioUltimaEntradaPeriodo; }
            set { precioUltimaEntradaPeriodo = value; }
        }

        private decimal precioPromedioActual;

        /// <summary>
        /// Precio ponderado del inventario al final del dia de hoy
        /// </summary>
        public virtual decimal PrecioPromedioActual
        {
            get { return precioPromedioActual; }
            set { precioPromedioActual = value; }
        }

        private decimal precioPromedioPeriodo;

        public virtual decimal PrecioPromedioPeriodo
        {
            get { return precioPromedioPeriodo; }
            set { precioPromedioPeriodo = value; }
        }

        /// <summary>
        /// Carga de las sálidas del almacen a los costos de oferta
        /// </summary>
        public virtual decimal ImportePorSalidasDeAlmacenPrecioOferta
        {
            // Uses the resource's current CostoBaseOferta rather than the PrecioOferta property,
            // so changing PrecioOferta does not change this amount. Throws if Recurso is null.
            get
            {
                return Salidas * Recurso.CostoBaseOferta;
            }
            // Empty setter: the value is always derived, and any assigned value is discarded.
            // Every Importe property below works the same way.
            set
            { }
        }

        /// <summary>
        /// Carga de las sálidas del almacen a los costos de planeacion
        /// </summary>
        public virtual decimal ImportePorSalidasDeAlmacenPrecioPlaneado
        {
            // Uses the resource's current planning cost rather than PrecioPlaneacion. Example:
            // Salidas 12 at cost 3.50 gives 42.00.
            get
            {
                return Salidas * Recurso.CostoPlaneacion;
            }
            set
            { }
        }

        /// <summary>
        /// Carga de lass salidas del almacen a última entrada del dia de hoy
        /// </summary>
        public virtual decimal ImportePorSalidasDeAlmacenUltimaEntradaActual
        {
            // Zero until PrecioUltimaEntradaActual is assigned, since the constructor never sets
            // it.
            get { return Salidas * PrecioUltimaEntradaActual; }
            set { }
        }

        /// <summary>
        /// Carga de lass salidas del almacen a promedio del dia de hoy
        /// </summary>
        public virtual decimal ImportePorSalidasDeAlmacenPrecioPromedioActual
        {
            get { return Salidas * PrecioPromedioActual; }
            set { }
        }

        /// <summary>
        /// Carga de las salidas del almacen a precios de última entrada de un periodo, por semana
        /// </summary>
        public virtual decimal ImportePorSalidasDeAlmacenPrecioUltimaEntradaPeriodo
        {
            get { return Salidas * PrecioUltimaEntradaPeriodo; }
            set { }
        }

        /// <summary>
        /// Carga de lass salidas del almacen a precio promedio del periodo
        /// </summary>
        public virtual decimal ImportePorSalidasDeAlmacenPrecioPromedioPeriodo
        {
            get { return Salidas * PrecioPromedioPeriodo; }
            set { }
        }

        /// <summary>
        /// Valor del inventario del dia 0, cantidad total por precio de oferta.
        /// </summary>
        public virtual decimal ImporteTotalPrecioOferta
        {
            // Values the programmed quantity, not stock on hand. Example: 100 programmed at an
            // offer cost of 2.25 gives 225.00. Throws if Recurso is null.
            get { return this.CantidadTotalProgramada * Recurso.CostoBaseOferta; }
            set { }
        }

        /// <summary>
        /// Valor del inventario del dia 0, cantidad total por precio de planeacion.
        /// </summary>
        public virtual decimal ImporteTotalPrecioPlaneado
        {
            // Reads Recurso.CostoPlaneacion live, so it can differ from PrecioPlaneacion if the
            // resource's cost changes after construction.
            get { return this.CantidadTotalProgramada * Recurso.CostoPlaneacion; }
            set { }
        }

        /// <summary>
        /// Valor del inventario del dia 0, cantidad total por última entrada.
        /// </summary>
        public virtual decimal ImporteTotalPrecioUltimaEntradaActual
        {
            // Programmed quantity times the latest-entry price as of today. The result is zero
            // until that price is set.
            get { return this.CantidadTotalProgramada * PrecioUltimaEntradaActual; }
            set { }
        }

        /// <summary>
        /// Valor del inventario del dia 0, cantidad total por precio promedio.
        /// </summary>
        public virtual decimal ImporteTotalPrecioPromedioActual
        {
            // Programmed quantity times today's average price. The result is zero until that price
            // is set.
            get { return this.CantidadTotalProgramada * PrecioPromedioActual; }
            set { }
        }

        /// <summary>
        /// Valor del inventario del dia 0, cantidad total por precios de última entrada del periodo.
        /// </summary>
        public virtual decimal ImporteTotalPrecioUltimaEntradaPeriodo
        {
            get { return CantidadTotalProgramada * PrecioUltimaEntradaPeriodo; }
            set { }
        }

        /// <summary>
        /// Valor del inventario del dia 0, cantidad total por precios promedio del periodo
        /// </summary>
        public virtual decimal ImporteTotalPrecioPromedioPeriodo
        {
            get { return CantidadTotalProgramada * PrecioPromedioPeriodo; }
            set { }
        }

        /// <summary>
        /// Stock on hand times the resource's offer cost. Throws if Recurso is null, unlike the
        /// Recurso* properties below.
        /// </summary>
        public virtual decimal ImporteExistenciaPrecioOferta
        {
            get { return this.Existencia * Recurso.CostoBaseOferta; }
            set { }
        }

        /// <summary>
        /// Carga de la existencia en el periodo por precio de planeacion del recurso
        /// </summary>
        public virtual decimal ImporteExistenciaPrecioPlaneado
        {
            // Example: Existencia 40 at a planning cost of 5 gives 200.
            get { return this.Existencia * Recurso.CostoPlaneacion; }
            set { }
        }

        /// <summary>
        /// Carga de la existencia en el periodo por precio de la ultima entrada en el dia de hoy
        /// </summary>
        public virtual decimal ImporteExistenciaPrecioUltimaEntradaActual
        {
            // Stock on hand times today's latest-entry price. The result is zero until that price
            // is set.
            get { return this.Existencia * PrecioUltimaEntradaActual; }
            set { }
        }

        /// <summary>
        /// Carga del inventario final del periodo con respecto al precio promedio del dia de hoy
        /// </summary>
        public virtual decimal ImporteExistenciaPrecioPromedioActual
        {
            // Ending stock for the period valued at today's average price, not the period average.
            get { return Existencia * PrecioPromedioActual; }
            set { }
        }

        /// <summary>
        /// Carga del inventario final del periodo con respecto al precio de la última entrada del periodo
        /// </summary>
        public virtual decimal ImporteExistenciaPrecioUltimaEntradaPeriodo
        {
            get { return Existencia * PrecioUltimaEntradaPeriodo; }
            set { }
        }

        /// <summary>
        /// Carga del inventario final del periodo con respecto al precio promedio del periodo
        /// </summary>
        public virtual decimal ImporteExistenciaPrecioPromedioPeriodo
        {
            get { return Existencia * PrecioPromedioPeriodo; }
            set { }
        }

        /// <summary>
        /// La clave del Recurso relacionado con este Estado de Bodega
        /// </summary>
        public virtual string RecursoClave
        {
            get
            {
                // Guarded so rows without a resource can still be shown in the report.
                if (Recurso == null) return string.Empty;
                return Recurso.Clave;
            }
        }

        /// <summary>
        /// La Descripcion del Recurso relacionado con este Estado de Bodega
        /// </summary>
        public virtual string RecursoDescripcion
        {
            get
            {
                if (Recurso == null) return string.Empty;
                return Recurso.Descripcion;
            }
        }

        /// <summary>
        /// La Clave del Unidad del Recurso relacionado con este Estado de Bodega
        /// </summary>
        public virtual string RecursoClaveUnidad
        {
            get
            {
                if (Recurso == null) return string.Empty;
                return Recurso.ClaveUnidad;
            }
        }

        /// <summary>
        /// El CostoBAseOferta del Recurso relacionado con este Estado de Bodega
        /// </summary>
        public virtual decimal RecursoCostoBaseOferta
        {
            get
            {
                // Returns 0 when no resource is set. The Importe properties above have no such
                // guard.
                if (Recurso == null) return 0;
                return Recurso.CostoBaseOferta;
            }
        }

        /// <summary>
        /// Laboratory, sub-order contract key and work-order key the state is kept for.
        /// </summary>
        public virtual int LaboratorioID { get; set; }

        public virtual string ContratoDeSubOrdenClave { get; set; }

        public virtual string ClaveOrdenDeTrabajo { get; set; }

        /// <summary>
        /// Resource whose use (hours) is computed in the state's movements.
        /// </summary>
        public virtual RecursoComputadoEnMovimiento RecursoComputadoEnMovimiento { get; set; }

        /// <summary>
        /// Balance before and after the movement being costed; not stored.
        /// </summary>
        public virtual SaldoDeBodega SaldoAnterior { get; set; } = new SaldoDeBodega();

        public virtual SaldoDeBodega SaldoActual { get; set; } = new SaldoDeBodega();
    }
}
