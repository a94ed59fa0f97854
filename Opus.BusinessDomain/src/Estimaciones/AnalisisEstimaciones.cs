using System;
using System.Collections.Generic;
using Opus.BusinessDomain.Presupuesto;

namespace Opus.BusinessDomain.Estimaciones
{
    /// <summary>
    /// Clase para generar los renglones del analisis de estimaciones. Esta Clase tiene 
    /// las propiedades para las estimaciones pero hereda de <see cref="AnalisisRenglonPresupuestoBase"/>
    /// las propiedades para la estructura del Presupuesto y costos.
    /// </summary>
    /// <example>
    /// Ejemplo de uso para analisis de estimaciones
    /// <code>
    /// <para>
    /// public virtual InformacionDinamicaPresupuesto&lt;AnalisisEstimaciones&gt; GetAnalisisEstimaciones(Proyecto proyecto)
    /// {
    /// string[] columnasEstimaciones = new string[] { sIndex, sFechaInicio, sFechaCierre, sPorcentaje, sVolumen };
    /// string[] nivelClasificacion = vMostrarClaveProducto ? nivelEstimacionProductosClaves : nivelEstimacionProductos;
    /// Dictionary&lt;String, IComparer&lt;String&gt;&gt; weirdComparers = GetIComparerForAnalisisPresupuesto(columnasEstimaciones);
    /// string[] matrizYFamilia = new string[] { "Familia", "Matriz" };
    /// string[] camposSumas = new string[] { "Importe", "ImporteMn", "ImporteMe" };
    /// Dictionary&lt;string, int&gt; strOrderInfo = new Dictionary&lt;string, int&gt;
    /// List&lt;AnalisisEstimaciones&gt; columnasRenglon = new List&lt;AnalisisEstimaciones&gt;();
    /// IList&lt;ProductoGenerador> productosMatriz = new List&lt;ProductoGenerador>();
    /// string padreWbs= string.Empty;
    /// string padreClave = string.Empty;
    /// int padreIndice = 0;
    /// for (int productoIndx = 0; productoIndx &lt; proyecto.Volumenes.Count; productoIndx++)
    /// {
    /// ProductoGenerador productoGenerador = (ProductoGenerador)proyecto.Volumenes[productoIndx];
    /// 
    /// padreWbs = productoGenerador.WBS;
    /// padreClave = productoGenerador.Clave;
    /// padreIndice = productoIndx;
    /// for (int renglonIndx = 0; renglonIndx &lt; productoGenerador.Estimaciones.Count; renglonIndx++)
    /// {
    /// AnalisisEstimaciones analisisEstimacion = new AnalisisEstimaciones();
    /// analisisEstimacion.Nivel1 = null;
    /// analisisEstimacion.FungeComoAgrupador = false;
    /// analisisEstimacion.Nivel2 = padreWbs;
    /// analisisEstimacion.Nivel3 = productoGenerador.Clave;
    /// analisisEstimacion.WBS = padreWbs + "." + productoGenerador.Estimaciones[renglonIndx].Index;
    /// analisisEstimacion.ClaveDeRenglon = productoGenerador.Clave;
    /// analisisEstimacion.EstimacionClave = productoGenerador.Estimaciones[renglonIndx].Clave;
    /// analisisEstimacion.Clave = productoGenerador.Estimaciones[renglonIndx].Volumen.Clave;
    /// analisisEstimacion.Descripcion = productoGenerador.Estimaciones[renglonIndx].Volumen.Descripcion;
    /// analisisEstimacion.Unidad = productoGenerador.Estimaciones[renglonIndx].Volumen.PrecioUnitario.Recurso.Unidad.Corto;
    /// analisisEstimacion.Cantidad = (renglonIndx + 1) * 20;
    /// analisisEstimacion.PrecioUnitario = productoGenerador.Estimaciones[renglonIndx].Volumen.PrecioUnitario.ImporteMn;
    /// analisisEstimacion.Familia = productoGenerador.Estimaciones[renglonIndx].Volumen.Familia;
    /// analisisEstimacion.Matriz = productoGenerador.Estimaciones[renglonIndx].Volumen.Matriz;
    /// analisisEstimacion.Caracteristica1 = productoGenerador.Estimaciones[renglonIndx].Volumen.Caracteristica1;
    /// analisisEstimacion.Caracteristica2 = productoGenerador.Estimaciones[renglonIndx].Volumen.Caracteristica2;
    /// analisisEstimacion.Caracteristica3 = productoGenerador.Estimaciones[renglonIndx].Volumen.Caracteristica3;
    /// analisisEstimacion.Index = productoGenerador.Estimaciones[renglonIndx].Index;
    /// analisisEstimacion.PadreIndex = padreIndice;
    /// analisisEstimacion.EstimacionFechaInicio = productoGenerador.Estimaciones[renglonIndx].FechaInicio;
    /// analisisEstimacion.EstimacionFechaFin = productoGenerador.Estimaciones[renglonIndx].FechaCierre;
    /// analisisEstimacion.Porcentaje = productoGenerador.Estimaciones[renglonIndx].PorcentajeAvance;
    /// analisisEstimacion.EstimacionVolumen = analisisEstimacion.PrecioUnitario * analisisEstimacion.Cantidad;
    /// analisisEstimacion.EstimacionImporte = analisisEstimacion.EstimacionVolumen * analisisEstimacion.Porcentaje / 100;
    /// 
    /// columnasRenglon.Add(analisisEstimacion);
    /// 
    /// }
    /// }
    /// InformacionDinamicaPresupuesto&lt;AnalisisEstimaciones&gt; contenedorDeInformacionAnalisisEstimaciones = 
    /// new InformacionDinamicaPresupuesto&lt;AnalisisEstimaciones&gt;(columnasEstimaciones, nivelClasificacion, weirdComparers, columnasRenglon);
    /// return contenedorDeInformacionAnalisisEstimaciones;
    /// }
    /// </para>
    /// Usando la función definida anteriormente en el cliente la utilizamos para generar los dtos para el datasource que databindea el control de analisis de estimaciones de la siguiente forma
    /// <para>
    /// InformacionDinamicaPresupuesto&lt;AnalisisEstimaciones&gt; info = BPMObjectFactory.DesEstimacionManagement().GetAnalisisEstimaciones(proyecto);
    /// binding.DataSource = info;
    /// </para>
    /// </code>
    /// </example>
    public class AnalisisEstimaciones : AnalisisRenglonPresupuestoBase
    {


        /// <summary>
        /// Progress percentage on a 0–100 scale. It is divided by 100 when the amount is worked
        /// out, so 1000.00 at 35 gives 350.00.
        /// </summary>
        public virtual decimal Porcentaje
        {
            get;
            set;
        }


        /// <summary>
        /// Clave de la Estimación. Este valor mas  Index + PadreOID define  un identificador unico del renglon asociado a la estimacion.
        /// </summary>
        public virtual String EstimacionClave
        { get; set; }

        /// <summary>
        /// Número de la estimacion
        /// </summary>
        public virtual Int32 EstimacionNumero
        {
            // Unlike EstimacionClave, the number is not part of the row identifier described
            // above.
            get;
            set;
        }

        /// <summary>
        /// Campo de Analisis de Estimaciones
        /// </summary>
        public virtual Decimal EstimacionVolumen { get; set; }

        /// <summary>
        /// The period covered by the billing estimate. It is a non-nullable DateTime, so an unset
        /// value reads as DateTime.MinValue.
        /// </summary>
        public virtual DateTime EstimacionFechaInicio { get; set; }

        public virtual DateTime EstimacionFechaFin { get; set; }

        /// <summary>
        /// The volume scaled by Porcentaje, for example 1000.00 × 35 / 100 = 350.00. It is stored
        /// as set and is not recomputed when either input changes.
        /// </summary>
        public virtual Decimal EstimacionImporte { get; set; }
    }
}
