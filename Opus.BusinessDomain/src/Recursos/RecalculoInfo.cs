using System.Drawing.Printing;
using Opus.BusinessDomain.Propuesta;


namespace Opus.BusinessDomain.Recursos
{
    /// <summary>
    /// Carries decimal settings and the base, national and foreign currencies used when
    /// recalculating.
    /// </summary>
    public class RecalculoInfo
    {
        private CalculosDecimalesInfo decimalesInfo;

        public RecalculoInfo() 
        {
            decimalesInfo = new CalculosDecimalesInfo();
            MonedaBase = null;
            MonedaNacional = null;
            MonedaExtranjera = null;
        }

        /// <summary>
        /// A null configDecimales is allowed; DecimalesInfo replaces it lazily.
        /// </summary>
        public RecalculoInfo(CalculosDecimalesInfo configDecimales)
        {
            decimalesInfo = configDecimales;
            MonedaBase = null;
            MonedaNacional = null;
            MonedaExtranjera = null;
        }

        /// <summary>
        /// The currencies here remain as passed, including null.
        /// </summary>
        public RecalculoInfo(CalculosDecimalesInfo configDecimales, Moneda monedaBase, Moneda monedaNacional, Moneda monedaExtranjera)
            : this(configDecimales)
        {
            MonedaBase = monedaBase;
            MonedaNacional = monedaNacional;
            MonedaExtranjera = monedaExtranjera;
        }

        /// <summary>
        /// Only the base currency is set; national and foreign stay null.
        /// </summary>
        public RecalculoInfo(CalculosDecimalesInfo configDecimales, Moneda monedaBase)
            : this(configDecimales)
        {
            MonedaBase = monedaBase;
        }

        /// <summary>
        /// Medidas de la hoja con las que se ajustan las tablas de un reporte; sin decimales ni
        /// monedas.
        /// </summary>
        public RecalculoInfo(int anchoHoja, int altoHoja)
            : this()
        {
            AnchoHoja = anchoHoja;
            AltoHoja = altoHoja;
        }

        /// <summary>Ancho de la hoja del reporte.</summary>
        public int AnchoHoja { get; set; }

        /// <summary>Alto de la hoja del reporte.</summary>
        public int AltoHoja { get; set; }

        /// <summary>Tamaño de papel de la hoja del reporte.</summary>
        public PaperKind LargoHoja { get; set; }

        /// <summary>True cuando se recalcula un reporte ya ajustado, que no se vuelve a ajustar.</summary>
        public bool EsRecalculo { get; set; }

        public CalculosDecimalesInfo DecimalesInfo
        {
            get { return GetDecimalesInfo(); }
        }

        private CalculosDecimalesInfo GetDecimalesInfo()
        {
            // Creates and keeps a default instance on first read, so the property never returns
            // null.
            return decimalesInfo ?? (decimalesInfo = new CalculosDecimalesInfo());
        }

        /// <summary>The charges and formulas a recalculation looks its overheads up in.</summary>
        public RecalculoRegistry Registry { get; set; } = new RecalculoRegistry();

        /// <summary>The numeric variables of the row being evaluated.</summary>
        public Opus.ExpressionVariables.Variables.Numerics.NumericVariables NumericVariables { get; set; } = new Opus.ExpressionVariables.Variables.Numerics.NumericVariables();

        /// <summary>The variables of the row being evaluated that are already solved.</summary>
        public Opus.ExpressionVariables.Variables.Ok.OkVariables OkVariables { get; set; } = new Opus.ExpressionVariables.Variables.Ok.OkVariables();

        /// <summary>The row being evaluated.</summary>
        public Opus.BusinessDomain.Presupuesto.RenglonDePresupuesto RenglonDePresupuesto { get; set; }

        /// <summary>The direct cost of the row's parent, the base its overheads are taken on.</summary>
        public decimal ParentAmmount { get; set; }

        /// <summary>The overhead charges of the budget's price footer.</summary>
        public System.Collections.Generic.IList<Opus.BusinessDomain.Presupuesto.Sobrecostos.Sobrecosto> SobrecostosPresupuestos { get; set; }

        public Moneda MonedaBase { get; private set; }

        public Moneda MonedaNacional { get; private set; }

        public Moneda MonedaExtranjera { get; private set; }

        /// <summary>
        /// True for the same instance; otherwise compares national and foreign currency names, and
        /// throws when this instance lacks either currency.
        /// </summary>
        public bool MonedasIguales(RecalculoInfo otro)
        {
            if (otro == null)
            {
                return false;
            }
            if (ReferenceEquals(this, otro))
            {
                return true;
            }
            return MonedaNacional.TieneElMismoNombre(otro.MonedaNacional) &&
                   MonedaExtranjera.TieneElMismoNombre(otro.MonedaExtranjera);
        }
    }
}
