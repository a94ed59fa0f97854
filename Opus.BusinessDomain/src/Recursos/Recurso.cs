/*
 * Models a cost resource whose properties raise PropertyChanged on each real change and whose
 * costs are derived by RecalculaCostos. A Compuesto resource or an EquipoCostoHorario takes its
 * three base costs from its MatrizDeRecursos. Any other resource adds its national and foreign
 * amounts after converting them to the base currency through RecalculoInfo, and uses zero when its
 * unit is a percentage. Unit costs then equal the base costs, or come from per-currency formulas
 * (the resource's own or its Naturaleza's), which are parsed into cached expression trees and
 * evaluated with the currency cost and three indices. The EstablecerCostoBase methods store an
 * amount and recalculate at once, and equality rests on Clave, Tipo and Unidad.
 */
using System;
using System.Collections.Generic;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using System.ComponentModel;
using System.Linq;
using Jalrerex.Commons.Data.Atributos;
using JalreRex.Commons.Rounding;
using JalreRex.Commons.Services;
using Opus.BusinessDomain.Escalatorias;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos.Matrices;
using Opus.BusinessDomain.Services;
using Opus.BusinessDomain.Vistas;
using JalreRex.Commons.Services.Expressions;
using USP.Express.Pro;
using USP.Express.Pro.Exceptions;

namespace Opus.BusinessDomain.Recursos
{
    /// <summary>
    /// Each settable property follows one pattern: it compares with the stored value and returns
    /// early when equal, otherwise it stores the value and raises PropertyChanged. Some setters
    /// also announce dependent or computed names so that bound views refresh the derived values.
    /// </summary>
    public class Recurso : Aduable, IDomainObject, IRecurso, IInsumo, INotifyPropertyChanged, IRecursoExplosionable, IEntidadConExplosionAjustable<DetalleExplosionRecurso>, IDocumentosAdjuntos

    {
        private TipoDeRecurso tipo;
        private DateTime ultimaActualizacion;
        private ComposicionDeRecurso composicion;
        private UnidadMedida unidadMedida;
        /// <summary>
        /// costoBase holds the total in the base currency; costoMonedaNacional and
        /// costoMonedaExtranjera are the two per-currency amounts that ObtenerCostoBase converts
        /// and adds for a simple resource, or that the matrix totals fill for a compound one.
        /// </summary>
        private decimal costoBase;
        private decimal costoMonedaNacional;
        private decimal costoMonedaExtranjera;
        /// <summary>
        /// These are the formulas set on this resource itself; when one is empty, its getter falls
        /// back to the matching formula of the Naturaleza.
        /// </summary>
        private string formulaDeCostoUnitarioMn;
        private string formulaDeCostoUnitarioMe;
        private string clave;
        private FamiliaDeIndices familiaDeIndices;
        private IList<EscalatoriaRecurso> escalatoriaRecursos;
        private IList<Relativo> relativos;
        private bool presupuestoCerrado;
        /// <summary>
        /// Only Compuesto or EquipoCostoHorario resources may hold a matrix; the Matriz getter
        /// creates one on first read for them.
        /// </summary>
        protected MatrizDeRecursos matriz;
        protected NaturalezaDeRecurso naturaleza;
        private int oid;
        private string descripcion;
        private int nivel;
        private string familia;
        private string subFamilia;
        private int indiceTotal;
        private decimal peso;
        private bool esIndivisible;
        private bool marcaAjuste;
        /// <summary>
        /// These are the unit costs after formula evaluation: one per currency, plus CostoUnitario,
        /// which is their sum in the base currency.
        /// </summary>
        private decimal costoUnitario;
        private decimal costoUnitarioMn;
        private decimal costoUnitarioMe;
        /// <summary>
        /// Indice1 to Indice3 are the variables of the national-currency formula, and Indice4 to
        /// Indice6 are the variables of the foreign-currency one.
        /// </summary>
        private decimal indice1;
        private decimal indice2;
        private decimal indice3;
        private decimal indice4;
        private decimal indice5;
        private decimal indice6;
        private decimal? indiceDeContrato;
        private int documentoAdjuntoId;
        private int totalAdjuntos;
        private int adjuntos;
        private string claveUnica;
        private string claveUsuario;
        private string comentarios;
        private Fotografia fotografia;
        private string urlPaginaWeb;
        private string urlimagen;
        private bool esRecursoDeCatalogosGenerales;
        /// <summary>
        /// This list is created on first read of DetallesExplosionables and is replaced as a whole
        /// by OrdenaYFiltraDetallesExplosionables.
        /// </summary>
        private List<DetalleExplosionRecurso> detallesExplosionables;
        private bool estaExplotado;
        /// <summary>
        /// These hold the parsed formula caches; they are set to null when the formula text or
        /// Naturaleza changes, so that the next read parses again.
        /// </summary>
        private ExpressionTree expressionTreeMN;
        private ExpressionTree expressionTreeME;

        /// <summary>
        /// The constructor chains to the protected one first, so the defaults (Simple composition,
        /// creation time) are in place before the type is stored.
        /// </summary>
        public Recurso(TipoDeRecurso tipoRecurso)
            : this()
        {
            tipo = tipoRecurso;
        }

        /// <summary>
        /// Every new resource starts as Simple, with UltimaActualizacion set to the local time of
        /// creation; Tipo keeps its default value when only this constructor runs.
        /// </summary>
        protected Recurso()
        {
            ultimaActualizacion = DateTime.Now;
            composicion = ComposicionDeRecurso.Simple;
        }

        /// <summary>
        /// The event is raised through OnPropertyChanged, sometimes for computed or private names
        /// such as ExpressionTreeMN or CostoDeContrato, so that listeners refresh derived values.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;

        public virtual int Oid
        {
            get
            {
                return this.oid;
            }
            set
            {
                if (oid == value)
                {
                    return;
                }
                oid = value;
                OnPropertyChanged("Oid");
            }
        }


        public virtual bool PresupuestoCerrado
        {
            get
            {
                return this.presupuestoCerrado;
            }
            set
            {
                if (this.presupuestoCerrado == value)
                {
                    return;
                }

                presupuestoCerrado = value;
                OnPropertyChanged("PresupuestoCerrado");
            }
        }

        public virtual string Clave
        {
            get
            {
                // The key is always returned upper-cased, so Equals treats "ab" and "AB" as the
                // same key; a null or empty key is returned as it is.
                if (string.IsNullOrEmpty(clave)) return clave;

                return clave.ToUpper();
            }
            set
            {
                if (string.Equals(clave, value, StringComparison.Ordinal))
                {
                    return;
                }

                // At most 25 characters are accepted: a 25-character key is stored, and a
                // 26-character one throws before anything changes. The value is stored upper-cased
                // only when a key was already present; a first value is kept as given, and the
                // getter upper-cases it on read.
                if (value.Length < 26)
                {
                    clave = !string.IsNullOrEmpty(clave) ? value.ToUpper() : value;
                    this.OnPropertyChanged("Clave");
                }
                else
                {
                    throw new ArgumentException("La clave del recurso no debe tener mas de 25 caracteres.");
                }
            }
        }

        public virtual string Descripcion
        {
            get
            {
                return this.descripcion;
            }
            set
            {
                if (string.Equals(descripcion, value, StringComparison.Ordinal))
                {
                    return;
                }

                descripcion = value;
                OnPropertyChanged("Descripcion");
            }
        }

        public virtual ComposicionDeRecurso Composicion
        {
            get
            {
                return composicion;
            }
            set
            {
                if (composicion == value) return;

                // Clearing the unit before the switch upholds the rule that the Unidad setter
                // enforces, namely that a Compuesto resource never carries a percentage unit. At
                // this point composicion is still the old value, and null is always accepted
                // there.
                if (EsPorcentaje && value == ComposicionDeRecurso.Compuesto)
                {
                    Unidad = null;
                }

                this.composicion = value;
                // Composition decides whether a matrix exists, whether formulas apply and what
                // Rendimiento returns, so all of those dependants are announced too.
                OnPropertyChanged("Matriz");
                OnPropertyChanged("Rendimiento");
                OnPropertyChanged("FormulaDeCostoUnitarioMn");
                OnPropertyChanged("ExpressionTreeMN");
                OnPropertyChanged("FormulaDeCostoUnitarioMe");
                OnPropertyChanged("ExpressionTreeME");
                OnPropertyChanged("Composicion");
            }
        }

        [Reportable(false)]
        public virtual int NivelRec
        {
            get
            {
                return this.nivel;
            }
            set
            {
                if (this.nivel == value)
                {
                    return;
                }

                this.nivel = value;
                OnPropertyChanged("NivelRec");
            }
        }

        public virtual MatrizDeRecursos Matriz
        {
            get
            {
                // A matrix is created only for Compuesto or EquipoCostoHorario resources; for
                // other resources the getter returns the field as it is and never creates one.
                if (Composicion == ComposicionDeRecurso.Compuesto || Tipo == TipoDeRecurso.EquipoCostoHorario)
                {
                    if (matriz == null)
                    {
                        matriz = new MatrizDeRecursos(this);
                    }
                }
                return matriz;
            }
            set
            {
                if (Equals(this.matriz, value)) return;

                // Null may always be assigned, which lets a matrix be detached; a non-null matrix
                // is refused on any resource that is neither Compuesto nor EquipoCostoHorario.
                if (value != null && Composicion != ComposicionDeRecurso.Compuesto && Tipo != TipoDeRecurso.EquipoCostoHorario)
                {
                    throw new ArgumentException("Sólo es posible asignar una matriz de recursos a un recurso compuesto");
                }

                matriz = value;
                OnPropertyChanged("Rendimiento");
                OnPropertyChanged("Matriz");
            }
        }

        [Reportable(false)]
        public virtual string Familia
        {
            get
            {
                // The value is trimmed on read only. The setter compares the raw stored value, so
                // "A " and "A" count as different and switching between them raises
                // PropertyChanged.
                return null == this.familia ? null : this.familia.Trim();
            }
            set
            {
                if (string.Equals(familia, value, StringComparison.Ordinal))
                {
                    return;
                }

                familia = value;
                OnPropertyChanged("Familia");
            }
        }

        [Reportable(false)]
        public virtual string Subfamilia
        {
            get
            {
                // The trimming rule is the same as for Familia: trimmed on read, compared
                // untrimmed on write.
                return null == this.subFamilia ? null : this.subFamilia.Trim();
            }
            set
            {
                if (string.Equals(subFamilia, value, StringComparison.Ordinal))
                {
                    return;
                }

                subFamilia = value;
                OnPropertyChanged("Subfamilia");
            }
        }

        [Reportable(false)]
        public virtual int IndiceTotal
        {
            get
            {
                return this.indiceTotal;
            }
            set
            {
                if (this.indiceTotal == value)
                {
                    return;
                }

                this.indiceTotal = value;
                OnPropertyChanged("IndiceTotal");
            }
        }

        /// <summary>
        /// RecalculaCostos updates the field directly, which bypasses this setter and its
        /// notification.
        /// </summary>
        public virtual DateTime UltimaActualizacion
        {
            get
            {
                return this.ultimaActualizacion;
            }
            set
            {
                if (DateTime.Equals(ultimaActualizacion, value))
                {
                    return;
                }

                ultimaActualizacion = value;
                OnPropertyChanged("UltimaActualizacion");
            }
        }

        public virtual UnidadMedida Unidad
        {
            get
            {
                return unidadMedida;
            }

            set
            {
                if (Equals(this.unidadMedida, value))
                {
                    return;
                }

                // A percentage unit is refused for a Compuesto resource. The Composicion setter
                // clears any such unit before switching to Compuesto, so the two never coexist.
                if (value != null && value.EsPorcentaje() && Composicion == ComposicionDeRecurso.Compuesto)
                {
                    throw new ArgumentException(
                        "No es posible asignar una unidad de medida de porcentaje a un recurso con composición 'Compuesto'");
                }
                unidadMedida = value;
                // EsPorcentaje and TipoUnidadMedidaPorcentaje are computed from the unit, so they
                // are announced together with it.
                OnPropertyChanged("EsPorcentaje");
                OnPropertyChanged("TipoUnidadMedidaPorcentaje");
                OnPropertyChanged("Unidad");
            }
        }

        public virtual NaturalezaDeRecurso Naturaleza
        {
            get
            {
                return naturaleza;
            }
            set
            {
                if (Equals(this.naturaleza, value))
                {
                    return;
                }

                naturaleza = value;
                // The Naturaleza may supply the fallback formulas, so both cached trees are
                // discarded and are parsed again on their next use.
                expressionTreeMN = null;
                expressionTreeME = null;

                OnPropertyChanged("TipoDeNaturaleza");
                OnPropertyChanged("FormulaDeCostoUnitarioMn");
                OnPropertyChanged("ExpressionTreeMN");
                OnPropertyChanged("FormulaDeCostoUnitarioMe");
                OnPropertyChanged("ExpressionTreeME");
                OnPropertyChanged("Naturaleza");
            }
        }

        public virtual TipoDeRecurso TipoDeNaturaleza
        {
            // A resource without a Naturaleza reports TipoDeRecurso.Ninguno;
            // OrdenaYFiltraDetallesExplosionables filters and sorts the details by this value.
            get { return Naturaleza != null ? Naturaleza.TipoRecurso : TipoDeRecurso.Ninguno; }
        }

        public virtual TipoDeRecurso Tipo
        {
            get { return tipo; }
            set
            {
                if (this.tipo == value)
                {
                    return;
                }

                this.tipo = value;
                // A Tipo of EquipoCostoHorario makes a resource use a matrix even while it is
                // Simple, so Matriz and Rendimiento are announced.
                OnPropertyChanged("Matriz");
                OnPropertyChanged("Rendimiento");
                OnPropertyChanged("Tipo");
            }
        }

        public virtual decimal Peso
        {
            get { return peso; }
            set
            {
                if (decimal.Equals(peso, value))
                {
                    return;
                }

                peso = value;
                OnPropertyChanged("Peso");
            }
        }

        [Reportable(false)]
        public virtual bool EsIndivisible
        {
            get { return esIndivisible; }
            set
            {
                if (this.esIndivisible == value)
                {
                    return;
                }

                esIndivisible = value;
                OnPropertyChanged("EsIndivisible");
            }
        }
        
        [Reportable(false)]
        public virtual bool MarcaAjuste
        {
            get { return marcaAjuste; }
            set
            {
                if (marcaAjuste == value)
                {
                    return;
                }

                marcaAjuste = value;
                OnPropertyChanged("MarcaAjuste");
            }
        }

        [Reportable(false)]
        public virtual bool EsPorcentaje
        {
            get
            {
                // The result is true only when a unit is set and that unit reports itself as a
                // percentage; RecalculaCostos gives such simple resources a base cost of zero.
                return null != Unidad && Unidad.EsPorcentaje();
            }
        }

        [Reportable(false)]
        public virtual TipoUnidadMedida TipoUnidadMedidaPorcentaje
        {
            get
            {
                if (Unidad != null)
                {
                    // The unit's type is returned only for the eight percentage types listed; any
                    // other type, or no unit at all, yields Ninguno.
                    if (Unidad.Tipo == TipoUnidadMedida.PorcentajeDeMaterial ||
                        Unidad.Tipo == TipoUnidadMedida.PorcentajeDeManoDeObra ||
                        Unidad.Tipo == TipoUnidadMedida.PorcentajeDeHerramienta ||
                        Unidad.Tipo == TipoUnidadMedida.PorcentajeDeEquipo ||
                        Unidad.Tipo == TipoUnidadMedida.PorcentajeDeFlete ||
                        Unidad.Tipo == TipoUnidadMedida.PorcentajeDeTrabajo ||
                        Unidad.Tipo == TipoUnidadMedida.PorcentajeDeMatriz ||
                        Unidad.Tipo == TipoUnidadMedida.PorcentajeDeAuxiliares)
                    {
                        return Unidad.Tipo;
                    }
                }
                return TipoUnidadMedida.Ninguno;
            }
        }

        public virtual decimal CostoBase
        {
            get
            {
                return this.costoBase;
            }
            // The setter is protected: outside code changes the base cost through
            // EstablecerCostoBase, which also runs a recalculation.
            protected set
            {
                if (!this.costoBase.Equals(value))
                {
                    this.costoBase = value;
                    this.OnPropertyChanged("CostoBase");
                }
            }
        }

        public virtual decimal CostoMonedaNacional
        {
            get
            {
                return this.costoMonedaNacional;
            }
            protected set
            {
                if (decimal.Equals(this.costoMonedaNacional, value))
                {
                    return;
                }

                this.costoMonedaNacional = value;
                // The national cost is a variable of the national formula, so listeners on
                // ExpressionTreeMN are notified as well.
                OnPropertyChanged("ExpressionTreeMN");
                this.OnPropertyChanged("CostoMonedaNacional");
            }
        }

        public virtual decimal CostoMonedaExtranjera
        {
            get
            {
                return this.costoMonedaExtranjera;
            }
            protected set
            {
                if (decimal.Equals(this.costoMonedaExtranjera, value))
                {
                    return;
                }

                this.costoMonedaExtranjera = value;
                // The foreign cost is the first variable of the foreign-currency formula, so
                // ExpressionTreeME is announced.
                OnPropertyChanged("ExpressionTreeME");
                this.OnPropertyChanged("CostoMonedaExtranjera");
            }
        }

        public virtual decimal CostoUnitario
        {
            get
            {
                return this.costoUnitario;
            }

            set
            {
                if (decimal.Equals(this.costoUnitario, value))
                {
                    return;
                }

                this.costoUnitario = value;
                // CostoDirectoAjuste and CostoDeContrato both return CostoUnitario, so they are
                // announced whenever it changes.
                OnPropertyChanged("CostoDirectoAjuste");
                OnPropertyChanged("CostoDeContrato");
                this.OnPropertyChanged("CostoUnitario");
            }
        }

        public virtual decimal CostoUnitarioMn
        {
            get
            {
                return costoUnitarioMn;
            }

            set
            {
                if (decimal.Equals(this.costoUnitarioMn, value))
                {
                    return;
                }

                this.costoUnitarioMn = value;
                this.OnPropertyChanged("CostoUnitarioMn");
            }
        }

        public virtual decimal CostoUnitarioMe
        {
            get
            {
                return this.costoUnitarioMe;
            }

            set
            {
                if (decimal.Equals(this.costoUnitarioMe, value))
                {
                    return;
                }

                this.costoUnitarioMe = value;
                this.OnPropertyChanged("CostoUnitarioMe");
            }
        }

        [Reportable(false)]
        public virtual string FormulaDeCostoUnitarioMn
        {
            get
            {
                // A Compuesto resource never has a formula, because its unit cost comes from the
                // matrix. Otherwise the resource's own formula wins, then the formula of its
                // Naturaleza, then an empty string. Example: with no own formula and a Naturaleza
                // formula "CostoMonedaNacional*Indice1", this getter returns that text.
                if (composicion == ComposicionDeRecurso.Compuesto)
                {
                    return string.Empty;
                }

                if (!string.IsNullOrEmpty(formulaDeCostoUnitarioMn))
                {
                    return formulaDeCostoUnitarioMn;
                }

                if (naturaleza != null)
                {
                    if (!string.IsNullOrEmpty(naturaleza.FormulaParaCostoUnitarioMn))
                    {                        
                        return naturaleza.FormulaParaCostoUnitarioMn;
                    }
                    return string.Empty;
                }

                return string.Empty;
            }
            set
            {
                if (string.Equals(formulaDeCostoUnitarioMn, value, StringComparison.Ordinal))
                {
                    return;
                }

                // While the resource is Compuesto, any assigned formula is stored as empty. The
                // cached tree is cleared so that the next evaluation parses the new text. The
                // equality check looks at the stored field, not at the getter's fallback.
                formulaDeCostoUnitarioMn = composicion == ComposicionDeRecurso.Compuesto ? string.Empty : value;
                expressionTreeMN = null;

                OnPropertyChanged("ExpressionTreeMN");
                OnPropertyChanged("FormulaDeCostoUnitarioMn");
            }
        }

        [Reportable(false)]
        public virtual string FormulaDeCostoUnitarioMe
        {
            get
            {
                // The precedence is the same as for the national formula, but it uses the
                // foreign-currency formula of the resource and then that of its Naturaleza.
                if (composicion == ComposicionDeRecurso.Compuesto)
                {
                    return string.Empty;
                }

                if (!string.IsNullOrEmpty(formulaDeCostoUnitarioMe))
                {
                    return formulaDeCostoUnitarioMe;
                }

                if (naturaleza != null)
                {
                    if (!string.IsNullOrEmpty(naturaleza.FormulaParaCostoUnitarioMe))
                    {
                        return naturaleza.FormulaParaCostoUnitarioMe;
                    }
                    return string.Empty;
                }

                return string.Empty;

            }
            set
            {
                if (string.Equals(formulaDeCostoUnitarioMe, value, StringComparison.Ordinal))
                {
                    return;
                }

                // The storage rule is the same as in the national setter: the value is empty while
                // the resource is Compuesto, and the foreign-currency tree cache is cleared.
                formulaDeCostoUnitarioMe = composicion == ComposicionDeRecurso.Compuesto ? string.Empty : value;
                expressionTreeME = null;
                OnPropertyChanged("ExpressionTreeME");
                OnPropertyChanged("FormulaDeCostoUnitarioMe");
            }
        }

        public virtual decimal Indice1
        {
            get
            {
                return indice1;
            }
            set
            {
                if (decimal.Equals(indice1, value))
                {
                    return;
                }

                indice1 = value;
                // Indice1 to Indice3 are variables of the national formula, so a change to one of
                // them announces ExpressionTreeMN.
                OnPropertyChanged("ExpressionTreeMN");
                OnPropertyChanged("Indice1");

            }
        }

        public virtual decimal Indice2
        {
            get
            {
                return indice2;
            }
            set
            {
                if (decimal.Equals(indice2, value))
                {
                    return;
                }

                indice2 = value;
                OnPropertyChanged("ExpressionTreeMN");
                OnPropertyChanged("Indice2");

            }
        }

        public virtual decimal Indice3
        {
            get
            {
                return indice3;
            }
            set
            {
                if (decimal.Equals(indice3, value))
                {
                    return;
                }

                indice3 = value;
                OnPropertyChanged("ExpressionTreeMN");
                OnPropertyChanged("Indice3");

            }
        }

        public virtual decimal Indice4
        {
            get
            {
                return indice4;
            }
            set
            {
                if (decimal.Equals(indice4, value))
                {
                    return;
                }

                indice4 = value;
                // Indice4 to Indice6 belong to the foreign-currency formula, so they announce
                // ExpressionTreeME instead.
                OnPropertyChanged("ExpressionTreeME");
                OnPropertyChanged("Indice4");

            }
        }

        public virtual decimal Indice5
        {
            get
            {
                return indice5;
            }
            set
            {
                if (decimal.Equals(indice5, value))
                {
                    return;
                }

                indice5 = value;
                OnPropertyChanged("ExpressionTreeME");
                OnPropertyChanged("Indice5");

            }
        }

        public virtual decimal Indice6
        {
            get
            {
                return indice6;
            }
            set
            {
                if (decimal.Equals(indice6, value))
                {
                    return;
                }

                indice6 = value;
                OnPropertyChanged("ExpressionTreeME");
                OnPropertyChanged("Indice6");

            }
        }

        public virtual decimal? IndiceDeContrato
        {
            get { return indiceDeContrato; }
            set
            {
                // Nullable.Equals treats two nulls as equal and treats null as different from
                // zero, so a change from null to 0 raises PropertyChanged.
                if (Nullable.Equals(indiceDeContrato, value))
                {
                    return;
                }

                indiceDeContrato = value;
                OnPropertyChanged("IndiceDeContrato");
            }
        }

        public virtual FamiliaDeIndices FamiliaDeIndices
        {
            get { return familiaDeIndices; }
            set
            {
                if (Equals(familiaDeIndices, value))
                {
                    return;
                }

                familiaDeIndices = value;
                OnPropertyChanged("FamiliaDeIndices");
            }
        }

        [Reportable(false)]
        public virtual IList<EscalatoriaRecurso> EscalatoriaRecursos
        {
            // The list is created empty when first needed, so a read never returns null; assigning
            // null makes the next read create a fresh list.
            get { return escalatoriaRecursos ?? (escalatoriaRecursos = new List<EscalatoriaRecurso>()); }
            set
            {
                if (Equals(escalatoriaRecursos, value))
                {
                    return;
                }

                escalatoriaRecursos = value;
                OnPropertyChanged("EscalatoriaRecursos");
            }
        }

        [Reportable(false)]
        public virtual IList<Relativo> Relativos
        {
            // The lazy rule is the same as for EscalatoriaRecursos: a read never returns null.
            get { return relativos ?? (relativos = new List<Relativo>()); }
            set
            {
                if (Equals(relativos, value))
                {
                    return;
                }

                relativos = value;
                OnPropertyChanged("Relativos");
            }
        }

        [Reportable(false)]
        public virtual int DocumentoAdjuntoId
        {
            get
            {
                return this.documentoAdjuntoId;
            }
            set
            {
                if (this.documentoAdjuntoId == value)
                {
                    return;
                }

                this.documentoAdjuntoId = value;
                OnPropertyChanged("DocumentoAdjuntoId");
            }
        }

        [Reportable(false)]
        public virtual int TotalAdjuntos
        {
            get
            {
                return this.totalAdjuntos;
            }
            set
            {
                if (this.totalAdjuntos == value)
                {
                    return;
                }

                this.totalAdjuntos = value;
                OnPropertyChanged("TotalAdjuntos");
            }
        }

        [Reportable(false)]
        public virtual int Adjuntos
        {
            get { return this.adjuntos; }
            set
            {
                if (this.adjuntos == value)
                {
                    return;
                }

                this.adjuntos = value;
                OnPropertyChanged("Adjuntos");
            }
        }
        
        [Reportable(false)]
        public virtual string ClaveUnica
        {
            get
            {
                return this.claveUnica;
            }
            set
            {
                if (string.Equals(claveUnica, value, StringComparison.Ordinal))
                {
                    return;
                }

                claveUnica = value;
                OnPropertyChanged("ClaveUnica");
            }
        }
        
        
        public virtual string ClaveUsuario
        {
            get
            {
                return this.claveUsuario;
            }
            set
            {
                if (string.Equals(claveUsuario, value, StringComparison.Ordinal))
                {
                    return;
                }

                claveUsuario = value;
                OnPropertyChanged("ClaveUsuario");
            }
        }

        public virtual string Comentarios
        {
            get
            {
                return comentarios;
            }
            set
            {
                if (string.Equals(comentarios, value, StringComparison.Ordinal))
                {
                    return;
                }

                comentarios = value;
                OnPropertyChanged("Comentarios");
            }
        }

        public virtual Fotografia Fotografia
        {
            get
            {
                return this.fotografia;
            }
            set
            {
                if (Equals(this.fotografia, value))
                {
                    return;
                }

                this.fotografia = value;
                OnPropertyChanged("Fotografia");
            }
        }

        public virtual string UrlPaginaWeb
        {
            get { return urlPaginaWeb; }
            set
            {
                if (string.Equals(urlPaginaWeb, value, StringComparison.Ordinal))
                {
                    return;
                }

                urlPaginaWeb = value;
                OnPropertyChanged("UrlPaginaWeb");
            }
        }

        
        public virtual string Urlimagen
        {
            get
            {
                return urlimagen;
            }
            set
            {
                if (string.Equals(urlimagen, value, StringComparison.Ordinal))
                {
                    return;
                }

                urlimagen = value;
                OnPropertyChanged("Urlimagen");
            }
        }


        [Reportable(false)]
        public virtual bool EsRecursoDeCatalogosGenerales
        {
            get
            {
                return esRecursoDeCatalogosGenerales;
            }
            set
            {
                if (esRecursoDeCatalogosGenerales == value)
                {
                    return;
                }

                esRecursoDeCatalogosGenerales = value;
                OnPropertyChanged("EsRecursoDeCatalogosGenerales");
            }
        }

        public virtual decimal Rendimiento
        {
            get
            {
                // This reads the field rather than Matriz, so asking for Rendimiento never creates
                // a matrix. Without a matrix the yield is 1, which leaves totals unchanged when
                // RecalculaDespuesDeCalcularMatriz divides by it.
                if (matriz != null)
                {
                    return matriz.Rendimiento;
                }
                return 1.0m;
            }
        }

        [Reportable(false)]
        public virtual List<DetalleExplosionRecurso> DetallesExplosionables
        {
            get
            {
                // The list is created on first read, so callers can add details to it directly.
                if (this.detallesExplosionables == null)
                {
                    this.detallesExplosionables = new List<DetalleExplosionRecurso>();
                }
                return this.detallesExplosionables;
            }
        }

        public virtual void OrdenaYFiltraDetallesExplosionables(HashSet<TipoDeRecurso> tipos, bool ordenar)
        {
            // Only details whose Recurso has a naturaleza type contained in tipos are kept; with
            // tipos holding a single type, every detail of any other type is dropped. When ordenar
            // is true, the kept details are sorted by their RecursoExplosionable's naturaleza type
            // and then by its upper-cased Clave.
            IEnumerable<DetalleExplosionRecurso> detalles = this.detallesExplosionables
                .Where(d => tipos.Contains(d.Recurso.TipoDeNaturaleza));
            if (ordenar)
            {
                detalles = detalles
                    .OrderBy(d => d.RecursoExplosionable.TipoDeNaturaleza)
                    .ThenBy(d => d.RecursoExplosionable.Clave);
            }
            // ToList turns the query into a new list that replaces the field; any reference to the
            // previous list still holds the unfiltered details.
            this.detallesExplosionables = detalles.ToList();
        }

        [Reportable(false)]
        public virtual bool EstaExplotado
        {
            get
            {
                return this.estaExplotado;
            }
            set
            {
                if (this.estaExplotado == value)
                {
                    return;
                }

                this.estaExplotado = value;
                OnPropertyChanged("EstaExplotado");
            }
        }

        [Reportable(false)]
        public virtual decimal CostoDirectoAjuste
        {
            // Both values mirror CostoUnitario, and the CostoUnitario setter announces them.
            get { return CostoUnitario; }
        }

        [Reportable(false)]
        public virtual decimal CostoDeContrato
        {
            get { return CostoUnitario; }
        }

        public virtual void EstablecerCostoBase(decimal monto, RecalculoInfo recalculoInfo)
        {
            // An unchanged amount returns at once without a recalculation. Otherwise the amount is
            // stored and RecalculaCostos runs with recalcularHijos true, which is passed on to the
            // matrix's CalculaTotales. That recalculation derives CostoBase again from the matrix
            // or from the two currency amounts.
            if (this.CostoBase == monto)
            {
                return;
            }

            this.CostoBase = monto;
            RecalculaCostos(recalculoInfo, true);
        }

        public virtual void EstablecerCostoBaseMonedaNacional(decimal monto, RecalculoInfo recalculoInfo)
        {
            // The pattern is the same for the national amount; on a simple resource,
            // ObtenerCostoBase then folds it into CostoBase after converting it to the base
            // currency.
            if (this.CostoMonedaNacional == monto)
            {
                return;
            }

            this.CostoMonedaNacional = monto;
            RecalculaCostos(recalculoInfo, true);
        }

        public virtual void EstablecerCostoBaseMonedaExtranjera(decimal monto, RecalculoInfo recalculoInfo)
        {
            // The pattern is the same for the foreign amount, which is converted through
            // RecalculoInfo.MonedaExtranjera during the recalculation.
            if (this.CostoMonedaExtranjera == monto)
            {
                return;
            }

            this.CostoMonedaExtranjera = monto;
            RecalculaCostos(recalculoInfo, true);
        }
        
        public virtual void RecalculaCostos(RecalculoInfo recalculoInfo)
        {
            // This overload recalculates without asking the matrix to recalculate its children.
            RecalculaCostos(recalculoInfo, false);
        }

        /// <summary>
        /// The steps must run in order. The base costs are settled first, because the branch below
        /// copies them or uses them as formula variables, and the unit costs must be set before
        /// CostoUnitario is combined from them.
        /// </summary>
        public virtual void RecalculaCostos(RecalculoInfo recalculoInfo, bool recalcularHijos)
        {
            if (Composicion == ComposicionDeRecurso.Compuesto || Tipo == TipoDeRecurso.EquipoCostoHorario)
            {
                // Obtiene el costo del recurso a partir de la sumatoria de la matriz de recursos usando los recursos que la componen.
                if (matriz != null)
                {
                    // The previous matrix total is kept to decide whether the date moves. When the
                    // new total differs, UltimaActualizacion becomes the current time. When it is
                    // the same, the date becomes the later of its own date and the newest
                    // component date; for example, an own date earlier than a component's date is
                    // replaced by the component's.
                    var oldTotal = matriz.Total;
                    matriz.CalculaTotales(recalculoInfo, recalcularHijos);
                    // The matrix totals replace all three base costs. Without a matrix the costs
                    // keep their previous values, and the date is left untouched.
                    CostoBase = matriz.Total;
                    CostoMonedaNacional = matriz.TotalMoneda1;
                    CostoMonedaExtranjera = matriz.TotalMoneda2;
                    if (oldTotal != costoBase)
                    {
                        // The value is assigned to the field, so no PropertyChanged is raised for
                        // UltimaActualizacion here.
                        ultimaActualizacion = DateTime.Now;
                    }
                    else
                    {
                        // An empty matrix leaves the date as it is; Max over an empty sequence of
                        // DateTime throws, which is why the count is checked first.
                        var maxFechaComponentes = matriz.Componentes.Count > 0
                            ? matriz.Componentes.Max(c => c.ultimaActualizacion)
                            : ultimaActualizacion;
                        ultimaActualizacion = ultimaActualizacion > maxFechaComponentes
                                                  ? ultimaActualizacion
                                                  : maxFechaComponentes;
                    }
                }
            }
            else
            {
                // Obtiene el costo del recurso a partir de lo capturado por el usuario.
                CostoBase = EsPorcentaje ? 0 : ObtenerCostoBase(recalculoInfo);
            }

            // The test is always true for Compuesto and EquipoCostoHorario resources, so their
            // unit costs equal the base costs taken from the matrix.
            if (NoHayFormulaDefinida(recalculoInfo))
            {
                // Si no hay formulación definida, el costo unitario es igual al base.
                CostoUnitario = CostoBase;
                // The setter notifies only on a real change; these explicit calls notify listeners
                // even when a value stayed the same.
                OnPropertyChanged("CostoUnitario");

                CostoUnitarioMn = CostoMonedaNacional;
                OnPropertyChanged("CostoUnitarioMn");

                CostoUnitarioMe = CostoMonedaExtranjera;
                OnPropertyChanged("CostoUnitarioMe");
            }
            else
            {
                // Evalúa la formulación de costos para obtener los costos unitarios en cada divisa.
                EvaluarFormulacionDeCostos(recalculoInfo);

                // Con los costos unitarios por divisa obtiene el costo unitario real de acuerdo a la divisa base.
                CostoUnitario = ObtenerCostoUnitario(recalculoInfo);
                // Only CostoUnitario gets an extra notification here; the currency unit costs
                // notify through their own setters inside EvaluarFormulacionDeCostos.
                OnPropertyChanged("CostoUnitario");
            }
        }

        public virtual void RecalculaAntesDeCalcularMatriz(RecalculoInfo recalculaInfo)
        {
            // Se hereda......no borrar.
        }

        /// <summary>
        /// Labour and equipment totals are reduced to one unit of output by dividing them by
        /// Rendimiento, and the three matrix totals are then rebuilt from all eight categories.
        /// Rendimiento passes through Precision with CantidadesEnMatrices, and each quotient with
        /// Costos. Example: TotalDeManoDeObra 500 with Rendimiento 4 gives 125, while materials,
        /// tools, auxiliaries, concepts, contracts and freight are added unchanged. A Rendimiento
        /// of zero makes the decimal division throw DivideByZeroException.
        /// </summary>
        public virtual void RecalculaDespuesDeCalcularMatriz(RecalculoInfo recalculaInfo)
        {
            var redondear = recalculaInfo.DecimalesInfo;

            // Calcula el costunitario de la mano de obra                    
            this.Matriz.TotalDeManoDeObraMn =
                (this.Matriz.TotalDeManoDeObraMn /
                 this.Rendimiento.Precision((short)redondear.CantidadesEnMatrices)).Precision((short)redondear.Costos);
            // The national, foreign and base-currency labour totals are each divided by the same
            // adjusted Rendimiento, independently of one another.
            this.Matriz.TotalDeManoDeObraMe =
                (this.Matriz.TotalDeManoDeObraMe /
                 this.Rendimiento.Precision((short)redondear.CantidadesEnMatrices)).Precision((short)redondear.Costos);
            this.Matriz.TotalDeManoDeObra =
                (this.Matriz.TotalDeManoDeObra /
                 this.Rendimiento.Precision((short)redondear.CantidadesEnMatrices)).Precision((short)redondear.Costos);

            // Calcula el costo unitario del Equipo
            this.Matriz.TotalDeEquipoMn =
                (this.Matriz.TotalDeEquipoMn /
                 this.Rendimiento.Precision((short)redondear.CantidadesEnMatrices)).Precision((short)redondear.Costos);
            // Equipment follows the labour steps: each currency's total is divided separately and
            // then limited to Costos decimals.
            this.Matriz.TotalDeEquipoMe =
                (this.Matriz.TotalDeEquipoMe /
                 this.Rendimiento.Precision((short)redondear.CantidadesEnMatrices)).Precision((short)redondear.Costos);
            this.Matriz.TotalDeEquipo =
                (this.Matriz.TotalDeEquipo /
                 this.Rendimiento.Precision((short)redondear.CantidadesEnMatrices)).Precision((short)redondear.Costos);

            // Calcula el total del recurso
            this.Matriz.TotalMoneda1 = this.Matriz.TotalDeMaterialMn + this.Matriz.TotalDeManoDeObraMn +
                                       this.Matriz.TotalDeHerramientaMn +
                                       this.Matriz.TotalDeEquipoMn + this.Matriz.TotalDeAuxiliaresMn +
                                       this.Matriz.TotalDeConceptosMn + this.Matriz.TotalDeContratosMn +
                                       this.Matriz.TotalDeFletesMn;
            // TotalMoneda2 adds the eight foreign-currency category totals, in the same order as
            // TotalMoneda1 adds the national ones.
            this.Matriz.TotalMoneda2 = this.Matriz.TotalDeMaterialMe + this.Matriz.TotalDeManoDeObraMe +
                                       this.Matriz.TotalDeHerramientaMe +
                                       this.Matriz.TotalDeEquipoMe + this.Matriz.TotalDeAuxiliaresMe +
                                       this.Matriz.TotalDeConceptosMe + this.Matriz.TotalDeContratosMe +
                                       this.Matriz.TotalDeFletesMe;
            // The base-currency total adds the eight base-currency categories, so it is built
            // independently of the two currency totals rather than from them.
            this.Matriz.Total = this.Matriz.TotalDeMaterial + this.Matriz.TotalDeManoDeObra +
                                this.Matriz.TotalDeHerramienta +
                                this.Matriz.TotalDeEquipo + this.Matriz.TotalDeAuxiliares +
                                this.Matriz.TotalDeConceptos + this.Matriz.TotalDeContratos + this.Matriz.TotalDeFletes;
        }

        public override bool Equals(object obj)
        {
            if (null == obj)
            {
                return false;
            }

            // After the reference check, a different runtime type is never equal, so a derived
            // resource never equals a plain Recurso with the same key.
            if (this == obj)
            {
                return true;
            }

            if (GetType() != obj.GetType())
            {
                return false;
            }

            var recurso = obj as Recurso;

            // Two resources are equal when their upper-cased Clave, their Tipo and their Unidad
            // all match; Oid and costs play no part.
            return recurso != null && this.Clave == recurso.Clave && Tipo == recurso.Tipo &&
                   Equals(Unidad, recurso.Unidad);
        }

        public override int GetHashCode()
        {
            // Only Clave is hashed, and Equals compares it too. Without a key the inherited hash
            // is used. Changing Clave while the resource sits in a hashed collection leaves it
            // filed under its old hash.
            if (string.IsNullOrEmpty(Clave))
            {
                return base.GetHashCode();
            }

            return Clave.GetHashCode();
        }

        public override string ToString()
        {
            // The result is the upper-cased key, or null or empty when no key is set.
            return Clave;
        }

        public virtual RecursoVista ObtenerVista()
        {
            // Each call wraps this instance in a new view.
            return new RecursoVista(this);
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler is subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Each currency amount is limited to the Costos decimals and converted to the base
        /// currency through the matching RecalculoInfo currency. The converted amount is limited
        /// again, and the two are added with MathExt.Sum at that same precision. Example: a
        /// national 100.00 and a foreign 10.00 that converts to 175.00 give 275.00.
        /// </summary>
        protected decimal ObtenerCostoBase(RecalculoInfo recalculoInfo)
        {
            short decimales = recalculoInfo.DecimalesInfo.Costos;
            decimal n = CostoMonedaNacional.Precision(decimales);
            decimal e = CostoMonedaExtranjera.Precision(decimales);
            decimal n1 = recalculoInfo.MonedaNacional.ConvertToBase(n).Precision(decimales);
            decimal n2 = recalculoInfo.MonedaExtranjera.ConvertToBase(e).Precision(decimales);
            return MathExt.Sum(n1, n2, decimales, decimales);
        }

        /// <summary>
        /// The conversion is the same as in ObtenerCostoBase but is applied to the unit costs, so
        /// it yields CostoUnitario in the base currency once CostoUnitarioMn and CostoUnitarioMe
        /// are set.
        /// </summary>
        protected decimal ObtenerCostoUnitario(RecalculoInfo recalculoInfo)
        {
            short decimales = recalculoInfo.DecimalesInfo.Costos;
            decimal n = CostoUnitarioMn.Precision(decimales);
            decimal e = CostoUnitarioMe.Precision(decimales);
            decimal n1 = recalculoInfo.MonedaNacional.ConvertToBase(n).Precision(decimales);
            decimal n2 = recalculoInfo.MonedaExtranjera.ConvertToBase(e).Precision(decimales);
            return MathExt.Sum(n1, n2, decimales, decimales);
        }

        /// <summary>
        /// Each currency is handled on its own: a formula in effect, whether the resource's own or
        /// its Naturaleza's, is evaluated and limited to Costos decimals, and otherwise the base
        /// amount is copied. Example: a national formula and no foreign one leave CostoUnitarioMe
        /// equal to CostoMonedaExtranjera.
        /// </summary>
        protected void EvaluarFormulacionDeCostos(RecalculoInfo recalculoInfo)
        {
            // Compound resources have no formulas, so their unit costs are the currency costs
            // taken from the matrix.
            if (Composicion == ComposicionDeRecurso.Compuesto)
            {
                CostoUnitarioMn = CostoMonedaNacional;
                CostoUnitarioMe = CostoMonedaExtranjera;                
                return;
            }

            if (!string.IsNullOrEmpty(FormulaDeCostoUnitarioMn))
            {
                CostoUnitarioMn = EvaluarFormulaMn(ObtenerExpresionParaMn())
                    .Precision(recalculoInfo.DecimalesInfo.Costos);
            }
            else
            {
                CostoUnitarioMn = CostoMonedaNacional;
            }

            if (!string.IsNullOrEmpty(FormulaDeCostoUnitarioMe))
            {
                CostoUnitarioMe = EvaluarFormulaMe(ObtenerExpresionParaMe())
                    .Precision(recalculoInfo.DecimalesInfo.Costos);
            }
            else
            {
                CostoUnitarioMe = CostoMonedaExtranjera;
            }
        }

        /// <summary>
        /// Unlike EvaluarFormulacionDeCostos, this method tests only the resource's own stored
        /// formulas. A formula supplied solely by the Naturaleza is therefore not evaluated here,
        /// and the base amount is copied instead.
        /// </summary>
        protected void EvaluarFormulaDeCostoDeRecurso(RecalculoInfo recalculoInfo)
        {
            if (Composicion == ComposicionDeRecurso.Compuesto)
            {
                CostoUnitarioMn = CostoMonedaNacional;
                CostoUnitarioMe = CostoMonedaExtranjera;
                return;
            }

            CostoUnitarioMn = string.IsNullOrEmpty(formulaDeCostoUnitarioMn) ?
                                CostoMonedaNacional :
                                EvaluarFormulaMn(ObtenerExpresionParaMn()).Precision(recalculoInfo.DecimalesInfo.Costos);
            CostoUnitarioMe = string.IsNullOrEmpty(formulaDeCostoUnitarioMe) ?
                                CostoMonedaExtranjera :
                                EvaluarFormulaMe(ObtenerExpresionParaMe()).Precision(recalculoInfo.DecimalesInfo.Costos);
        }

        protected bool NoHayFormulaDefinida(RecalculoInfo recalculoInfo)
        {
            // Matrix-based resources never use formulas. For any other resource the result is true
            // only when no formula applies in either currency; a single non-empty formula in
            // either currency makes it false.
            if (Composicion == ComposicionDeRecurso.Compuesto || Tipo == TipoDeRecurso.EquipoCostoHorario)
            {
                return true;
            }

            if (Naturaleza != null)
            {
                return string.IsNullOrEmpty(FormulaDeCostoUnitarioMn)
                                         && string.IsNullOrEmpty(Naturaleza.FormulaParaCostoUnitarioMn)
                                         && string.IsNullOrEmpty(FormulaDeCostoUnitarioMe)
                                         && string.IsNullOrEmpty(Naturaleza.FormulaParaCostoUnitarioMe);
            }

            return string.IsNullOrEmpty(FormulaDeCostoUnitarioMn)
                   && string.IsNullOrEmpty(formulaDeCostoUnitarioMe);
        }

        private decimal EvaluarFormulaMn(string expresion)
        {
            // An empty expression yields zero without building a tree.
            if (string.IsNullOrEmpty(expresion))
            {
                return decimal.Zero;
            }
            // The values are listed in the same order as the variables registered when
            // ExpressionTreeMN parses: the cost first, then Indice1 to Indice3. Evaluation uses
            // the cached tree, and the string parameter serves only the empty check.
            var values = new object[] { CostoMonedaNacional, Indice1, Indice2, Indice3 };
            try
            {
                return EvaluarFormula(ExpressionTreeMN, values);
            }
            catch (Exception ex)
            {
                // Any failure, including a parse error raised when the tree is first built inside
                // the try, is thrown again with the resource's Clave in the message and the
                // original exception as inner.
                throw new EvaluadorDeExpresionesException(string.Format("Error al evaluar la expresión de la moneda nacional para el recurso {0}", Clave), ex);
            }
        }

        private decimal EvaluarFormulaMe(string expresion)
        {
            if (string.IsNullOrEmpty(expresion))
            {
                return decimal.Zero;
            }
            // This mirrors the national case, using the foreign cost and Indice4 to Indice6 in the
            // order ExpressionTreeME registers them.
            var values = new object[] { CostoMonedaExtranjera, Indice4, Indice5, Indice6 };
            try
            {
                return EvaluarFormula(ExpressionTreeME, values);
            }
            catch (Exception ex)
            {
                // Failures are wrapped the same way as on the national side, with the currency
                // named in the message.
                throw new EvaluadorDeExpresionesException(string.Format("Error al evaluar la expresión de la moneda extranjera para el recurso {0}", Clave), ex);
            }
        }

        private decimal EvaluarFormula(ExpressionTree expressionTree, object[] values)
        {
            // Exactly four values are required, matching the four variables each tree is parsed
            // with; the evaluator's result is converted to decimal.
            if (values.Length != 4)
            {
                throw new InvalidArgumentException();
            }
            return Convert.ToDecimal(expressionTree.Evaluate(values));
        }

        /// <summary>
        /// The tree is parsed on first use from the formula in effect at that moment, and again
        /// after the formula or Naturaleza changes. Changing a cost or index does not reset this
        /// field. The variable types come from decimal values.
        /// </summary>
        private ExpressionTree ExpressionTreeMN
        {
            get
            {
                if (expressionTreeMN == null)
                {
                    // A fresh parser is configured for each parse. It registers the four names,
                    // with decimal types taken from the values, in the order EvaluarFormulaMn
                    // supplies them.
                    Parser parser = new ParserOpus();
                    parser.Variables.Add(new Variable("CostoMonedaNacional", CostoMonedaNacional.GetType()));
                    parser.Variables.Add(new Variable("Indice1", Indice1.GetType()));
                    parser.Variables.Add(new Variable("Indice2", Indice2.GetType()));
                    parser.Variables.Add(new Variable("Indice3", Indice3.GetType()));
                    expressionTreeMN = parser.Parse(ObtenerExpresionParaMn());
                }
                return expressionTreeMN;
            }
        }

        /// <summary>
        /// The tree is parsed on first use, and again after the formula or Naturaleza changes,
        /// with the foreign-currency cost and Indice4 to Indice6 as variables.
        /// </summary>
        private ExpressionTree ExpressionTreeME
        {
            get
            {
                if (expressionTreeME == null)
                {
                    // The setup matches the national parser, registering the foreign cost and
                    // Indice4 to Indice6 in the order EvaluarFormulaMe passes them.
                    Parser parser = new ParserOpus();
                    parser.Variables.Add(new Variable("CostoMonedaExtranjera", CostoMonedaExtranjera.GetType()));
                    parser.Variables.Add(new Variable("Indice4", Indice4.GetType()));
                    parser.Variables.Add(new Variable("Indice5", Indice5.GetType()));
                    parser.Variables.Add(new Variable("Indice6", Indice6.GetType()));
                    expressionTreeME = parser.Parse(ObtenerExpresionParaMe());
                }
                return expressionTreeME;
            }
        }

        private string ObtenerExpresionParaMn()
        {
            // Compound resources get an empty expression. Otherwise the getter is used, which
            // already prefers the resource's own formula over the Naturaleza's; the last line is
            // reached only when that getter returns empty.
            if (Composicion == ComposicionDeRecurso.Compuesto)
            {
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(FormulaDeCostoUnitarioMn))
            {
                return FormulaDeCostoUnitarioMn;
            }

            return Naturaleza.FormulaParaCostoUnitarioMn;
        }

        private string ObtenerExpresionParaMe()
        {
            // This mirrors ObtenerExpresionParaMn for the foreign-currency formula, with the same
            // order of precedence.
            if (Composicion == ComposicionDeRecurso.Compuesto)
            {
                return string.Empty;
            }

            if (!string.IsNullOrEmpty(FormulaDeCostoUnitarioMe))
            {
                return FormulaDeCostoUnitarioMe;
            }

            return Naturaleza.FormulaParaCostoUnitarioMe;
        }

    
        /// <summary>
        /// The resource's identity, its Oid (as the explosion refers to its inputs).
        /// </summary>
        public virtual int Id
        {
            get { return Oid; }
        }
}
}
