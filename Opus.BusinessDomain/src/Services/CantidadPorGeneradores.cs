using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.Propuesta;
using Spring.Expressions;
using System;
using System.Collections.Generic;

namespace Opus.BusinessDomain.Services
{
    /// <summary>
    /// Implementación del servicio para el evaluador de expresiones de dimensiones del concepto.
    /// </summary>
    public class CantidadPorGeneradores
    {
        public CantidadPorGeneradores(CalculosDecimalesInfo decimalesInfo)
        {
            this.DecInfo = decimalesInfo;
        }

        /// <summary>
        /// Cadena que contiene el valor de la altura capturada en la propiedad alto de Concepto.
        /// </summary>
        public virtual string Alto { get; set; }

        /// <summary>
        /// Cadena que contiene el valor de la longitud capturada en la propiedad largo de Concepto.
        /// </summary>
        public virtual string Largo { get; set; }

        /// <summary>
        /// Cadena que contiene el valor del ancho capturado en la propiedad ancho de Concepto.
        /// </summary>
        public virtual string Ancho { get; set; }

        /// <summary>
        /// Propiedad que contiene el valor del número de piezas capturadas en la propiedad piezas de Concepto.
        /// </summary>
        public virtual int Piezas { get; set; }

        /// <summary>
        /// Propiedad que contiene el valor del peso capturado en la propiedad peso de Concepto.
        /// </summary>
        public virtual decimal Peso { get; set; }

        /// <summary>
        /// Botones de decimales usados en calculo
        /// </summary>
        private CalculosDecimalesInfo DecInfo { get; set; }

        #region Métodos Públicos

        /// <summary>
        /// Método que evalúa la expresión generada por el concepto al aplicar el generador predeterminado.
        /// </summary>
        /// <param name="r"><see cref="IRecursoCalculaCantidad"/></param>
        /// <returns>Decimal con la expresión evaluada.</returns>
        public decimal EvaluaGeneradorPredeterminado(IRecursoCalculaCantidad r)
        {
            try
            {
                Ancho = r.Ancho;
                Largo = r.Largo;
                Alto = r.Alto;
                Piezas = r.Piezas;
                // Empty or "0" dimensions become 1 so they do not cancel the product; any other
                // parse failure becomes EvaluadorDeExpresionesException.
                ValidaDatos();
                // Example: Alto "2", Largo "3", Ancho "0" and 4 pieces give 2 × 3 × 1 × 4 = 24,
                // rounded to the budget quantity decimals.
                return (Convert.ToDecimal(Alto) * Convert.ToDecimal(Largo) * Convert.ToDecimal(Ancho) * Piezas).Precision((int)DecInfo.CantidadesEnPresupuesto);
            }
            catch (Exception)
            {
                throw new EvaluadorDeExpresionesException("Por favor ingrese un valor valido para evaluar los números generadores.");
            }
        }

        /// <summary>
        /// Método que evalúa la expresión generada por el concepto al aplicar el generador de Ole.
        /// </summary>
        /// <returns>Decimal con la expresión evaluada.</returns>
        public decimal EvaluaGeneradorOle()
        {
            try
            {
                // Uses the current property values without loading them from a resource, so they
                // must be set beforehand.
                ValidaDatos();
                // Unlike the default generator, any failure here returns zero instead of throwing.
                return (Convert.ToDecimal(Alto) * Convert.ToDecimal(Largo) * Convert.ToDecimal(Ancho) * Piezas).Precision((int)DecInfo.CantidadesEnPresupuesto);
            }
            catch (Exception)
            {
                return decimal.Zero;
            }
        }

        /// <summary>
        /// Método que evalúa la expresión generada por el concepto al aplicar una fórmula especial.
        /// </summary>
        /// <param name="r">Recurso que posee las dimensiones del concepto.</param>
        /// <param name="peso">Peso del concepto especificado por el usuario, ya que se puede cambiar desde el gernerador.</param>
        /// <param name="expresion">Cadena que contiene la expresión que se va a evaluar generada en base a todos los datos anteriores.</param>
        /// <returns>Decimal con la expresión evaluada.</returns>
        public virtual decimal EvaluaExpresionGeneradores(IRecursoCalculaCantidad r, decimal peso, string expresion)
        {
            try
            {
                Ancho = r.Ancho;
                Largo = r.Largo;
                Alto = r.Alto;
                Peso = peso;

                // Here empty dimensions become 0, not 1, because ValidaDatos is not called on this
                // path.
                var context = new
                {
                    Alto = !string.IsNullOrEmpty(Alto) ? Convert.ToDecimal(Alto) : decimal.Zero,
                    Largo = !string.IsNullOrEmpty(Largo) ? Convert.ToDecimal(Largo) : decimal.Zero,
                    Ancho = !string.IsNullOrEmpty(Ancho) ? Convert.ToDecimal(Ancho) : decimal.Zero,
                    Piezas = Convert.ToDecimal(r.Piezas),
                    Peso = Peso
                };
                // The same values are passed both as the evaluation context and as variables so
                // the expression can reference them either way.
                var dict = new Dictionary<string, object>();
                dict.Add("Alto", (!string.IsNullOrEmpty(Alto) ? Convert.ToDecimal(Alto) : decimal.Zero));
                dict.Add("Largo", (!string.IsNullOrEmpty(Largo) ? Convert.ToDecimal(Largo) : decimal.Zero));
                dict.Add("Ancho", (!string.IsNullOrEmpty(Ancho) ? Convert.ToDecimal(Ancho) : decimal.Zero));
                dict.Add("Piezas", Convert.ToDecimal(r.Piezas));
                dict.Add("Peso", Peso);
                decimal result;
                // A result that does not parse as decimal leaves result at zero, with no error.
                decimal.TryParse(ExpressionEvaluator.GetValue(context, expresion, dict).ToString(), out result);
                return result;
            }
            catch (Exception)
            {
                throw new EvaluadorDeExpresionesException("Por favor ingrese una expresión valida.");
            }
        }

        /// <summary>
        /// Método que reinicia el valor de las propiedades a sus valores por defecto.
        /// </summary>
        public virtual void ReiniciarEstado()
        {
            Alto = "0";
            Ancho = "0";
            Largo = "0";
            Piezas = 0;
        }
        #endregion

        #region Métodos Privados

        /// <summary>
        /// Método que valida que los datos tengan al menos un valor diferente a cero.
        /// </summary>
        private void ValidaDatos()
        {
            // Only the literal "0" is replaced; strings such as "0.0" or " 0" pass through and can
            // make the product zero.
            if (string.IsNullOrEmpty(Alto) || Alto == "0")
                Alto = "1";

            if (string.IsNullOrEmpty(Largo) || Largo == "0")
                Largo = "1";

            if (string.IsNullOrEmpty(Ancho) || Ancho == "0")
                Ancho = "1";

            if (Piezas < 1)
                Piezas = 1;
        }

        #endregion
    }
}
