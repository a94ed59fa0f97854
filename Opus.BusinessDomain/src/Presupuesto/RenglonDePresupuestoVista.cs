/*
 * Holds one budget row as a flat set of stored values: identity and text fields, quantities, unit
 * prices and totals in several currency variants, then scheduling, attachment and tree data. It
 * derives from Aduable, implements IDomainObject, and every public property is virtual.
 * PieDePreciosPersonalizado is the only computed member. Everything else is kept as assigned, so
 * no total here is derived from another, and whoever fills the view must keep the variants
 * consistent.
 */
using System;
using System.Collections.Generic;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;

namespace Opus.BusinessDomain.Presupuesto
{
	public class RenglonDePresupuestoVista : Aduable, IDomainObject
	{
		private int leftIndex, rightIndex;
        
        /// <summary>
        /// Oid is this row's own id. RenglonPadreOid further down holds the parent's id as a plain
        /// int, so this view links rows by id rather than by object reference.
        /// </summary>
        public virtual int Oid { get; set; }        
		/// <summary>
		/// ClaveDeRenglon, Clave and RecursoConceptoId are independent values; nothing in this
		/// class ties one to another.
		/// </summary>
		public virtual string ClaveDeRenglon { get; set; }
		public virtual string Clave { get; set; }
		public virtual int RecursoConceptoId { get; set; }
		public virtual string Descripcion { get; set; }
		public virtual string DescripcionDeMatriz { get; set; }
		public virtual TipoDeRenglonPresupuesto Tipo { get; set; }
		public virtual OrigenRenglon Origen { get; set; }
		public virtual string Referencia { get; set; }
		/// <summary>
		/// The three dimensions are strings, not numbers, so any parsing or arithmetic on them
		/// happens outside this class.
		/// </summary>
		public virtual string Alto { get; set; }
		public virtual string Ancho { get; set; }
		public virtual string Largo { get; set; }
		public virtual string Documento { get; set; }
		public virtual int Piezas { get; set; }
		/// <summary>
		/// Quantities come in pairs of an expression string and a decimal value, here for the extra
		/// quantity and just below for Cantidad. Nothing here evaluates the expression, so the two
		/// can disagree if only one of them is set.
		/// </summary>
		public virtual string ExpresionCantidadExtra { get; set; }
		public virtual decimal CantidadExtra { get; set; }
        public virtual string ExpresionCantidad { get; set; }
        public virtual decimal Cantidad { get; set; }
		public virtual decimal Rendimiento { get; set; }
		public virtual int Nivel { get; set; }
		public virtual string Comentarios { get; set; }
        public virtual string ComentariosExtra { get; set; }
		public virtual string Familia { get; set; }
		public virtual int IdEnPropuesta { get; set; }		
		public virtual string Unidad { get; set; }
		public virtual string UnidadMatriz { get; set; }
		/// <summary>
		/// Most money figures come as a base value plus Mn and Me variants, and many also have an
		/// Extra set with its own variants. All are separate decimals, and no conversion between
		/// them happens in this class.
		/// </summary>
		public virtual decimal CostoBase { get; set; }
		public virtual decimal CostoBaseMn { get; set; }
		public virtual decimal CostoBaseMe { get; set; }
		public virtual decimal CostoBaseExtra { get; set; }
		public virtual decimal CostoBaseExtraMn { get; set; }
		public virtual decimal CostoBaseExtraMe { get; set; }
		/// <summary>
		/// Unit price and total use spelled-out suffixes, while the Extra and category totals use
		/// Mn and Me. Both follow the same layout of a base value plus two variants.
		/// </summary>
		public virtual decimal PrecioUnitario { get; set; }
		public virtual decimal PrecioUnitarioMonedaNacional { get; set; }
		public virtual decimal PrecioUnitarioMonedaExtranjera { get; set; }
		public virtual decimal PrecioUnitarioExtra { get; set; }
		public virtual decimal PrecioUnitarioExtraMn { get; set; }
		public virtual decimal PrecioUnitarioExtraMe { get; set; }
		public virtual decimal TotalCostoDirecto { get; set; }
		public virtual decimal TotalCostoDirectoMn { get; set; }
		public virtual decimal TotalCostoDirectoMe { get; set; }
		public virtual decimal TotalExtraCostoDirecto { get; set; }
		public virtual decimal TotalExtraCostoDirectoMn { get; set; }
		public virtual decimal TotalExtraCostoDirectoMe { get; set; }
        public virtual decimal Total { get; set; }
		public virtual decimal TotalMonedaNacional { get; set; }
		public virtual decimal TotalMonedaExtranjera { get; set; }
		public virtual decimal TotalExtra { get; set; }
		public virtual decimal TotalExtraMn { get; set; }
		public virtual decimal TotalExtraMe { get; set; }
		public virtual decimal TotalDeMaterial { get; set; }
		public virtual decimal TotalDeMaterialMn { get; set; }
		public virtual decimal TotalDeMaterialMe { get; set; }
		public virtual decimal TotalDeManoDeObra { get; set; }
		/// <summary>
		/// Labour quantities are stored per unit and in total, each in Jor and Hh forms. They sit
		/// beside the labour money totals but are not computed from them.
		/// </summary>
		public virtual decimal CantidadUnitManoDeObraJor { get; set; }
		public virtual decimal CantidadUnitManoDeObraHh { get; set; }
		public virtual decimal CantidadManoDeObraJor { get; set; }
		public virtual decimal CantidadManoDeObraHh { get; set; }
		public virtual decimal TotalDeManoDeObraMn { get; set; }
		public virtual decimal TotalDeManoDeObraMe { get; set; }
		public virtual decimal TotalDeHerramienta { get; set; }
		public virtual decimal TotalDeHerramientaMn { get; set; }
		public virtual decimal TotalDeHerramientaMe { get; set; }
		public virtual decimal TotalDeEquipo { get; set; }
		public virtual decimal TotalDeEquipoMn { get; set; }
		public virtual decimal TotalDeEquipoMe { get; set; }
		public virtual decimal TotalDeAuxiliares { get; set; }
		public virtual decimal TotalDeAuxiliaresMn { get; set; }
		public virtual decimal TotalDeAuxiliaresMe { get; set; }
		public virtual decimal TotalDeMatrices { get; set; }
		public virtual decimal TotalDeMatricesMn { get; set; }
		public virtual decimal TotalDeMatricesMe { get; set; }
		public virtual decimal TotalDeFletes { get; set; }
		public virtual decimal TotalDeFletesMn { get; set; }
		public virtual decimal TotalDeFletesMe { get; set; }
		public virtual decimal TotalDeContratos { get; set; }
		public virtual decimal TotalDeContratosMn { get; set; }
		public virtual decimal TotalDeContratosMe { get; set; }
		/// <summary>
		/// The salary figures come in unit and total pairs. A total is stored, not multiplied out
		/// here.
		/// </summary>
		public virtual decimal ManoDeObraSalarioBase { get; set; }
		public virtual decimal TotalManoDeObraSalarioBase { get; set; }
		public virtual decimal ManoDeObraSalarioBaseCotizacion { get; set; }
		public virtual decimal TotalManoDeObraSalarioBaseCotizacion { get; set; }
		public virtual decimal ManoDeObraSalarioGravable { get; set; }
		/// <summary>
		/// The Texto strings repeat prices and totals as text. They are assigned independently of
		/// the decimal fields, so producing the text is up to the caller.
		/// </summary>
		public virtual string PrecioUnitarioTexto { get; set; }
		public virtual string PrecioUnitarioMonedaNacionalTexto { get; set; }
		public virtual string PrecioUnitarioMonedaExtranjeraTexto { get; set; }
		public virtual string TotalTexto { get; set; }
		public virtual string TotalMonedaNacionalTexto { get; set; }
		public virtual string TotalMonedaExtranjeraTexto { get; set; }
		/// <summary>
		/// Indice and IndiceTotal are separate ints, and neither is computed from Nivel or from the
		/// other.
		/// </summary>
		public virtual int IndiceTotal { get; set; }
		public virtual decimal MaterialExplotado { get; set; }
		public virtual decimal MaterialExplotadoMn { get; set; }
		public virtual decimal MaterialExplotadoMe { get; set; }
		public virtual int Indice { get; set; }
		public virtual string RutaParametrica { get; set; }
		/// <summary>
		/// This value is the only input to PieDePreciosPersonalizado below.
		/// </summary>
		public virtual TipoDePieDePrecios TipoDePieDePrecios { get; set; }        
		public virtual string Caracteristica1 { get; set; }
        public virtual string Caracteristica2 { get; set; }
		public virtual string Caracteristica3 { get; set; }
		public virtual int IdElemento { get; set; }
		public virtual string Tamano { get; set; }


        #region Propiedades

        /// <summary>
        /// Read-only and derived: true exactly when TipoDePieDePrecios equals Personalizado, and
        /// false for every other value. Changing the type is therefore the only way to change it.
        /// </summary>
        public virtual bool PieDePreciosPersonalizado
        {
            get { return this.TipoDePieDePrecios == TipoDePieDePrecios.Personalizado; }
        }

        /// <summary>
        /// These maps spread quantities over time: by day, then by week, fortnight and month, each
        /// keyed by DateTime. Nothing here creates them, so they are null until assigned.
        /// </summary>
        public virtual IDictionary<DateTime, decimal> CantidadesPorDia { get; set; }
        public virtual IDictionary<DateTime, decimal> DistribucionSemanal { get; set; }
        public virtual IDictionary<DateTime, decimal> DistribucionQuincenal { get; set; }
        public virtual IDictionary<DateTime, decimal> DistribucionMensual { get; set; }
        /// <summary>
        /// Interrupciones is keyed and valued by double, unlike the DateTime-keyed maps above, so
        /// its keys are not dates.
        /// </summary>
        public virtual IDictionary<double, double> Interrupciones { get; set; }
        /// <summary>
        /// The programmed quantity, the remainder and the programmed total are stored separately.
        /// None is computed from Cantidad or Total here.
        /// </summary>
        public virtual decimal CantidadProgramada { get; set; }
        public virtual decimal Remanente { get; set; }
        public virtual decimal TotalProgramado { get; set; }
        public virtual DateTime FechaInicio { get; set; }
        public virtual DateTime FechaInicioOriginal { get; set; }
        public virtual DateTime FechaFin { get; set; }
        public virtual bool EstaProgramada { get; set; }
        public virtual bool ProgramaSegunRendimiento { get; set; }
        public virtual decimal UEjecutoras { get; set; }
        public virtual bool CantidadesDistribuidas { get; set; }
        public virtual Double Esfuerzo { get; set; }
        public virtual decimal DiasCalendario { get; set; }
        public virtual decimal DiasTrabajables { get; set; }
        /// <summary>
        /// The earliest and latest start and finish times and Holgura are doubles, on a scale
        /// separate from the DateTime fields. HolguraCalculada below is a separate stored flag.
        /// </summary>
        public virtual double TiempoInicioMasTemprano { get; set; }
        public virtual double TiempoFinMasTemprano { get; set; }
        public virtual double TiempoInicioMasTardio { get; set; }
        public virtual double TiempoFinMasTardio { get; set; }
        public virtual double Holgura { get; set; }

        /// <summary>
        /// Attachment id and attachment count are plain ints and stay zero until set.
        /// </summary>
        public virtual int DocumentoAdjuntoId { get; set; }
        public virtual int TotalAdjuntos { get; set; }
        public virtual Confiabilidad ConfiabilidadMatriz { get; set; }
        public virtual bool PresupuestoCerrado { get; set; }
        /// <summary>
        /// With no parent assigned, this id stays at the int default of zero.
        /// </summary>
        public virtual int RenglonPadreOid { get; set; }
        public virtual bool HolguraCalculada { get; set; }
        public virtual decimal CantidadProgramadaAnterior { get; set; }
        public virtual decimal VolumenAcumulado { get; set; }
        #endregion

    }
}
