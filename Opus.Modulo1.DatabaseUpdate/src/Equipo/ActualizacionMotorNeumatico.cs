/*
 * Computes an equipment record's lubricant coefficient as lubricant consumption divided by
 * operation factor times nominal CFM power. The result is rounded with Precision to the number of
 * digits given to the constructor.
 */
using JalreRex.Commons.Rounding;

namespace Opus.Modulo1.DatabaseUpdate.Equipo
{
    public class ActualizacionMotorNeumatico : IActualizacionEquipo
    {
        private readonly int precisionCantidades;

        public ActualizacionMotorNeumatico(int cantidades)
        {
            precisionCantidades = cantidades;
        }

        public DatosEquipo Ejecutar(DatosEquipo datos)
        {
            // The result must be reassigned because DatosEquipo is a struct passed by value.
            datos = CalcularCoeficienteLubricante(datos);

            return datos;
        }

        private DatosEquipo CalcularCoeficienteLubricante(DatosEquipo datos)
        {
            // Zero consumption gives a zero coefficient and leaves power and factor untouched.
            if(datos.ConsumoLubricante == decimal.Zero)
            {
                datos.CoeficienteLubricante = decimal.Zero;

                return datos;
            }

            // A zero power or factor becomes one, so it drops out of the product. For example,
            // consumption 6, factor 0 and CFM 3 give 6 / (1 × 3) = 2.
            if (datos.PotenciaNominalCfm == decimal.Zero)
            {
                datos.PotenciaNominalCfm = decimal.One;
            }

            if (datos.FactorDeOperacion == decimal.Zero)
            {
                datos.FactorDeOperacion = decimal.One;
            }

            decimal potenciaNominalCalificada = datos.FactorDeOperacion * datos.PotenciaNominalCfm;

            datos.CoeficienteLubricante = potenciaNominalCalificada == decimal.Zero 
                ? decimal.Zero
                : (datos.ConsumoLubricante / potenciaNominalCalificada).Precision(precisionCantidades);

            return datos;
        }
    }
}
