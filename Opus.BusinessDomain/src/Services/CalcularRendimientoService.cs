using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessDomain.Services
{
    /// <summary>
    /// Servicio para el cálculo interactivo del campo Rendimiento del componente.
    /// </summary>
    public class CalcularRendimientoService
    {
        private CalculosDecimalesInfo decInfo;

        /// <summary>
        /// Cantidad
        /// </summary>
        public decimal Cantidad { get; private set; }

        /// <summary>
        /// Rendimiento
        /// </summary>
        public decimal Rendimiento { get; private set; }

        /// <summary>
        /// NoElementos
        /// </summary>
        public decimal NoElementos { get; private set; }

        /// <summary>
        /// Nueva instancia del servicio.
        /// </summary>
        /// <param name="decimalesInfo"></param>
        public CalcularRendimientoService(CalculosDecimalesInfo decimalesInfo)
        {
            decInfo = decimalesInfo;
        }

        /// <summary>Calcula el rendimiento.</summary>
        /// <param name="cantidadExp"></param>
        /// <param name="noElementosExp"></param>
        public void CalcularRendimiento(string cantidadExp,string noElementosExp)
        {
            Cantidad = EvaluaExpresion(cantidadExp);
            NoElementos = EvaluaExpresion(noElementosExp);
            CalcularRendimiento(Cantidad, NoElementos);
        }

        /// <summary>Calcula el rendimiento.</summary>
        /// <param name="cantidad"></param>
        /// <param name="noElementos"></param>
        public void CalcularRendimiento(decimal cantidad, decimal noElementos)
        {
            // A quantity of zero or less gives a yield of zero instead of dividing by zero.
            // Example: 10 elements over quantity 4 gives 2.5, rounded to the decimals configured
            // for price analysis quantities.
            Rendimiento = cantidad > decimal.Zero ? (noElementos / cantidad).Precision((int)decInfo.CantidadesEnMatrices) : decimal.Zero;
        }

        /// <summary>Calcula la cantidad.</summary>
        /// <param name="rendimientoExp"></param>
        /// <param name="noElementosExp"></param>
        public void CalcularCantidad(string rendimientoExp, string noElementosExp)
        {
            Rendimiento = EvaluaExpresion(rendimientoExp);
            NoElementos = EvaluaExpresion(noElementosExp);
            // Inverse of the yield calculation, with the same guard: yield 2.5 and 10 elements
            // give quantity 4.
            Cantidad = Rendimiento > decimal.Zero ? (NoElementos / Rendimiento).Precision((int)decInfo.CantidadesEnMatrices) : decimal.Zero;
        }

        /// <summary>Evalúa la expresión registrada en cantidad</summary>
        /// <returns></returns>
        public virtual decimal EvaluaExpresion(string expresion)
        {
            // The evaluator is resolved from the container on every call rather than held by the
            // service.
            ISimpleExpressionEvaluator evaluator = Jalrerex.Container.IocContainer.Instance.GetContainer().Resolve<ISimpleExpressionEvaluator>();
            // An invalid expression or an unavailable evaluator both yield zero, so callers cannot
            // tell either case from a real zero.
            if (evaluator != null && evaluator.ValidaExpresion(expresion))
            {
                return evaluator.EvaluaExpresion(expresion);
            }
            return decimal.Zero;
        }
    }
}
