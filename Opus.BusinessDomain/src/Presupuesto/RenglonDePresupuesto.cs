/*
 * Models one row of a budget sheet: a unit-price row bound to a concept, a grouping row whose
 * figures come from the rows below it, or a root row. CalculaTotales derives a row's figures from
 * its concept and the concept's matrix, in this order: direct cost, overcharges evaluated by a
 * service, unit prices and totals, amounts per resource kind, and finally their spelled-out text.
 * AcumulaHijo adds a child row's figures into a row, scaled by a factor and by the row's own
 * quantity. The same object also carries scheduling state (programmed and remaining quantity,
 * dates, daily and periodic distributions, predecessor and successor links) and the explosion and
 * supply detail lists that the two explosion interfaces filter and sort. The constructor runs
 * InicializarTotalesPorTipo, which maps each resource kind to the properties that hold its totals,
 * and the quantity-setting methods recompute Remanente as Cantidad minus CantidadProgramada.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using JalreRex.Commons;
using JalreRex.Commons.CommonFunctions;
using JalreRex.Commons.Data.Programacion;
using JalreRex.Commons.Rounding;
using JalreRex.Commons.Services;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain;
using Jalrerex.Commons.Data.Atributos;
using Jalrerex.Container;
using Opus.BusinessDomain.Escalatorias;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Presupuesto.Sobrecostos;
using Opus.BusinessDomain.ProgramaDeObra;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;
using Opus.BusinessDomain.Services;
using TipoDeRecurso = Opus.BusinessDomain.Recursos.TipoDeRecurso;

namespace Opus.BusinessDomain.Presupuesto
{
	/// <summary>
	/// Renglon de un presupuesto
	/// </summary>
	public partial class RenglonDePresupuesto : Aduable, IDomainObject, 
		IConceptoExplosionable,
		IEntidadConExplosionAjustable<DetalleExplosionConcepto>,
		IActividadSuministrable,
		IEntidadConExplosionAjustable<DetalleSuministroActividad>,
		IRecursoCalculaCantidad,
		IWBSReportableEntity<RenglonDePresupuesto, int, TipoDeRenglonPresupuesto>, IDocumentosAdjuntos,
		IProgramable<RenglonDePresupuesto, Vinculo, RecursoComponente>
	{
		#region Campos

		private string clave;
		private string descripcion;
		private string caracteristica1;
		private string caracteristica2;
		private string caracteristica3;
		private IDictionary<double, double> interrupciones = new Dictionary<double, double>();
		private int idElemento;
		private string tamano;
		private string familia;
		/// <summary>
		/// The concept, and through it the matrix, that supplies a unit-price row's costs, unit,
		/// key and family. It is cleared when the row becomes a grouping row or when
		/// DesasociarMatriz runs.
		/// </summary>
		private RecursoConcepto concepto;
		private TipoDeRenglonPresupuesto tipoRenglon;
		private decimal cantidad;
		/// <summary>
		/// Second quantity kept beside Cantidad. For a grouping row, CantidadExtra reports Cantidad
		/// instead of this field.
		/// </summary>
		private decimal cantidadExtra;
		private string expresionCantidad;
		private string largo;
		private string alto;
		private string ancho;
		private int piezas;
		private IList<Sobrecosto> sobrecostos;
		private TipoDePieDePrecios tipoDePieDePrecios;
		/// <summary>
		/// Property descriptors, one per resource kind, through which
		/// CalcularTotalesPorTipoDeRecurso writes the TotalDe… amounts. The Mn and Me maps do the
		/// same for national and foreign currency, and only InicializarTotalesPorTipo fills them.
		/// </summary>
		private Dictionary<TipoDeRecurso, PropertyDescriptor> totalesPorTipo;
		private Dictionary<TipoDeRecurso, PropertyDescriptor> totalesPorTipoEnMn;
		private Dictionary<TipoDeRecurso, PropertyDescriptor> totalesPorTipoEnMe;
		private decimal cantidadProgramada;
		/// <summary>
		/// Stored base costs, read and written only when the row is not a unit-price row. A
		/// unit-price row reads these costs from its concept instead.
		/// </summary>
		private decimal costoBase;
		private decimal costoBaseMonedaNacional;
		private decimal costoBaseMonedaExtranjera;
		/// <summary>
		/// Stored extra base costs, kept only by grouping rows; every other row type reads the
		/// concept's costs.
		/// </summary>
		private decimal costoBaseExtra;
		private decimal costoBaseExtraMn;
		private decimal costoBaseExtraMe;
		/// <summary>
		/// Programmed quantity per day, exposed as both CantidadesPorDia and DistribucionDiaria.
		/// </summary>
		private IDictionary<DateTime, decimal> cantidades = new Dictionary<DateTime, decimal>();
		private IList<EscalatoriaConcepto> escalatoriaConceptos;
		private IDictionary<DateTime, decimal> distribucionSemanal = new Dictionary<DateTime, decimal>();
		private IDictionary<DateTime, decimal> distribucionQuincenal = new Dictionary<DateTime, decimal>();
		private IDictionary<DateTime, decimal> distribucionMensual = new Dictionary<DateTime, decimal>();
		private IDictionary<DateTime, DateTime> interrupcionesFechas = new Dictionary<DateTime, DateTime>();
		private bool presupuestoCerrado;
		/// <summary>
		/// Unit chosen on the row itself. When it is null, the Unidad getter falls back to the
		/// concept's unit.
		/// </summary>
		private UnidadMedida unidad;
		private int leftIndex;
		private int rightIndex;
		/// <summary>
		/// Decimal settings, cached by DecInfo on its first read.
		/// </summary>
		private CalculosDecimalesInfo calculoDecimalesInfo;
		private decimal uEjecutoras;
		private DateTime fechaInicioOriginal;
		private IList<Vinculo> vinculosPredecesoras = new List<Vinculo>();
		private IList<Vinculo> vinculosSucesoras = new List<Vinculo>();
		/// <summary>
		/// Both lists are created lazily by the private getters further down.
		/// OrdenaYFiltraDetallesExplosionables replaces them with new lists rather than editing
		/// them in place.
		/// </summary>
		private List<DetalleExplosionConcepto> explosion;
		private List<DetalleSuministroActividad> suministros;

		#endregion

		#region Constructores

		/// <summary>
		/// A new row starts as a unit-price row from the budget, with a standard price footer and
		/// today's dates. InicializarTotalesPorTipo must run here, because
		/// CalcularTotalesPorTipoDeRecurso indexes its maps without checking them.
		/// </summary>
		public RenglonDePresupuesto()
		{
			tipoRenglon = TipoDeRenglonPresupuesto.PrecioUnitario;
			Origen = OrigenRenglon.Presupuesto;
			UEjecutoras = .1m;
			tipoDePieDePrecios = TipoDePieDePrecios.Estandar;
			InitFechas();
			interrupciones = new Dictionary<double, double>();
			interrupcionesFechas = new Dictionary<DateTime, DateTime>();
			InicializarTotalesPorTipo();
		}

		#endregion

		#region Propiedades

		/// <summary>
		/// Zero for a row not yet stored (see EsRenglonGuardado). Equals, GetHashCode, Id and
		/// EsJerarquicamenteIgualA all read it.
		/// </summary>
		public virtual int Oid { get; set; }

		/// <summary>
		/// Indica si el renglon de presupuesto esta cerrado, es decir no se puede modificar su relacion con un <see cref="RecursoConcepto">concepto</see>.
		/// </summary>
		/// <remarks>Este campo se coloca en true cuando se carga la propuesta que contiene al presupuesto.</remarks>
		public virtual bool PresupuestoCerrado
		{
			get { return presupuestoCerrado; }
			set { presupuestoCerrado = value; }
		}

		[ReportableAttribute(false)]
		public virtual int Posicion { get; set; }

		/// <summary>
		/// Referencia al concepto del renglon
		/// </summary>
		[DisplayName("Recurso")]
		public virtual RecursoConcepto Concepto
		{
			get { return concepto; }
			// Outside code changes the concept only through AsignarMatriz or DesasociarMatriz, and
			// both act only on unit-price rows.
			protected set { concepto = value; }
		}

		/// <summary>
		/// Información que permite determinar la ruta de la parametrica en el arbol de conceptos y en el arbol de conceptos del catálogo.
		/// </summary>
		[ReportableAttribute(false)]
		public virtual string RutaParametrica { get; set; }

		/// <summary>
		/// Tipo: conpcepto, agrupador, etc
		/// </summary>
		public virtual TipoDeRenglonPresupuesto Tipo
		{
			get { return tipoRenglon; }
			set
			{
				tipoRenglon = value;

				// Turning a row into a grouping row drops its concept and sets its quantity
				// expression to "1". Cantidad then becomes the evaluator's result for "1", and the
				// row's totals are its accumulated children times that quantity.
				if (tipoRenglon == TipoDeRenglonPresupuesto.Agrupador)
				{
					concepto = null;
					EstablecerExpresionCantidad("1");
				}
			}
		}

		/// <summary>
		/// Origen del renglon
		/// </summary>
		public virtual OrigenRenglon Origen { get; set; }

		/// <summary>
		/// Clave dle renglon
		/// </summary>
		public virtual string ClaveDeRenglon { get; set; }

		/// <summary>
		/// Descripcion del renglon
		/// </summary>
		public virtual string Descripcion
		{
			get { return descripcion; }
			set
			{
				descripcion = value;
				// Copies the text into the concept only when the concept has no description, so an
				// existing concept description is never overwritten from here.
				if (Tipo == TipoDeRenglonPresupuesto.PrecioUnitario && Concepto != null && string.IsNullOrEmpty(Concepto.Descripcion))
				{
					Concepto.Descripcion = value;
				}
			}
		}



		/// <summary>
		/// Unidad de medida del renglon a nivel generadores.
		/// </summary>
		public virtual UnidadMedida Unidad
		{
			get
			{
				// A unit chosen on the row wins. Otherwise a unit-price row shows its concept's
				// unit, and every other row shows none.
				if (unidad != null)
				{
					return unidad;
				}

				if (Tipo == TipoDeRenglonPresupuesto.PrecioUnitario && Concepto != null)
				{
					return Concepto.Unidad;
				}

				return null;
			}

			// A unit whose Oid is null, empty or whitespace is stored as null, so the getter falls
			// back to the concept's unit.
			set { unidad = (value != null && string.IsNullOrWhiteSpace(value.Oid)) ? null : value; }
		}

		/// <summary>
		/// Returns only the unit stored on the row, without the fallback to the concept that Unidad
		/// applies.
		/// </summary>
		public virtual UnidadMedida GetFieldUnidad()
		{
			return unidad;
		}
	

		/// <summary>
		/// Unidad de medida del concepto asociado al renglon.
		/// </summary>
		public virtual UnidadMedida UnidadMatriz
		{
			get
			{
				// Reads and writes the concept's own unit. On grouping rows, root rows or rows
				// without a concept, it reads null and ignores writes.
				if (Tipo == TipoDeRenglonPresupuesto.PrecioUnitario  && Concepto != null)
				{
					return Concepto.Unidad;
				}

				return null;
			}

			set
			{
				if (Tipo == TipoDeRenglonPresupuesto.PrecioUnitario  && Concepto != null)
				{
					Concepto.Unidad = value;
				}
				
			}
		}

		/// <summary>
		/// Valor de la caracteristica 1 del similar
		/// </summary>
		public virtual string Caracteristica1
		{
			get { return caracteristica1; }
			set { caracteristica1 = value; }
		}

		/// <summary>
		/// Valor de la caracteristica 2 del similar
		/// </summary>
		public virtual string Caracteristica2
		{
			get { return caracteristica2; }
			set { caracteristica2 = value; }
		}

		/// <summary>
		/// Valor de la caracteristica 3 del similar
		/// </summary>
		public virtual string Caracteristica3
		{
			get { return caracteristica3; }
			set { caracteristica3 = value; }
		}

		/// <summary>
		/// Indice que determina el estado de la propuesta en el que se agrego este similar
		/// </summary>
		public virtual int Indice { get; set; }

		/// <summary>
		/// Id de similar
		/// </summary>
		public virtual int IdElemento
		{
			get { return idElemento; }
			set { idElemento = value; }
		}

		/// <summary>
		/// Longitud del similar
		/// </summary>
		public virtual string Tamano
		{
			get { return tamano; }
			set { tamano = value; }
		}

		/// <summary>
		/// Comenatarios
		/// </summary>
		public virtual string ComentariosExtra { get; set; }

		/// <summary>
		/// Id en la propuesta original
		/// </summary>
		[ReportableAttribute(false)]
		public virtual int IdEnPropuesta { get; set; }

		/// <summary>
		/// Id del documento adjunto
		/// </summary>
		[ReportableAttribute(false)]
		public virtual int DocumentoAdjuntoId { get; set; }

		/// <summary>
		/// Cantidad de documentos adjuntos
		/// </summary>
		[ReportableAttribute(false)]
		public virtual int TotalAdjuntos { get; set; }

		#endregion

		#region Relaciones

		/// <summary>
		/// Hoja de presupuesto del renglon
		/// </summary>
		[ReportableAttribute(false)]
		public virtual HojaDePresupuesto HojaDePresupuesto { get; set; }

		/// <summary>
		/// Renglon padre del renglon
		/// </summary>
		[DisplayName("Agrupador")]
		public virtual RenglonDePresupuesto RenglonPadre { get; set; }

		/// <summary>
		/// Colección de renglones hijos
		/// </summary>
		[ReportableAttribute(false)]
		public virtual IList<RenglonDePresupuesto> RenglonesHijos { get; set; }

		/// <summary>
		/// Clave del concepto asociado
		/// </summary>
		[ReportableAttribute(false)]
		public virtual string Clave
		{
			// The key comes from the concept: a row without one reports an empty key and drops
			// writes. This value also feeds Equals, GetHashCode and ToString.
			get { return Concepto == null ? string.Empty : Concepto.Clave; }
			set { if (Concepto != null) Concepto.Clave = value; }
		}

		/// <summary>
		/// Referencia numerica que establece el usuario
		/// </summary>
		public virtual string Referencia { get; set; }

		public virtual string ExpresionCantidadExtra { get; set; }

		/// <summary>
		/// Cantidad extra del renglon
		/// </summary>
		public virtual decimal CantidadExtra
		{
			// A grouping row has no separate extra quantity and reports Cantidad. A write still
			// lands in the field, but it is not read back while the row stays a grouping row.
			get { return Tipo == TipoDeRenglonPresupuesto.Agrupador ? Cantidad : cantidadExtra; }
			set { cantidadExtra = value; }
		}

		/// <summary>
		/// Cantidad del renglon
		/// </summary>
		[ValorDeSobrecosto]
		public virtual decimal Cantidad
		{
			get { return cantidad; }
			set { cantidad = value; }
		}

		/// <summary>
		/// Expresion que se ingreso en cantida, por usuario
		/// </summary>
		public virtual string ExpresionCantidad
		{
			get { return expresionCantidad; }
			set { expresionCantidad = value; }
		}

		/// <summary>
		/// Longitud asociada al volumen
		/// </summary>
		public virtual string Largo
		{
			get { return largo; }
			set { largo = value; }
		}

		/// <summary>
		/// Ancho asociado al volumen
		/// </summary>
		public virtual string Ancho
		{
			get { return ancho; }
			set { ancho = value; }
		}

		/// <summary>
		/// Alto asociado al volumen
		/// </summary>
		public virtual string Alto
		{
			get { return alto; }
			set { alto = value; }
		}

		/// <summary>
		/// Piezas asociado al volumen
		/// </summary>
		public virtual int Piezas
		{
			get { return piezas; }
			set { piezas = value; }
		}

		[ReportableAttribute(false)]
		public virtual bool ColNumerosGeneradores { get; set; }

		public virtual string Familia
		{
			// With a concept, a write updates both the concept and the local field, but the getter
			// reports the concept's value. Without a concept, the local field is used.
			get { return Concepto != null ? Concepto.Familia : familia; }
			set
			{
				if (Concepto != null)
				{
					Concepto.Familia = value;
				}
				familia = value;
			}
		}

		public virtual string Comentarios { get; set; }

		/// <summary>
		/// Nivel en el arbol de estructura
		/// </summary>
		public virtual int Nivel { get; set; }

		#region Calculados

		/// <summary>
		/// Numero de hijos dentro de la jerarquia de estructura
		/// </summary>
		[ReportableAttribute(false)]
		public virtual int NumHijos { get; set; }

		[ReportableAttribute(false)]
		public virtual IList<Sobrecosto> SobrecostosReal
		{
			// Returns the live list, so a caller that adds or removes items changes the row. When
			// no list is held, a new empty list is returned and changes to it are lost.
			get { return sobrecostos ?? new List<Sobrecosto>(); }
		}

		/// <summary>
		/// Colección de sobrecostos que se aplicaron al PU
		/// </summary>
		[ReportableAttribute(false)]
		public virtual IList<Sobrecosto> Sobrecostos
		{
			get
			{
				// Returns a new list sorted by Posicion on each read, so edits to it do not reach
				// the row. This lets PruneSobrecostos walk it while removing items from the field.
				return sobrecostos != null ? sobrecostos.OrderBy(sc => sc.Posicion).ToList() : new List<Sobrecosto>();
			}
		}

		[ReportableAttribute(false)]
		public virtual TipoDePieDePrecios TipoDePieDePrecios
		{
			get { return tipoDePieDePrecios; }
			set { tipoDePieDePrecios = value; }
		}

		public virtual bool PieDePreciosPersonalizado
		{
			get { return this.TipoDePieDePrecios == TipoDePieDePrecios.Personalizado; }
		}

		[ReportableAttribute(false)]
		public virtual Actividad Actividad { get; set; }

		/// <summary>
		/// Costo base del precio unitario: suma de des costos directos anteriores a los sobrecostos.
		/// </summary>
		[ValorDeSobrecosto]
		public virtual decimal CostoBase
		{
			get
			{
				// A unit-price row takes its base cost from the concept's unit cost (zero without
				// a concept) and ignores writes. Grouping and root rows keep a stored value, which
				// AcumulaHijoCostoBase builds up.
				if (Tipo == TipoDeRenglonPresupuesto.PrecioUnitario)
				{
					return Concepto != null ? Concepto.CostoUnitario : decimal.Zero;
				}

				return costoBase;
			}

			set
			{
				if (Tipo != TipoDeRenglonPresupuesto.PrecioUnitario)
				{
					costoBase = value;
				}
			}
		}

		/// <summary>
		/// Costo base del precio unitario: suma de des costos directos anteriores a los sobrecostos, en moneda nacional.
		/// </summary>
		[ValorDeSobrecosto]
		public virtual decimal CostoBaseMn
		{
			get
			{
				// Same rule as CostoBase, in national currency.
				if (Tipo == TipoDeRenglonPresupuesto.PrecioUnitario)
				{
					return Concepto != null ? concepto.CostoMonedaNacional : decimal.Zero;
				}

				return costoBaseMonedaNacional;
			}

			set
			{
				if (Tipo != TipoDeRenglonPresupuesto.PrecioUnitario)
				{
					costoBaseMonedaNacional = value;
				}
			}
		}

		/// <summary>
		/// Costo base del precio unitario: suma de des costos directos anteriores a los sobrecostos, en moneda extranjera.
		/// </summary>
		[ValorDeSobrecosto]
		public virtual decimal CostoBaseMe
		{
			get
			{
				// Same rule as CostoBase, in foreign currency.
				if (Tipo == TipoDeRenglonPresupuesto.PrecioUnitario)
				{
					return Concepto != null ? Concepto.CostoMonedaExtranjera : decimal.Zero;
				}

				return costoBaseMonedaExtranjera;
			}

			set
			{
				if (Tipo != TipoDeRenglonPresupuesto.PrecioUnitario)
				{
					costoBaseMonedaExtranjera = value;
				}
			}
		}

		public virtual decimal CostoBaseExtra
		{
			get
			{
				// Unlike CostoBase, only grouping rows keep a stored extra cost. Every other row
				// type, root rows included, reads the concept's unit cost (zero without one) and
				// drops writes.
				if (Tipo == TipoDeRenglonPresupuesto.Agrupador)
				{
					return costoBaseExtra;
				}

				return Concepto != null ? Concepto.CostoUnitario : decimal.Zero;
			}

			set
			{
				if (Tipo == TipoDeRenglonPresupuesto.Agrupador)
				{
					costoBaseExtra = value;
				}
			}
		}


		public virtual decimal CostoBaseExtraMn
		{
			get
			{
				// Same rule as CostoBaseExtra, in national currency.
				if (Tipo == TipoDeRenglonPresupuesto.Agrupador)
				{
					return costoBaseExtraMn;
				}

				return Concepto != null ? concepto.CostoMonedaNacional : decimal.Zero;
			}

			set
			{
				if (Tipo == TipoDeRenglonPresupuesto.Agrupador)
				{
					costoBaseExtraMn = value;
				}
			}
		}

		public virtual decimal CostoBaseExtraMe
		{
			get
			{
				// Same rule as CostoBaseExtra, in foreign currency.
				if (Tipo == TipoDeRenglonPresupuesto.Agrupador)
				{
					return costoBaseExtraMe;
				}

				return Concepto != null ? Concepto.CostoMonedaExtranjera : decimal.Zero;
			}

			set
			{
				if (Tipo == TipoDeRenglonPresupuesto.Agrupador)
				{
					costoBaseExtraMe = value;
				}
			}
		}

		/// <summary>
		/// Indice en el total, en si es el n-ésimo renglon en la hoja de presupuesto
		/// </summary>
		[ReportableAttribute(false)]
		public virtual int IndiceTotal { get; set; }

		#region Datos convertidos a letra
		[ReportableAttribute(false)]
		public virtual string PrecioUnitarioTexto { get; set; }
		[ReportableAttribute(false)]
		public virtual string PrecioUnitarioMonedaNacionalTexto { get; set; }
		[ReportableAttribute(false)]
		public virtual string PrecioUnitarioMonedaExtranjeraTexto { get; set; }

		[ReportableAttribute(false)]
		public virtual string TotalTexto { get; set; }
		[ReportableAttribute(false)]
		public virtual string TotalMonedaNacionalTexto { get; set; }
		[ReportableAttribute(false)]
		public virtual string TotalMonedaExtranjeraTexto { get; set; }

		[ReportableAttribute(false)]
		public virtual string TotalCostoDirectoTexto { get; set; }
		[ReportableAttribute(false)]
		public virtual string TotalCostoDirectoMnTexto { get; set; }
		[ReportableAttribute(false)]
		public virtual string TotalCostoDirectoMeTexto { get; set; }

		[ReportableAttribute(false)]
		public virtual string CostoBaseTexto { get; set; }
		[ReportableAttribute(false)]
		public virtual string CostoBaseMnTexto { get; set; }
		[ReportableAttribute(false)]
		public virtual string CostoBaseMeTexto { get; set; }
		#endregion

		/// <summary>
		/// PU del renglon implicito en el precio unitario de la matriz asociada, factorizado por la expresion de cantidad
		/// </summary>
		[ValorDeSobrecosto]
		public virtual decimal PrecioUnitario { get; set; }

		/// <summary>
		/// PU del renglon implicito en el precio unitario de la matriz asociada en moneda nacional, factorizado por la expresion de cantidad
		/// </summary>
		[ValorDeSobrecosto]
		public virtual decimal PrecioUnitarioMonedaNacional { get; set; }

		/// <summary>
		/// PU del renglon implicito en el precio unitario de la matriz asociada en moneda extranjera, factorizado por la expresion de cantidad
		/// </summary>
		[ValorDeSobrecosto]
		public virtual decimal PrecioUnitarioMonedaExtranjera { get; set; }

		public virtual decimal PrecioUnitarioExtra { get; set; }

		public virtual decimal PrecioUnitarioExtraMn { get; set; }

		public virtual decimal PrecioUnitarioExtraMe { get; set; }

		/// <summary>
		/// TOtal costo directo: costo base afectado por la cantidad
		/// </summary>
		[ValorDeSobrecosto]
		public virtual decimal TotalCostoDirecto { get; set; }

		/// <summary>
		/// TOtal costo directo: costo base afectado por la cantidad en moneda naional
		/// </summary>
		[ValorDeSobrecosto]
		public virtual decimal TotalCostoDirectoMn { get; set; }

		/// <summary>
		/// TOtal costo directo: costo base afectado por la cantidad en moneda extranjera
		/// </summary>
		[ValorDeSobrecosto]
		public virtual decimal TotalCostoDirectoMe { get; set; }

		public virtual decimal TotalExtraCostoDirecto { get; set; }

		public virtual decimal TotalExtraCostoDirectoMn { get; set; }

		public virtual decimal TotalExtraCostoDirectoMe { get; set; }

		/// <summary>
		/// Importe total del renglon: PU afectado por la cantidad
		/// </summary>
		public virtual decimal Total { get; set; }

		/// <summary>
		/// Importe total del renglon en moneda nacional: PU afectado por la cantidad
		/// </summary>
		public virtual decimal TotalMonedaNacional { get; set; }

		/// <summary>
		/// Importe total del renglon en moneda extranjera: PU afectado por la cantidad
		/// </summary>
		public virtual decimal TotalMonedaExtranjera { get; set; }

		public virtual decimal TotalExtra { get; set; }

		public virtual decimal TotalExtraMn { get; set; }

		public virtual decimal TotalExtraMe { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeMaterial { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeMaterialMn { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeMaterialMe { get; set; }


		[ReportableAttribute(false)]
		public virtual decimal TotalDeManoDeObra { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeManoDeObraMn { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeManoDeObraMe { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeHerramienta { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeHerramientaMn { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeHerramientaMe { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeEquipo { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeEquipoMn { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeEquipoMe { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeAuxiliares { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeAuxiliaresMn { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeAuxiliaresMe { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeMatrices { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeMatricesMn { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeMatricesMe { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeFletes { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeFletesMn { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeFletesMe { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeContratos { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeContratosMn { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal TotalDeContratosMe { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal CantidadUnitManoDeObraJor { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal CantidadUnitManoDeObraHh { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal CantidadManoDeObraJor { get; set; }

		[ReportableAttribute(false)]
		public virtual decimal CantidadManoDeObraHh { get; set; }

		[ValorDeSobrecosto]
		public virtual decimal Rendimiento { get; protected internal set; }

		[ReportableAttribute(false)]
		[ValorDeSobrecosto]
		public virtual decimal ManoDeObraSalarioBase { get; set; }

		[ReportableAttribute(false)]
		[ValorDeSobrecosto]
		public virtual decimal TotalManoDeObraSalarioBase { get; set; }

		[ReportableAttribute(false)]
		[ValorDeSobrecosto]
		public virtual decimal ManoDeObraSalarioGravable { get; set; }

		[ReportableAttribute(false)]
		[ValorDeSobrecosto]
		public virtual decimal ManoDeObraSalarioBaseCotizacion { get; set; }

		[ReportableAttribute(false)]
		[ValorDeSobrecosto]
		public virtual decimal TotalManoDeObraSalarioBaseCotizacion { get; set; }

		[ReportableAttribute(false)]
		[ValorDeSobrecosto]
		public virtual decimal MaterialExplotado { get; set; }

		[ReportableAttribute(false)]
		[ValorDeSobrecosto]
		public virtual decimal MaterialExplotadoMn { get; set; }

		[ReportableAttribute(false)]
		[ValorDeSobrecosto]
		public virtual decimal MaterialExplotadoMe { get; set; }

		[ReportableAttribute(false)]
		[ValorDeSobrecosto]
		public virtual decimal TotalMaterialExplotado { get; set; }

		[ReportableAttribute(false)]
		[ValorDeSobrecosto]
		public virtual decimal TotalMaterialExplotadoMn { get; set; }

		[ReportableAttribute(false)]
		[ValorDeSobrecosto]
		public virtual decimal TotalMaterialExplotadoMe { get; set; }

		/// <summary>
		/// Porcentaje de participacion del renglon con respecto al total de su hoja
		/// </summary>
		public virtual decimal PorcentajeParticipacion
		{
			get
			{
				// A fraction, not a percentage: a Total of 250 on a sheet whose ImporteTotal is
				// 1000 gives 0.25. With no sheet, or a sheet total of zero, the result is 0 rather
				// than a division by zero.
				return HojaDePresupuesto != null && HojaDePresupuesto.ImporteTotal != 0.0m ?
					Total / HojaDePresupuesto.ImporteTotal : 0.0m;
			}
		}


		/// <summary>
		/// WBS de la ventana de actividades
		/// </summary>
		[ReportableAttribute(false)]
		public virtual string WBS { get; set; }

		/// <summary>
		/// WBS de la ventana de actividades
		/// </summary>
		[ReportableAttribute(false)]
		public virtual string WBSAgrupador
		{
			get
			{
				// Null for a row with no parent.
				return RenglonPadre == null ? null : RenglonPadre.WBS;
			}
		}

		[ReportableAttribute(false)]
		public virtual int? ParentOid
		{
			get { return RenglonPadre != null ? (int?) RenglonPadre.Oid : null; }
		}

		/// <summary>
		/// The row's indirect costs that overhead formulas read by key.
		/// </summary>
		[ReportableAttribute(false)]
		public virtual IList<IndirectoPorFormula> IndirectosPorFormula { get; set; } = new List<IndirectoPorFormula>();

		[ReportableAttribute(false)]
		public virtual IPresupuestoExplosionableBase Presupuesto
		{
			// Exposes the sheet through the explosion interface. Assignment always throws
			// NotSupportedException, so the sheet must be set through HojaDePresupuesto.
			get { return this.HojaDePresupuesto; }
			set { throw new NotSupportedException(); }
		}

		#endregion

		#endregion

		#region IConceptoExplosionable

		public virtual Confiabilidad ConfiabilidadMatriz
		{
			// A concept without a matrix falls back to the preliminary reliability.
			get { return Concepto != null && Concepto.Matriz != null ? Concepto.Matriz.Confiabilidad : Confiabilidad.Preliminar; }
		}

		#endregion

		#region Funciones

		public override bool Equals(object obj)
		{
			var objeto = obj as RenglonDePresupuesto;
			// Two rows are equal when their Oid and concept key both match. So two unsaved rows
			// (Oid 0) with the same concept, or both without a concept, compare equal;
			// EsJerarquicamenteIgualA is the stricter test.
			return objeto != null && objeto.Oid == Oid && objeto.Clave == Clave;
		}

		public override int GetHashCode()
		{
			// Built from the same two values as Equals, so a row should keep its Oid and its
			// concept while it is a key in a hashed collection.
			return Oid.GetHashCode() ^ Clave.GetHashCode();
		}

		public override string ToString()
		{
			return Clave;
		}

		/// <summary>
		/// Cambia el valor de la cantidad
		/// </summary>
		/// <param name="volumen">Valor de la cantidad</param>
		public virtual void SetCantidad(decimal volumen)
		{
			// Sets only Cantidad. Unlike EstablecerCantidad, it leaves the expression, the
			// dimension values and Remanente as they were.
			Cantidad = volumen;
		}

		/// <summary>
		/// Reinicia todos los totales del renglon de presupuesto a los valores iniciales.
		/// </summary>
		public virtual void ReiniciarTotales()
		{
			// Zeroes only the three unit prices. Totals, base costs and the per-kind amounts keep
			// their values until the next calculation or accumulation.
			PrecioUnitario = 0.0m;
			PrecioUnitarioMonedaNacional = 0.0m;
			PrecioUnitarioMonedaExtranjera = 0.0m;
		}

		/// <summary>
		/// The order matters. Direct costs come first, then overcharges, because
		/// CalcularPreciosUnitarios reads the Total-type overcharge. The per-kind amounts follow,
		/// and the text forms come last because they read the freshly computed figures. For rows
		/// that are not unit-price rows with a concept, direct costs and overcharges are skipped,
		/// and prices are only multiplied again by the quantity.
		/// </summary>
		public virtual void CalculaTotales(ICalculoSobrecostosService calculoSobrecostosService, RecalculoInfo recalculoInfo)
		{
			CalcularTotalesCostoDirecto(recalculoInfo);
			CalcularSobrecostos(calculoSobrecostosService);
			CalcularPreciosUnitarios(recalculoInfo);
			CalcularTotalesPorTipoDeRecurso(recalculoInfo.DecimalesInfo);
			ConvertirImportesALetra(recalculoInfo);
		}

		/// <summary>
		/// Same chain without evaluating overcharges. CalcularPreciosUnitarios still applies
		/// whatever Total-type overcharge the row already holds.
		/// </summary>
		public virtual void CalculaTotalesSinSobrecostos(RecalculoInfo recalculoInfo)
		{
			CalcularTotalesCostoDirecto(recalculoInfo);
			CalcularPreciosUnitarios(recalculoInfo);
			CalcularTotalesPorTipoDeRecurso(recalculoInfo.DecimalesInfo);
			ConvertirImportesALetra(recalculoInfo);
		}

		/// <summary>
		/// operador scales every child value before it is added: 1 adds the child and -1 takes it
		/// back out. The parent's own Cantidad multiplies the accumulated unit figures into its
		/// totals, while TotalProgramado adds the child's programmed amount without that quantity.
		/// </summary>
		public virtual void AcumulaHijo(RenglonDePresupuesto renglon, decimal operador)
		{
			AcumulaHijoCostoBase(renglon, operador);
			AcumulaHijoPrecioUnitario(renglon, operador);
			AcumulaHijoImportesPorTipo(renglon, operador);
			TotalProgramado += operador*renglon.TotalProgramado;
		}

		/// <summary>
		/// Each text is built from the current value, so this must run after the amounts it spells
		/// out are final.
		/// </summary>
		public virtual void ConvertirImportesALetra(RecalculoInfo recalculoInfo)
		{
			TotalTexto = ObtenerEnLetra(Total, recalculoInfo);
			TotalMonedaNacionalTexto = ObtenerEnLetra(TotalMonedaNacional, recalculoInfo);
			TotalMonedaExtranjeraTexto = ObtenerEnLetra(TotalMonedaExtranjera, recalculoInfo);

			PrecioUnitarioTexto = ObtenerEnLetra(PrecioUnitario, recalculoInfo);
			PrecioUnitarioMonedaNacionalTexto = ObtenerEnLetra(PrecioUnitarioMonedaNacional, recalculoInfo);
			PrecioUnitarioMonedaExtranjeraTexto = ObtenerEnLetra(PrecioUnitarioMonedaExtranjera, recalculoInfo);

			TotalCostoDirectoTexto = ObtenerEnLetra(TotalCostoDirecto, recalculoInfo);
			TotalCostoDirectoMnTexto = ObtenerEnLetra(TotalCostoDirectoMn, recalculoInfo);
			TotalCostoDirectoMeTexto = ObtenerEnLetra(TotalCostoDirectoMe, recalculoInfo);

			CostoBaseTexto = ObtenerEnLetra(CostoBase, recalculoInfo);
			CostoBaseMnTexto = ObtenerEnLetra(CostoBaseMn, recalculoInfo);
			CostoBaseMeTexto = ObtenerEnLetra(CostoBaseMe, recalculoInfo);
		}

		private void CalcularTotalesCostoDirecto(RecalculoInfo recalculoInfo)
		{
			// Grouping rows, root rows and unit-price rows without a concept keep the direct costs
			// they already have, such as those AcumulaHijoCostoBase left.
			if (!EsTipoConcepto() || Concepto == null)
			{
				return;
			}

			// The quantity is first reduced to the budget-quantity decimals, and each product to
			// the cost decimals. For example, with 2 cost decimals, a CostoBase of 12.50 and a
			// Cantidad of 4 give a TotalCostoDirecto of 50.00.
			var cantidadTotal = Cantidad.Precision((int)recalculoInfo.DecimalesInfo.CantidadesEnPresupuesto);

			TotalCostoDirectoMn = (CostoBaseMn*cantidadTotal).Precision((int) recalculoInfo.DecimalesInfo.Costos);
			TotalCostoDirectoMe = (CostoBaseMe*cantidadTotal).Precision((int) recalculoInfo.DecimalesInfo.Costos);
			TotalCostoDirecto = (CostoBase*cantidadTotal).Precision((int) recalculoInfo.DecimalesInfo.Costos);

			// The extra totals repeat the calculation with CantidadExtra and the extra base costs.
			// For a unit-price row, those extra costs are the concept's same costs.
			var cantidadTotalExtra = CantidadExtra.Precision((int)recalculoInfo.DecimalesInfo.CantidadesEnPresupuesto);

			TotalExtraCostoDirectoMn = (CostoBaseExtraMn*cantidadTotalExtra).Precision((int) recalculoInfo.DecimalesInfo.Costos);
			TotalExtraCostoDirectoMe = (CostoBaseExtraMe*cantidadTotalExtra).Precision((int) recalculoInfo.DecimalesInfo.Costos);
			TotalExtraCostoDirecto = (CostoBaseExtra*cantidadTotalExtra).Precision((int) recalculoInfo.DecimalesInfo.Costos);
		}

		private void CalcularSobrecostos(ICalculoSobrecostosService calculoSobrecostosService)
		{
			if (!EsTipoConcepto() || Concepto == null)
			{
				return;
			}

			// The service receives this row and an empty variable list, and returns the
			// overcharges the row should carry. Pruning before joining leaves the row with exactly
			// that set, with the survivors updated in place.
			var sobrecostos = new List<IVariableSobrecosto>();
			var sobrecostosToMerge = calculoSobrecostosService.EvaluarSobrecostos(this, sobrecostos);
			PruneSobrecostos(sobrecostosToMerge);
			JoinInSobrecostos(sobrecostosToMerge);
		}

		/// <summary>
		/// Public path for merging a list from outside; updatePorcentajes is passed on to each
		/// Sobrecosto.Update, whereas the recalculation path always passes true. A null list leaves
		/// the row without overcharges.
		/// </summary>
		public virtual void ActualizarSobrecostos(IList<Sobrecosto> sobrecostosToMerge, bool updatePorcentajes)
		{
			PruneSobrecostos(sobrecostosToMerge);
			JoinInSobrecostos(sobrecostosToMerge, updatePorcentajes);
		}

		private void PruneSobrecostos(IList<Sobrecosto> sobrecostosToMerge)
		{
			// Walks from the end of the sorted copy while removing from the field, so the removals
			// do not disturb the walk.
			for (int i = Sobrecostos.Count - 1; i >= 0; i--)
			{
				var sobrecosto = Sobrecostos[i];
				if (sobrecostosToMerge != null && !sobrecostosToMerge.Contains(sobrecosto))
				{
					// If sobrecostosToMerge is null, nothing is removed here and JoinInSobrecostos
					// clears the list.
					sobrecostos.Remove(sobrecosto);
				}
			}
		}

		private void JoinInSobrecostos(IList<Sobrecosto> sobrecostosToJoin)
		{
			JoinInSobrecostos(sobrecostosToJoin, true);
		}

		private void JoinInSobrecostos(IList<Sobrecosto> sobrecostosToJoin, bool updatePorcentajes)
		{
			// A null list means the row carries no overcharges at all. The field becomes null, and
			// readers then get a new empty list.
			if (sobrecostosToJoin == null)
			{
				sobrecostos = null;
				return;
			}
			if (sobrecostos == null)
			{
				sobrecostos = new List<Sobrecosto>();
			}

			foreach (Sobrecosto scostoToJoin in sobrecostosToJoin)
			{
				// Matching uses Sobrecosto.Equals. A duplicate inside sobrecostosToJoin matches
				// the clone added for its first occurrence and only updates that clone.
				Sobrecosto scosto = sobrecostos.FirstOrDefault(sc => sc.Equals(scostoToJoin));

				if (scosto == null)
				{
					// A new overcharge is cloned, detached from any sheet and attached to this
					// row, so the incoming object is not shared with the row.
					var clon = scostoToJoin.Clone() as Sobrecosto;
					clon.HojaDePresupuesto = null;
					clon.RenglonDePresupuesto = this;
					sobrecostos.Add(clon);
				}
				else
				{
					scosto.Update(scostoToJoin, updatePorcentajes);
				}
			}
		}

		private void CalcularPreciosUnitarios(RecalculoInfo recalculoInfo)
		{
			short decimalesCostos = recalculoInfo.DecimalesInfo.Costos;
			short decimalesCantidadesPresupuesto = recalculoInfo.DecimalesInfo.CantidadesEnPresupuesto;

			if (EsTipoConcepto() && Concepto != null)
			{
				// Only the first Total-type overcharge counts. With 2 cost decimals, a unit cost
				// of 100.00 plus a ResultadoMo of 15.00 gives a PrecioUnitario of 115.00, and a
				// Cantidad of 3 then gives a Total of 345.00. The Mn and Me results add to the
				// currency prices in the same way.
				var sobrecostoEnPU = SobrecostosReal.FirstOrDefault(sc => sc.Tipo == TipoSobrecosto.Total);
				PrecioUnitarioMonedaNacional = sobrecostoEnPU == null
					? concepto.CostoMonedaNacional.Precision(decimalesCostos)
					: (concepto.CostoMonedaNacional + sobrecostoEnPU.ResultadoMn).Precision(decimalesCostos);
				PrecioUnitarioMonedaExtranjera = sobrecostoEnPU == null
					? concepto.CostoMonedaExtranjera.Precision(decimalesCostos)
					: (concepto.CostoMonedaExtranjera + sobrecostoEnPU.ResultadoMe).Precision(decimalesCostos);

				PrecioUnitario = sobrecostoEnPU == null
					? concepto.CostoUnitario.Precision(decimalesCostos)
					: (concepto.CostoUnitario + sobrecostoEnPU.ResultadoMo).Precision(decimalesCostos);
				// The extra prices copy the ordinary ones, so the extra totals differ from the
				// ordinary totals only through CantidadExtra.
				PrecioUnitarioExtra = PrecioUnitario;

				PrecioUnitarioExtraMn = PrecioUnitarioMonedaNacional;
				PrecioUnitarioExtraMe = PrecioUnitarioMonedaExtranjera;
			}

			// Every row type reaches this point. A grouping row's prices, built up by
			// AcumulaHijoPrecioUnitario, are multiplied by its own quantity.
			decimal cantidadTotal = Cantidad.Precision((int)decimalesCantidadesPresupuesto);

			TotalMonedaNacional = (PrecioUnitarioMonedaNacional*cantidadTotal).Precision(decimalesCostos);
			TotalMonedaExtranjera = (PrecioUnitarioMonedaExtranjera*cantidadTotal).Precision(decimalesCostos);
			Total = (PrecioUnitario*cantidadTotal).Precision(decimalesCostos);

			// The programmed total uses the unit price, not the base cost, times the programmed
			// quantity.
			TotalProgramado = (PrecioUnitario*CantidadProgramada.Precision(decimalesCantidadesPresupuesto)).Precision(decimalesCostos);

			decimal cantidadTotalExtra = CantidadExtra.Precision((int)decimalesCantidadesPresupuesto);

			TotalExtraMn = (PrecioUnitarioExtraMn*cantidadTotalExtra).Precision(decimalesCostos);
			TotalExtraMe = (PrecioUnitarioExtraMe*cantidadTotalExtra).Precision(decimalesCostos);
			TotalExtra = (PrecioUnitarioExtra*cantidadTotalExtra).Precision(decimalesCostos);
		}

		private void CalcularTotalesPorTipoDeRecurso(CalculosDecimalesInfo decimalesInfo)
		{
			// Needs a concept with a matrix; otherwise the per-kind amounts keep their previous
			// values. Each lookup below, in the matrix's three maps and in this row's three maps,
			// uses the dictionary indexer, so every kind in the list needs an entry in all six.
			if (concepto == null || concepto.Matriz == null)
			{
				return;
			}

			MatrizDeRecursos matriz = concepto.Matriz;

			short decimalesCostos = decimalesInfo.Costos;
			short decimalesCantidadesMatriz = decimalesInfo.CantidadesEnMatrices;

			// para cada importe de cada tipo de recurso calcular en mo, mn y me
			var tiposdeRecurso = new[]
			{
				TipoDeRecurso.Material, TipoDeRecurso.ManoDeObra, TipoDeRecurso.Herramienta,
				TipoDeRecurso.Equipo, TipoDeRecurso.Auxiliar, TipoDeRecurso.Concepto,
				TipoDeRecurso.Flete, TipoDeRecurso.Contrato
			};

			foreach (TipoDeRecurso tipo in tiposdeRecurso)
			{
				// With 2 cost decimals, a matrix material amount of 12.50 per unit and a Cantidad
				// of 4 store 50.00 in TotalDeMaterial through its descriptor. Cantidad is used
				// here without first being reduced to the budget-quantity decimals.
				var importeMo = ((decimal) matriz.Totales[tipo].GetValue(matriz)).Precision((int) decimalesCostos);
				var importe = (Cantidad*importeMo).Precision((int) decimalesCostos);

				var importeMnMo = ((decimal) matriz.TotalesEnMn[tipo].GetValue(matriz)).Precision((int) decimalesCostos);
				var importeMn = (Cantidad*importeMnMo).Precision((int) decimalesCostos);

				var importeMeMo = ((decimal) matriz.TotalesEnMe[tipo].GetValue(matriz)).Precision((int) decimalesCostos);
				var importeMe = (Cantidad*importeMeMo).Precision((int) decimalesCostos);

				totalesPorTipo[tipo].SetValue(this, importe);
				totalesPorTipoEnMn[tipo].SetValue(this, importeMn);
				totalesPorTipoEnMe[tipo].SetValue(this, importeMe);
			}

			// Labour quantities, per unit and total, use the matrix-quantity decimals rather than
			// the cost decimals.
			CantidadUnitManoDeObraJor = matriz.CantidadUnitManoDeObraJor.Precision((int) decimalesCantidadesMatriz);
			CantidadManoDeObraJor = (matriz.CantidadUnitManoDeObraJor.Precision((int) decimalesCantidadesMatriz)*Cantidad).Precision(
				(int) decimalesCantidadesMatriz);
			CantidadUnitManoDeObraHh = matriz.CantidadUnitManoDeObraHh.Precision((int) decimalesCantidadesMatriz);
			CantidadManoDeObraHh = (matriz.CantidadUnitManoDeObraHh.Precision((int) decimalesCantidadesMatriz)*Cantidad).Precision(
				(int) decimalesCantidadesMatriz);

			// Salary and exploded-material values are copied per unit without rounding. Only the
			// two salary totals below are multiplied by the quantity, with both factors reduced to
			// the cost decimals first.
			ManoDeObraSalarioBase = matriz.ManoDeObraSalarioBase;
			ManoDeObraSalarioBaseCotizacion = matriz.ManoDeObraSalarioBaseCotizacion;
			ManoDeObraSalarioGravable = matriz.ManoDeObraSalarioGravable;

			MaterialExplotado = concepto.Matriz.MaterialExplotado;
			MaterialExplotadoMn = concepto.Matriz.MaterialExplotadoMn;
			MaterialExplotadoMe = concepto.Matriz.MaterialExplotadoMe;

			TotalManoDeObraSalarioBase = (ManoDeObraSalarioBase.Precision((int) decimalesCostos)*Cantidad.Precision((int) decimalesCostos)).Precision((int) decimalesCostos);
			TotalManoDeObraSalarioBaseCotizacion = (ManoDeObraSalarioBaseCotizacion.Precision((int) decimalesCostos)*Cantidad.Precision((int) decimalesCostos)).Precision((int) decimalesCostos);
		}

		private void AcumulaHijoCostoBase(RenglonDePresupuesto renglon, decimal operador)
		{
			// Uses the cached DecInfo rather than a RecalculoInfo. Children with direct totals of
			// 200 and 300 give a CostoBase of 500; with the parent's Cantidad at 1 its
			// TotalCostoDirecto is 500, and at 2 it is 1000. The base-cost writes take effect only
			// where the setters store them: CostoBase on non-unit-price rows, CostoBaseExtra on
			// grouping rows.
			var volumenFactorizadoPrecio = Cantidad.Precision(DecInfo.CantidadesEnPresupuesto);

			CostoBase += operador*renglon.TotalCostoDirecto;
			CostoBaseMn += operador*renglon.TotalCostoDirectoMn;
			CostoBaseMe += operador*renglon.TotalCostoDirectoMe;
			TotalCostoDirecto = (CostoBase*volumenFactorizadoPrecio).Precision(DecInfo.Costos);
			TotalCostoDirectoMn = (CostoBaseMn*volumenFactorizadoPrecio).Precision(DecInfo.Costos);
			TotalCostoDirectoMe = (CostoBaseMe*volumenFactorizadoPrecio).Precision(DecInfo.Costos);

			var volumenFactorizadoEnExtraPrecio = CantidadExtra.Precision(DecInfo.CantidadesEnPresupuesto);

			CostoBaseExtra += operador * renglon.TotalExtraCostoDirecto;
			CostoBaseExtraMn += operador * renglon.TotalExtraCostoDirectoMn;
			CostoBaseExtraMe += operador * renglon.TotalExtraCostoDirectoMe;
			TotalExtraCostoDirecto = (CostoBaseExtra * volumenFactorizadoEnExtraPrecio).Precision(DecInfo.Costos);
			TotalExtraCostoDirectoMn = (CostoBaseExtraMn * volumenFactorizadoEnExtraPrecio).Precision(DecInfo.Costos);
			TotalExtraCostoDirectoMe = (CostoBaseExtraMe * volumenFactorizadoEnExtraPrecio).Precision(DecInfo.Costos);
		}

		private void AcumulaHijoPrecioUnitario(RenglonDePresupuesto renglon, decimal operador)
		{
			// A child's Total becomes part of the parent's unit price, so the parent's Total is
			// that sum times the parent's own quantity. The extra figures follow the same rule
			// with CantidadExtra.
			var volumenFactorizadoPrecio = Cantidad.Precision(DecInfo.CantidadesEnPresupuesto);

			PrecioUnitario += operador*renglon.Total;
			PrecioUnitarioMonedaNacional += operador*renglon.TotalMonedaNacional;
			PrecioUnitarioMonedaExtranjera += operador*renglon.TotalMonedaExtranjera;
			Total = (PrecioUnitario*volumenFactorizadoPrecio).Precision(DecInfo.Costos);
			TotalMonedaNacional = (PrecioUnitarioMonedaNacional*volumenFactorizadoPrecio).Precision(DecInfo.Costos);
			TotalMonedaExtranjera = (PrecioUnitarioMonedaExtranjera*volumenFactorizadoPrecio).Precision(DecInfo.Costos);

			var volumenFactorizadoEnExtraPrecio = CantidadExtra.Precision(DecInfo.CantidadesEnPresupuesto);

			PrecioUnitarioExtra += operador * renglon.TotalExtra;
			PrecioUnitarioExtraMn += operador * renglon.TotalExtraMn;
			PrecioUnitarioExtraMe += operador * renglon.TotalExtraMe;
			TotalExtra = (PrecioUnitarioExtra * volumenFactorizadoEnExtraPrecio).Precision(DecInfo.Costos);
			TotalExtraMn = (PrecioUnitarioExtraMn * volumenFactorizadoEnExtraPrecio).Precision(DecInfo.Costos);
			TotalExtraMe = (PrecioUnitarioExtraMe * volumenFactorizadoEnExtraPrecio).Precision(DecInfo.Costos);
		}

		private void AcumulaHijoImportesPorTipo(RenglonDePresupuesto renglon, decimal operador)
		{
			// Each child amount is multiplied by operador and by this row's quantity, then rounded
			// before it is added, so rounding happens per child rather than once on the sum. For
			// example, with a Cantidad of 2, children with TotalDeMaterial 10 and 15 raise this
			// row's TotalDeMaterial by 50.
			var cantidadTotal = Cantidad.Precision(DecInfo.CantidadesEnPresupuesto);

			TotalDeMaterial = TotalDeMaterial + (operador*renglon.TotalDeMaterial*cantidadTotal).Precision(DecInfo.Costos);
			TotalDeMaterialMn = TotalDeMaterialMn + (operador*renglon.TotalDeMaterialMn*cantidadTotal).Precision(DecInfo.Costos);
			TotalDeMaterialMe = TotalDeMaterialMe + (operador*renglon.TotalDeMaterialMe*cantidadTotal).Precision(DecInfo.Costos);

			TotalDeManoDeObra = TotalDeManoDeObra + (operador*renglon.TotalDeManoDeObra*cantidadTotal).Precision(DecInfo.Costos);
			TotalDeManoDeObraMn = TotalDeManoDeObraMn + (operador*renglon.TotalDeManoDeObraMn*cantidadTotal).Precision(DecInfo.Costos);
			TotalDeManoDeObraMe = TotalDeManoDeObraMe + (operador*renglon.TotalDeManoDeObraMe*cantidadTotal).Precision(DecInfo.Costos);

			TotalDeHerramienta = TotalDeHerramienta + (operador*renglon.TotalDeHerramienta*cantidadTotal).Precision(DecInfo.Costos);
			TotalDeHerramientaMn = TotalDeHerramientaMn + (operador*renglon.TotalDeHerramientaMn*cantidadTotal).Precision(DecInfo.Costos);
			TotalDeHerramientaMe = TotalDeHerramientaMe + (operador*renglon.TotalDeHerramientaMe*cantidadTotal).Precision(DecInfo.Costos);

			TotalDeEquipo = TotalDeEquipo + (operador*renglon.TotalDeEquipo*cantidadTotal).Precision(DecInfo.Costos);
			TotalDeEquipoMn = TotalDeEquipoMn + (operador*renglon.TotalDeEquipoMn*cantidadTotal).Precision(DecInfo.Costos);
			TotalDeEquipoMe = TotalDeEquipoMe + (operador*renglon.TotalDeEquipoMe*cantidadTotal).Precision(DecInfo.Costos);

			TotalDeAuxiliares = TotalDeAuxiliares + (operador*renglon.TotalDeAuxiliares*cantidadTotal).Precision(DecInfo.Costos);
			TotalDeAuxiliaresMn = TotalDeAuxiliaresMn + (operador*renglon.TotalDeAuxiliaresMn*cantidadTotal).Precision(DecInfo.Costos);
			TotalDeAuxiliaresMe = TotalDeAuxiliaresMe + (operador*renglon.TotalDeAuxiliaresMe*cantidadTotal).Precision(DecInfo.Costos);

			TotalDeMatrices = TotalDeMatrices + (operador*renglon.TotalDeMatrices*cantidadTotal).Precision(DecInfo.Costos);
			TotalDeMatricesMn = TotalDeMatricesMn + (operador*renglon.TotalDeMatricesMn*cantidadTotal).Precision(DecInfo.Costos);
			TotalDeMatricesMe = TotalDeMatricesMe + (operador*renglon.TotalDeMatricesMe*cantidadTotal).Precision(DecInfo.Costos);

			TotalDeContratos = TotalDeContratos + (operador*renglon.TotalDeContratos*cantidadTotal).Precision(DecInfo.Costos);
			TotalDeContratosMn = TotalDeContratosMn + (operador*renglon.TotalDeContratosMn*cantidadTotal).Precision(DecInfo.Costos);
			TotalDeContratosMe = TotalDeContratosMe + (operador*renglon.TotalDeContratosMe*cantidadTotal).Precision(DecInfo.Costos);

			TotalDeFletes = TotalDeFletes + (operador*renglon.TotalDeFletes*cantidadTotal).Precision(DecInfo.Costos);
			TotalDeFletesMn = TotalDeFletesMn + (operador*renglon.TotalDeFletesMn*cantidadTotal).Precision(DecInfo.Costos);
			TotalDeFletesMe = TotalDeFletesMe + (operador*renglon.TotalDeFletesMe*cantidadTotal).Precision(DecInfo.Costos);

			// Labour quantities, including the per-unit ones, also scale by this row's quantity
			// and use the matrix-quantity decimals.
			CantidadUnitManoDeObraJor = CantidadUnitManoDeObraJor + (operador*renglon.CantidadUnitManoDeObraJor*cantidadTotal).Precision(DecInfo.CantidadesEnMatrices);
			CantidadUnitManoDeObraHh = CantidadUnitManoDeObraHh + (operador*renglon.CantidadUnitManoDeObraHh*cantidadTotal).Precision(DecInfo.CantidadesEnMatrices);

			CantidadManoDeObraJor = CantidadManoDeObraJor + (operador*renglon.CantidadManoDeObraJor*cantidadTotal).Precision(DecInfo.CantidadesEnMatrices);
			CantidadManoDeObraHh = CantidadManoDeObraHh + (operador*renglon.CantidadManoDeObraHh*cantidadTotal).Precision(DecInfo.CantidadesEnMatrices);

			TotalManoDeObraSalarioBase += (operador*renglon.TotalManoDeObraSalarioBase*cantidadTotal).Precision(DecInfo.Costos);
			TotalManoDeObraSalarioBaseCotizacion += (operador*renglon.TotalManoDeObraSalarioBaseCotizacion*cantidadTotal).Precision(DecInfo.Costos);
		}
		/// <summary>
		/// Calcula cuanto sera la cantidad del concepto
		/// </summary>
		/// <param name="cantidadesEnAgrupadores">Dice si las cantidades estan habilitadas en agrupadores</param>
		public virtual void CalculaCantidad(bool cantidadesEnAgrupadores)
		{
			// Acts only on a grouping row when quantities on grouping rows are off, forcing its
			// expression to "1". In every other case, the quantity already held stands.
			if (EsTipoAgrupador() && !cantidadesEnAgrupadores)
			{
				EstablecerExpresionCantidad("1");
			}
		}

		public virtual void CalculaCantidadExtra(bool cantidadesEnAgrupadores)
		{
			// Same rule for the extra quantity, through EstablecerExpresionCantidadExtra.
			if (EsTipoAgrupador() && !cantidadesEnAgrupadores)
			{
				EstablecerExpresionCantidadExtra("1");
			}
		}

		/// <summary>
		/// Se utiliza este metodo para asignar una matriz en caso de que el renglon sea de tipo precio unitario.
		/// </summary>
		/// <param name="unaMatriz">Referencia a al matriz a la cual apuntara el renglon.</param>
		public virtual void AsignarMatriz(RecursoConcepto unaMatriz)
		{
			// Does nothing on grouping or root rows. Passing null clears the concept and leaves
			// the row's key and description as they were. Otherwise the key and description are
			// filled from the matrix only where they are empty.
			if (EsTipoConcepto())
			{
				Concepto = unaMatriz;

				if (unaMatriz == null)
				{
					return;
				}

				if (string.IsNullOrEmpty(ClaveDeRenglon))
				{
					//Asigna la clave de la matriz solo si no se habia ingresado previamente
					ClaveDeRenglon = unaMatriz.Clave;
				}

				if (string.IsNullOrEmpty(Descripcion))
				{
					//Asigna la descripción de la matriz solo si no se habia ingresado previamente
					Descripcion = unaMatriz.Descripcion;
				}
			}
		}

		/// <summary>
		/// Se utiliza este metodo para asignar una matriz en caso de que el renglon sea de tipo precio unitario.
		/// </summary>
		/// <param name="unaMatriz">Referencia a al matriz a la cual apuntara el renglon.</param>
		/// <param name="reemmplazarDescripcion">Bandera que determina si los datos de la descripcion de la matriz
		/// se van a asignar al renglon en caso de que se haya asociado con una matriz previa.</param>
		public virtual void AsignarMatriz(RecursoConcepto unaMatriz, bool reemmplazarDescripcion)
		{
			// With reemmplazarDescripcion false, the key and description stay untouched even when
			// empty, unlike the one-argument overload.
			if (EsTipoConcepto())
			{
				Concepto = unaMatriz;

				if (unaMatriz == null)
				{
					return;
				}

				if (reemmplazarDescripcion)
				{
					ClaveDeRenglon = unaMatriz.Clave;
					Descripcion = unaMatriz.Descripcion;
				}
			}
		}

		/// <summary>
		/// Elimina la relación del renglon con el concepto. Se utiliza para reiniciar la información de la matriz, manteniendo
		/// la clave y la descripción del renglon.
		/// </summary>
		public virtual void DesasociarMatriz()
		{
			// ClaveDeRenglon and Descripcion stay. Clave, Familia, Unidad and the base costs fall
			// back to their values for a row without a concept: an empty key, the local family,
			// the row's own unit or none, and zero.
			if (EsTipoConcepto())
			{
				Concepto = null;
				clave = string.Empty;
			}
		}

		/// <summary>
		/// Cambia el valor de la cantidad
		/// </summary>
		public virtual void EstablecerCantidad(decimal valor)
		{
			// Writes the field directly. With the dimension columns on, the expression becomes the
			// value's text; otherwise the dimension values are cleared, which also turns those
			// columns off. Remanente is recomputed, but unlike EstablecerExpresionCantidad, a
			// value below the programmed quantity does not reset the programming.
			cantidad = valor;

			if (ColNumerosGeneradores)
			{
				ExpresionCantidad = valor.ToString();
			}
			else
			{
				LimpiarValores();
			}
			Remanente = valor - CantidadProgramada;
		}

		public virtual void EstablecerRendimiento(decimal valor, RecalculoInfo recalculoInfo)
		{
			// Hands the yield to the concept; a row without a concept ignores the call.
			if (concepto == null)
			{
				return;
			}

			concepto.EstablecerRendimiento(valor, recalculoInfo);
		}

		/// <summary>
		/// Cambia la expresion asociada a la cantidad
		/// </summary>
		/// <param name="expresion">Expresión de la cantidad</param>
		public virtual void EstablecerExpresionCantidad(string expresion)
		{
			// A null or empty expression is ignored, leaving both the quantity and the expression
			// as they were.
			if (string.IsNullOrEmpty(expresion))
			{
				return;
			}

			ExpresionCantidad = expresion;
			// Without a registered evaluator, the quantity becomes zero.
			Cantidad = EvaluaExpresion(expresion);

			// When the new quantity falls below a scheduled row's programmed quantity, the
			// programming is reset to the new quantity. That reset already sets Remanente to zero,
			// so the early return skips the line below. Example: programmed 10, new quantity 8
			// gives programmed 8 and Remanente 0.
			if (ValidarCantidadProgramadaMayor())
			{
				return;
			}

			Remanente = Cantidad - CantidadProgramada;
			
		}

		/// <summary>
		/// Cambia la expresion asociada a la cantidad extra
		/// </summary>
		/// <param name="expresion">Expresión de la cantidad extra</param>
		public virtual void EstablecerExpresionCantidadExtra(string expresion)
		{
			// The extra quantity has no programming check and does not touch Remanente.
			if (string.IsNullOrEmpty(expresion))
			{
				return;
			}

			ExpresionCantidadExtra = expresion;
			CantidadExtra = EvaluaExpresion(expresion);
		}

		/// <summary>
		/// Setting CantidadProgramada already recomputes Remanente and a rounded TotalProgramado.
		/// The two lines after it overwrite both; the total is recomputed through MathExt.Mult with
		/// the budget-quantity and cost decimals. Both distribution flags are cleared.
		/// </summary>
		public virtual void ReiniciarCantidadesProgramacion(decimal nuevaCantidad)
		{
			CantidadProgramada = nuevaCantidad;
			CantidadesDistribuidas = false;
			DistribucionesEditadas = false;
			Remanente = Cantidad - CantidadProgramada;
			TotalProgramado = MathExt.Mult(CantidadProgramada, PrecioUnitario, DecInfo.CantidadesEnPresupuesto, DecInfo.Costos, DecInfo.Costos);
		}

		/// <summary>
		/// Turning ColNumerosGeneradores off here is what makes EstablecerCantidad stop writing the
		/// quantity back into the expression.
		/// </summary>
		public virtual void LimpiarValores()
		{
			ColNumerosGeneradores = false;
			Alto = null;
			Ancho = null;
			Largo = null;
			Piezas = 0;
		}

		[ReportableAttribute(false)]
		public virtual IList<EscalatoriaConcepto> EscalatoriaConceptos
		{
			// Created on first read, so callers can add to it without a null check.
			get { return escalatoriaConceptos ?? (escalatoriaConceptos = new List<EscalatoriaConcepto>()); }
			set { escalatoriaConceptos = value; }
		}


		private bool EsTipoConcepto()
		{
			return Tipo == TipoDeRenglonPresupuesto.PrecioUnitario;
		}

		private bool EsTipoAgrupador()
		{
			return Tipo == TipoDeRenglonPresupuesto.Agrupador;
		}

		private decimal EvaluaExpresion(string expresion)
		{
			// The evaluator is resolved from the container on every call, not cached.
			ISimpleExpressionEvaluator evaluator = IocContainer.Instance.GetContainer().Resolve<ISimpleExpressionEvaluator>();

			if (evaluator != null)
			{
				return evaluator.EvaluaExpresion(expresion);
			}

			return decimal.Zero;
		}

		private bool ValidarCantidadProgramadaMayor()
		{
			// True only for a scheduled row whose quantity is now below its programmed quantity,
			// and only after the programming has been reset. An equal or larger quantity returns
			// false.
			if (!EstaProgramada)
				return false;

			if (Cantidad >= CantidadProgramada)
				return false;

			ReiniciarCantidadesProgramacion(Cantidad);
			return true;
		}

		private void InitFechas()
		{
			FechaInicio = DateTime.Today;
			FechaInicioOriginal = DateTime.Today;
			FechaFin = DateTime.Today;
		}

		[ReportableAttribute(false)]
		public virtual CalculosDecimalesInfo DecInfo
		{
			// On first read, loads the decimal settings from DecimalesInfoSingleton and caches
			// them. Assigning null makes the next read load them again.
			get { return calculoDecimalesInfo ?? (calculoDecimalesInfo = DecimalesInfoSingleton.GetDecInfo(string.Empty)); }
			set { calculoDecimalesInfo = value; }
		}

		private void InicializarTotalesPorTipo()
		{
			// Descriptors are found by name on the row's runtime type, so renaming any TotalDe…
			// property makes the lookups below throw KeyNotFoundException. Auxiliar maps to
			// TotalDeAuxiliares, and Concepto maps to TotalDeMatrices.
			var propiedades = TypeDescriptor.GetProperties(this).Cast<PropertyDescriptor>().ToDictionary(pr => pr.Name);

			totalesPorTipo = new Dictionary<TipoDeRecurso, PropertyDescriptor>();
			totalesPorTipoEnMn = new Dictionary<TipoDeRecurso, PropertyDescriptor>();
			totalesPorTipoEnMe = new Dictionary<TipoDeRecurso, PropertyDescriptor>();

			totalesPorTipo.Add(TipoDeRecurso.Material, propiedades["TotalDeMaterial"]);
			totalesPorTipoEnMn.Add(TipoDeRecurso.Material, propiedades["TotalDeMaterialMn"]);
			totalesPorTipoEnMe.Add(TipoDeRecurso.Material, propiedades["TotalDeMaterialMe"]);

			totalesPorTipo.Add(TipoDeRecurso.ManoDeObra, propiedades["TotalDeManoDeObra"]);
			totalesPorTipoEnMn.Add(TipoDeRecurso.ManoDeObra, propiedades["TotalDeManoDeObraMn"]);
			totalesPorTipoEnMe.Add(TipoDeRecurso.ManoDeObra, propiedades["TotalDeManoDeObraMe"]);

			totalesPorTipo.Add(TipoDeRecurso.Herramienta, propiedades["TotalDeHerramienta"]);
			totalesPorTipoEnMn.Add(TipoDeRecurso.Herramienta, propiedades["TotalDeHerramientaMn"]);
			totalesPorTipoEnMe.Add(TipoDeRecurso.Herramienta, propiedades["TotalDeHerramientaMe"]);

			totalesPorTipo.Add(TipoDeRecurso.Equipo, propiedades["TotalDeEquipo"]);
			totalesPorTipoEnMn.Add(TipoDeRecurso.Equipo, propiedades["TotalDeEquipoMn"]);
			totalesPorTipoEnMe.Add(TipoDeRecurso.Equipo, propiedades["TotalDeEquipoMe"]);

			totalesPorTipo.Add(TipoDeRecurso.Auxiliar, propiedades["TotalDeAuxiliares"]);
			totalesPorTipoEnMn.Add(TipoDeRecurso.Auxiliar, propiedades["TotalDeAuxiliaresMn"]);
			totalesPorTipoEnMe.Add(TipoDeRecurso.Auxiliar, propiedades["TotalDeAuxiliaresMe"]);

			totalesPorTipo.Add(TipoDeRecurso.Concepto, propiedades["TotalDeMatrices"]);
			totalesPorTipoEnMn.Add(TipoDeRecurso.Concepto, propiedades["TotalDeMatricesMn"]);
			totalesPorTipoEnMe.Add(TipoDeRecurso.Concepto, propiedades["TotalDeMatricesMe"]);

			totalesPorTipo.Add(TipoDeRecurso.Flete, propiedades["TotalDeFletes"]);
			totalesPorTipoEnMn.Add(TipoDeRecurso.Flete, propiedades["TotalDeFletesMn"]);
			totalesPorTipoEnMe.Add(TipoDeRecurso.Flete, propiedades["TotalDeFletesMe"]);

			totalesPorTipo.Add(TipoDeRecurso.Contrato, propiedades["TotalDeContratos"]);
			totalesPorTipoEnMn.Add(TipoDeRecurso.Contrato, propiedades["TotalDeContratosMn"]);
			totalesPorTipoEnMe.Add(TipoDeRecurso.Contrato, propiedades["TotalDeContratosMe"]);
		}

		public virtual string ObtenerEnLetra(decimal monto, RecalculoInfo recalculoInfo)
		{
			// Spells out the amount using the base currency's name and abbreviation at the cost
			// decimals. The two flags are passed to NumeroLetra as they stand.
			return NumeroALetraFunction.NumeroLetra(monto.ToString(), recalculoInfo.MonedaBase.Nombre,
				recalculoInfo.MonedaBase.Abreviacion, recalculoInfo.DecimalesInfo.Costos, false, true);
		}

		#endregion

		#region IWBSReportableEntity

		[ReportableAttribute(false)]
		public virtual IDictionary<DateTime, decimal> CantidadesPorDia
		{
			// Recreates an empty dictionary if null was assigned, so readers never see null. The
			// other distribution and interruption getters below work the same way.
			get { return cantidades ?? (cantidades = new Dictionary<DateTime, decimal>()); }
			set { cantidades = value; }
		}

		[ReportableAttribute(false)]
		public virtual IDictionary<DateTime, decimal> DistribucionSemanal
		{
			get { return distribucionSemanal ?? (distribucionSemanal = new Dictionary<DateTime, decimal>()); }
			set { distribucionSemanal = value; }
		}

		[ReportableAttribute(false)]
		public virtual IDictionary<DateTime, decimal> DistribucionQuincenal
		{
			get { return distribucionQuincenal ?? (distribucionQuincenal = new Dictionary<DateTime, decimal>()); }
			set { distribucionQuincenal = value; }
		}

		[ReportableAttribute(false)]
		public virtual IDictionary<DateTime, decimal> DistribucionMensual
		{
			get { return distribucionMensual ?? (distribucionMensual = new Dictionary<DateTime, decimal>()); }
			set { distribucionMensual = value; }
		}

		[ReportableAttribute(false)]
		public virtual IDictionary<double, double> Interrupciones
		{
			get { return interrupciones ?? (interrupciones = new Dictionary<double, double>()); }
			set { interrupciones = value; }
		}

		[ReportableAttribute(false)]
		public virtual IDictionary<DateTime, DateTime> InterrupcionesFechas
		{
			get { return interrupcionesFechas ?? (interrupcionesFechas = new Dictionary<DateTime, DateTime>()); }
			set { interrupcionesFechas = value; }
		}

		[ValorDeSobrecosto]
		public virtual decimal CantidadProgramada
		{
			get { return cantidadProgramada; }
			set
			{
				cantidadProgramada = value;
				// Recomputes Remanente as Cantidad minus the programmed quantity, and rounds the
				// programmed total to the cost decimals with Math.Round, which rounds a midpoint
				// to the even digit: 2.5 × 1.01 = 2.525 becomes 2.52 at 2 decimals.
				Remanente = Cantidad - value;
				TotalProgramado = Math.Round(cantidadProgramada * PrecioUnitario, DecInfo.Costos);
			}
		}

		[DisplayName("UnidadesEjecutoras")]
		public virtual decimal UEjecutoras
		{
			get { return uEjecutoras; }
			set { uEjecutoras = value; }
		}

		public virtual decimal Remanente { get; set; }

		[ValorDeSobrecosto]
		public virtual decimal TotalProgramado { get; set; }

		public virtual DateTime FechaInicio { get; set; }

		[DisplayName("NoIniciarAntesDe")]
		public virtual DateTime FechaInicioOriginal
		{
			get { return fechaInicioOriginal; }
			set { fechaInicioOriginal = value; }
		}

		public virtual DateTime FechaFin { get; set; }

		/// <summary>
		/// Only when this is true does a shrinking quantity reset the programming in
		/// EstablecerExpresionCantidad.
		/// </summary>
		[ReportableAttribute(false)]
		public virtual bool EstaProgramada { get; set; }

		public virtual bool ProgramaSegunRendimiento { get; set; }

		[ReportableAttribute(false)]
		public virtual bool CantidadesDistribuidas { get; set; }

		public virtual double Esfuerzo { get; set; }

		[ReportableAttribute(false), ValorDeSobrecosto]
		public virtual decimal CantidadProgramadaAnterior { get; set; }

		[ValorDeSobrecosto]
		public virtual decimal DiasCalendario { get; set; }

		[ValorDeSobrecosto]
		public virtual decimal DiasTrabajables { get; set; }

		public virtual double TiempoInicioMasTemprano { get; set; }

		public virtual double TiempoFinMasTemprano { get; set; }

		public virtual double TiempoInicioMasTardio { get; set; }

		public virtual double TiempoFinMasTardio { get; set; }

		[ReportableAttribute(false)]
		public virtual bool HolguraCalculada { get; set; }

		public virtual double Holgura { get; set; }

		[ReportableAttribute(false)]
		public virtual IList<Vinculo> VinculosPredecesoras
		{
			get { return vinculosPredecesoras; }
			set { vinculosPredecesoras = value; }
		}

		[ReportableAttribute(false)]
		public virtual IList<Vinculo> VinculosSucesoras
		{
			get { return vinculosSucesoras; }
			set { vinculosSucesoras = value; }
		}

		[ReportableAttribute(false), ValorDeSobrecosto]
		public virtual decimal VolumenAcumulado { get; set; }

		[ReportableAttribute(false)]
		public virtual string TipoDeRenglon
		{
			get
			{
				// Any type other than these three reports "Ninguno".
				switch (Tipo)
				{
					case TipoDeRenglonPresupuesto.PrecioUnitario:
						return "Precio unitario";
					case TipoDeRenglonPresupuesto.Agrupador:
						return "Agrupador";
					case TipoDeRenglonPresupuesto.Raiz:
						return "Raiz";
				}

				return "Ninguno";
			}
		}

		[ReportableAttribute(false)]
		public virtual bool DistribucionesEditadas { get; set; }

		public virtual void ResetDistribucion()
		{
			// Clears the daily quantities in place, so other holders of the same dictionary see
			// the change. The weekly, fortnightly and monthly distributions are left as they are.
			CantidadProgramadaAnterior = decimal.Zero;
			CantidadesPorDia.Clear();
		}

		public virtual void InicializaDistribuciones()
		{
			// Replaces the four dictionaries with new ones instead of clearing them, so references
			// taken earlier keep the old entries. Interruptions are not touched.
			cantidades = new Dictionary<DateTime, decimal>();
			distribucionSemanal = new Dictionary<DateTime, decimal>();
			distribucionQuincenal = new Dictionary<DateTime, decimal>();
			distribucionMensual = new Dictionary<DateTime, decimal>();
		}

		public virtual void AddSucesora(Vinculo vinculo)
		{
			// Sets only this end of the link and this row's list; the other row's list is
			// untouched, and AddPredecesora does the mirror step.
			vinculo.RenglonInicio = this;
			VinculosSucesoras.Add(vinculo);
		}

		public virtual void AddPredecesora(Vinculo vinculo)
		{
			vinculo.RenglonFin = this;
			VinculosPredecesoras.Add(vinculo);
		}

		[ReportableAttribute(false)]
		public virtual IDictionary<DateTime, decimal> DistribucionDiaria
		{
			get { return CantidadesPorDia; }
		}

		[ReportableAttribute(false)]
		public virtual int ConceptoOid
		{
			// -1 marks a row without a concept.
			get { return Concepto == null ? -1 : Concepto.Oid; }
		}

		[ValorDeSobrecosto]
		public virtual decimal TotalCostoDirectoProgramado
		{
			// Computed on every read from the programmed quantity and CostoBase, passing the
			// budget-quantity, cost and cost decimals to MathExt.Mult. For a grouping row,
			// CostoBase is the accumulated stored value.
			get { return MathExt.Mult(cantidadProgramada, CostoBase, DecInfo.CantidadesEnPresupuesto, DecInfo.Costos, DecInfo.Costos); }
		}

		[ValorDeSobrecosto]
		public virtual decimal TotalCostoDirectoProgramadoMn
		{
			get { return MathExt.Mult(cantidadProgramada, CostoBaseMn, DecInfo.CantidadesEnPresupuesto, DecInfo.Costos, DecInfo.Costos); }
		}

		[ValorDeSobrecosto]
		public virtual decimal TotalCostoDirectoProgramadoMe
		{
			get { return MathExt.Mult(cantidadProgramada, CostoBaseMe, DecInfo.CantidadesEnPresupuesto, DecInfo.Costos, DecInfo.Costos); }
		}

		private List<DetalleExplosionConcepto> DetallesExplosionablesExplosion
		{
			get { return explosion ?? (explosion = new List<DetalleExplosionConcepto>()); }
		}

		/// <summary>
		/// The resources of the row's explosion (for a grouping row, of the concepts below it).
		/// </summary>
		[ReportableAttribute(false)]
		public virtual List<DetalleExplosionConcepto> DetallesExplosionables
		{
			get { return DetallesExplosionablesExplosion; }
		}

		decimal IEntidadConExplosionAjustable<DetalleExplosionConcepto>.CostoDirectoAjuste
		{
			get { return TotalCostoDirecto; }
		}

		List<DetalleExplosionConcepto> IEntidadConExplosionAjustable<DetalleExplosionConcepto>.DetallesExplosionables
		{
			get { return DetallesExplosionablesExplosion; }
		}

		void IEntidadConExplosionAjustable<DetalleExplosionConcepto>.OrdenaYFiltraDetallesExplosionables(HashSet<TipoDeRecurso> tipos, bool ordenar)
		{
			// Keeps only details whose resource nature is in tipos and, when ordenar is true,
			// sorts them by nature and then by resource key. The result is a new list, so a list
			// obtained earlier from DetallesExplosionables no longer reflects the row. An empty
			// tipos leaves no details, and a list never created stays uncreated.
			if (explosion == null)
			{
				return;
			}
			IEnumerable<DetalleExplosionConcepto> explosionQueryable = explosion.Where(d => tipos.Contains(d.Recurso.TipoDeNaturaleza));
			if (ordenar)
			{
				explosionQueryable = explosionQueryable
					.OrderBy(d => d.RecursoExplosionable.TipoDeNaturaleza)
					.ThenBy(d => d.RecursoExplosionable.Clave);
			}
			explosion = explosionQueryable.ToList();
		}

		private List<DetalleSuministroActividad> DetallesExplosionablesSuministros
		{
			get { return suministros ?? (suministros = new List<DetalleSuministroActividad>()); }
		}

		public virtual decimal TotalCostoDirectoProgramadoAgrupador { get; set; }

		decimal IEntidadConExplosionAjustable<DetalleSuministroActividad>.CostoDirectoAjuste
		{
			get
			{
				// A unit-price row computes its programmed direct cost. Every other row uses
				// TotalCostoDirectoProgramadoAgrupador, which this class never computes and which
				// must be assigned from outside.
				return Tipo == TipoDeRenglonPresupuesto.PrecioUnitario
					? TotalCostoDirectoProgramado
					: TotalCostoDirectoProgramadoAgrupador;
			}
		}

		List<DetalleSuministroActividad> IEntidadConExplosionAjustable<DetalleSuministroActividad>.DetallesExplosionables
		{
			get { return DetallesExplosionablesSuministros; }
		}

		void IEntidadConExplosionAjustable<DetalleSuministroActividad>.OrdenaYFiltraDetallesExplosionables(HashSet<TipoDeRecurso> tipos, bool ordenar)
		{
			// Same filter and sort as the explosion version, applied to the supply list and with
			// the same replacement of the list.
			if (suministros == null)
			{
				return;
			}
			IEnumerable<DetalleSuministroActividad> suministrosQueryable = suministros.Where(d => tipos.Contains(d.Recurso.TipoDeNaturaleza));
			if (ordenar)
			{
				suministrosQueryable = suministrosQueryable
					.OrderBy(d => d.RecursoExplosionable.TipoDeNaturaleza)
					.ThenBy(d => d.RecursoExplosionable.Clave);
			}
			suministros = suministrosQueryable.ToList();
		}

		public virtual TipoOrigenEnPrograma OrigenEnPrograma
		{
			// The default value of OrigenRenglon maps to the budget origin, and every other origin
			// maps to the proposal origin.
			get { return Origen == default(OrigenRenglon) ? TipoOrigenEnPrograma.Presupuesto : TipoOrigenEnPrograma.Propuesta; }
		}

		public virtual TipoRenglonPrograma TipoRenglonPrograma
		{
			get
			{
				// Each row type maps to its program counterpart; a type outside these three maps
				// to Indefinido.
				if (Tipo == TipoDeRenglonPresupuesto.Agrupador)
				{
					return TipoRenglonPrograma.Agrupador;
				}
				if (Tipo == TipoDeRenglonPresupuesto.PrecioUnitario)
				{
					return TipoRenglonPrograma.Concepto;
				}
				if (Tipo == TipoDeRenglonPresupuesto.Raiz)
				{
					return TipoRenglonPrograma.Raiz;
				}

				return TipoRenglonPrograma.Indefinido;
			}
		}

		public virtual IList<RecursoComponente> ObtieneComponentesQueDefinenRendimiento()
		{
			// A row without a concept or a matrix returns a new empty list.
			if (Concepto != null && Concepto.Matriz != null)
			{
				return Concepto.Matriz.ObtieneComponentesQueDefinenRendimiento();
			}
			return new List<RecursoComponente>();
		}

		public virtual string BarraPeriodo
		{
			get { return ""; }
		}

		#endregion

		#region Jerarquía

		/// <summary>
		/// The row's identity, its Oid, unless a report row is given its own number.
		/// </summary>
		public virtual int Id
		{
			// An assigned value, even 0, wins over Oid. Until one is assigned, Id follows Oid as
			// it changes.
			get { return id ?? Oid; }
			set { id = value; }
		}

		private int? id;

		public virtual bool Agrupador
		{
			get { return Tipo == TipoDeRenglonPresupuesto.Agrupador; }
		}

		/// <summary>
		/// A row that has been stored has an Oid.
		/// </summary>
		public virtual bool EsRenglonGuardado
		{
			get { return Oid > 0; }
		}

		/// <summary>
		/// The grouping rows above this one, from its parent up to the top.
		/// </summary>
		public virtual IList<RenglonDePresupuesto> ObtenerAgrupadoresDeSuLinea()
		{
			var agrupadores = new List<RenglonDePresupuesto>();
			// Nearest first. Parents that are not grouping rows, such as a root, are skipped but
			// the walk continues past them, so the parent chain must not loop.
			for (var padre = RenglonPadre; padre != null; padre = padre.RenglonPadre)
			{
				if (padre.Agrupador)
				{
					agrupadores.Add(padre);
				}
			}
			return agrupadores;
		}

		/// <summary>
		/// True when the other row stands at the same place of the hierarchy: it is this row.
		/// </summary>
		public virtual bool EsJerarquicamenteIgualA(RenglonDePresupuesto otro)
		{
			// Unlike Equals, the concept key plays no part here, and two distinct unsaved rows
			// (Oid 0) never match.
			return otro != null && (ReferenceEquals(this, otro) || (Oid != 0 && otro.Oid == Oid));
		}

		#endregion
	
		#region Explosión por presupuesto

		/// <summary>
		/// The grouping row this one stands for in the explosion; none by default.
		/// </summary>
		[ReportableAttribute(false)]
		public virtual int? IdAgrupadorDerivado { get; set; }

		/// <summary>
		/// The resources of the concepts below the row; setting it replaces the row's explosion,
		/// whose lines are then the row's (their concept is this grouping row).
		/// </summary>
		[ReportableAttribute(false)]
		public virtual List<DetalleExplosionConcepto> ConceptosExplosion
		{
			get { return DetallesExplosionablesExplosion; }
			set
			{
				var detalles = DetallesExplosionablesExplosion;
				// Assigning the list already held does nothing; without this check, Clear would
				// empty it before AddRange could copy it back. Otherwise the new lines are copied
				// in and each is pointed at this row, and a null value makes AddRange throw.
				if (ReferenceEquals(detalles, value)) return;
				detalles.Clear();
				detalles.AddRange(value);
				detalles.ForEach(d => d.ConceptoExplosionable = this);
			}
		}

		/// <summary>
		/// Amounts of the row's explosion by kind (labour, materials and the rest, equipment) and
		/// their sum, as the explosion by grouping rows leaves them.
		/// </summary>
		[ReportableAttribute(false)]
		public virtual decimal MontoMO { get; set; }
		[ReportableAttribute(false)]
		public virtual decimal MontoPU { get; set; }
		[ReportableAttribute(false)]
		public virtual decimal MontoEQ { get; set; }
		[ReportableAttribute(false)]
		public virtual decimal MontoBase { get; set; }
		[ReportableAttribute(false)]
		public virtual decimal CapituloIVA { get; set; }

		/// <summary>
		/// The supplies of the activities below the row, before they are summed per resource
		/// into Suministros (the row's supply lines).
		/// </summary>
		[ReportableAttribute(false)]
		public virtual List<DetalleSuministroActividad> SuministrosConcepto { get; set; }

		[ReportableAttribute(false)]
		public virtual List<DetalleSuministroActividad> Suministros
		{
			// The same list that the supply interface filters and replaces.
			get { return DetallesExplosionablesSuministros; }
		}

		/// <summary>
		/// Supplies charged straight to the row; a budget row has none.
		/// </summary>
		[ReportableAttribute(false)]
		public virtual IList<DetalleSuministroActividad> SuministrosConceptoDirecto
		{
			// Returns a new empty list on each read, so anything added to it is discarded.
			get { return new List<DetalleSuministroActividad>(); }
		}

		/// <summary>
		/// The scale the row's supply programme was computed at.
		/// </summary>
		[ReportableAttribute(false)]
		public virtual Periodicidad ClquidTsEscala { get; set; }

		#endregion
}
}
