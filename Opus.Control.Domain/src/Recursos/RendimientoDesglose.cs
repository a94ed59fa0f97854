/*
 * Turns a quantity expression into a unit yield. AsignaCantidadExpresion stores the text,
 * evaluates it through EvaluaExpresion, takes the reciprocal through
 * CalculaRendimientoUnitarioParaCantidad and stores the results. Every member is virtual, so
 * overrides can replace any step. With the base EvaluaExpresion, which always returns 0, the
 * stored yield is 0.
 */
namespace Opus.Control.Domain.Recursos
{
    public class RendimientoDesglose
    {
        private decimal rendimientoTotal;
        private string rendimientoUnitarioExpresion;
        protected string cantidadExpresion;

        public virtual string RendimientoUnitarioExpression
        {
            get { return rendimientoUnitarioExpresion; }
        }

        public virtual string CantidadExpresion
        {
            get { return cantidadExpresion; }
        }

        public virtual decimal RendimientoTotal
        {
            get { return rendimientoTotal; }
        }

        public virtual double UnidadesEjecutoras
        {
            get { return 1.0; }
        }

        public virtual void AsignaCantidadExpresion(string value, short numDecs)
        {
            cantidadExpresion = value;
            var cantidad = EvaluaExpresion(cantidadExpresion);
            var rendimiento = CalculaRendimientoUnitarioParaCantidad(cantidad);

            rendimientoUnitarioExpresion = cantidad.ToString();
            rendimientoTotal = rendimiento;
        }

        /// <summary>
        /// Returns 1/cantidad and guards zero to avoid DivideByZeroException. For example, 4 gives
        /// 0.25, and 0 gives 0.
        /// </summary>
        public virtual decimal CalculaRendimientoUnitarioParaCantidad(decimal cantidad)
        {
            decimal rendimiento = 0M;

            if(cantidad != 0.0M)
            {
                rendimiento = 1M / cantidad;
            }

            return rendimiento;
        }

        public virtual decimal EvaluaExpresion(string expresion)
        {
            return 0M;
        }

        /// <summary>
        /// Seeds the expression with "0.0" so CantidadExpresion is not null before the first
        /// assignment. RendimientoUnitarioExpression stays null until AsignaCantidadExpresion runs.
        /// </summary>
        public RendimientoDesglose()
        {
            cantidadExpresion = "0.0";
        }
    }
}
