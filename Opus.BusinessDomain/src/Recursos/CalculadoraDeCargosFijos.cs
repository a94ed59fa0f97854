/*
 * Computes an equipment item's fixed hourly charges (investment, depreciation, insurance,
 * maintenance, storage and other fixed charges) and writes them back onto the CostoHorario given
 * to the constructor. Each charge is produced in three forms, consolidated, Mn and Me, and each
 * form is then scaled by a standby (EnEspera) and an idle (Inactivo) percentage. Investment and
 * insurance go through a nested Calculadora strategy chosen once from the item's FormaDeCalculo,
 * while the other charges are computed inline. Maintenance and storage read the stored
 * Depreciacion values, so CalcularDepreciacion must run before them. CalcularTotales only adds up
 * what the other methods have already stored.
 */
using JalreRex.Commons.Rounding;
using Opus.BusinessDomain.Propuesta;

namespace Opus.BusinessDomain.Recursos
{
    public class CalculadoraDeCargosFijos
    {
        /// <summary>
        /// Supplies the decimal counts for costs, percentages and factors, and the national and
        /// foreign currencies used in conversions.
        /// </summary>
        private readonly RecalculoInfo recalculoInfo;
        private readonly Moneda monedaDeAnalisis;
        /// <summary>
        /// Fixed at construction from the item's FormaDeCalculo and used only for the investment
        /// and insurance charges.
        /// </summary>
        private readonly Calculadora calculadora;
        /// <summary>
        /// Each Calcular method reads this item's fields as inputs and overwrites its result
        /// fields.
        /// </summary>
        private readonly CostoHorario equipo;

        /// <summary>
        /// Picks the strategy: FormaDeCalculoDeEquipo.Estandar gives CalculadoraEstandar, and any
        /// other value gives CalculadoraArgentina.
        /// </summary>
        internal CalculadoraDeCargosFijos(CostoHorario unEquipo, RecalculoInfo unRecalculoInfo)
        {
            equipo = unEquipo;
            calculadora = equipo.FormaDeCalculo == FormaDeCalculoDeEquipo.Estandar
                ? (Calculadora) new CalculadoraEstandar()
                : new CalculadoraArgentina();
            recalculoInfo = unRecalculoInfo;
        }

        /// <summary>
        /// Needs no instance, only the RecalculoInfo passed in. It rounds both amounts to the cost
        /// decimals, converts each with its own currency's ConvertToBase and rounds each converted
        /// amount again. It then adds the two, and the sum gets no further rounding.
        /// </summary>
        public static decimal CalculaCargosFijosEnMonedaDeLaObra(
            RecalculoInfo recalculoInfo,
            decimal costoMonedaNacional,
            decimal costoMonedaExtranjera)
        {
            decimal costoMnPrecisado = costoMonedaNacional.Precision(recalculoInfo.DecimalesInfo.Costos);
            decimal costoMePrecisado = costoMonedaExtranjera.Precision(recalculoInfo.DecimalesInfo.Costos);

            decimal costoMnConvertidoAMonedaDeObra = recalculoInfo.MonedaNacional.ConvertToBase(costoMnPrecisado)
                .Precision(recalculoInfo.DecimalesInfo.Costos);
            decimal costoMeConvertidoAMonedaDeObra = recalculoInfo.MonedaExtranjera.ConvertToBase(costoMePrecisado)
                .Precision(recalculoInfo.DecimalesInfo.Costos);

            return costoMnConvertidoAMonedaDeObra + costoMeConvertidoAMonedaDeObra;
        }

        internal void CalcularInversion()
        {
            // Percentages arrive as whole numbers and become fractions rounded to the percentage
            // decimals, so 25 becomes 0.25. Every Calcular method begins with this same
            // conversion.
            decimal porcentajeEnEspera = (equipo.PorcentajeDeInversionEnEspera / 100M)
                .Precision(recalculoInfo.DecimalesInfo.Porcentajes);
            decimal porcentajeInactivo = (equipo.PorcentajeDeInversionInactivo / 100M)
                .Precision(recalculoInfo.DecimalesInfo.Porcentajes);

            // The consolidated, Mn and Me investments each come from their own value pair through
            // the same strategy. The consolidated figure is therefore not the sum of Mn and Me and
            // can differ from that sum after rounding.
            equipo.Inversion = calculadora.CalcularInversion(
                equipo.ValorNeto,
                equipo.ValorDeRescate,
                equipo.TiempoTrabajadoPorAnio,
                equipo.TasaDeInteresAnual,
                recalculoInfo);

            equipo.InversionMn = calculadora.CalcularInversion(
                equipo.ValorNetoMn,
                equipo.ValorDeRescateMn,
                equipo.TiempoTrabajadoPorAnio,
                equipo.TasaDeInteresAnual,
                recalculoInfo);

            equipo.InversionMe = calculadora.CalcularInversion(
                equipo.ValorNetoMe,
                equipo.ValorDeRescateMe,
                equipo.TiempoTrabajadoPorAnio,
                equipo.TasaDeInteresAnual,
                recalculoInfo);

            // Standby and idle shares scale the already rounded investment, so 3.6 at 0.25 gives
            // 0.9.
            equipo.InversionEnEspera = (equipo.Inversion * porcentajeEnEspera)
                .Precision(recalculoInfo.DecimalesInfo.Costos);
            equipo.InversionEnEsperaMn = (equipo.InversionMn * porcentajeEnEspera)
                .Precision(recalculoInfo.DecimalesInfo.Costos);
            equipo.InversionEnEsperaMe = (equipo.InversionMe * porcentajeEnEspera)
                .Precision(recalculoInfo.DecimalesInfo.Costos);

            equipo.InversionInactivo = (equipo.Inversion * porcentajeInactivo)
                .Precision(recalculoInfo.DecimalesInfo.Costos);
            equipo.InversionInactivoMn = (equipo.InversionMn * porcentajeInactivo)
                .Precision(recalculoInfo.DecimalesInfo.Costos);
            equipo.InversionInactivoMe = (equipo.InversionMe * porcentajeInactivo)
                .Precision(recalculoInfo.DecimalesInfo.Costos);
        }

        internal void CalcularDepreciacion()
        {
            int decimales = recalculoInfo.DecimalesInfo.Costos;
            short decimalesPorcentajes = recalculoInfo.DecimalesInfo.Porcentajes;

            decimal porcentajeEnEspera = (equipo.PorcentajeDeDepreciacionEnEspera / 100M)
                .Precision(decimalesPorcentajes);
            decimal porcentajeInactivo = (equipo.PorcentajeDeDepreciacionInactivo / 100M)
                .Precision(decimalesPorcentajes);

            equipo.ValorNeto.Precision(decimales);

            decimal valorDeRescate = equipo.ValorDeRescate.Precision(decimales);

            // Economic life is rounded to a fixed 2 decimals rather than to the cost decimals, and
            // this rounded value is what the zero checks below test.
            decimal vidaEconomica = equipo.VidaEconomica.Precision(2);

            // Straight-line depreciation is (ValorNeto − ValorDeRescate) / VidaEconomica, so
            // (100000 − 20000) / 8000 = 10. A zero economic life yields 0 instead of dividing by
            // zero.
            equipo.Depreciacion = vidaEconomica != 0
                ? ((equipo.ValorNeto.Precision(decimales) - valorDeRescate.Precision(decimales))
                    / vidaEconomica).Precision(decimales)
                : 0;
            equipo.DepreciacionMn = vidaEconomica != 0
                ? ((equipo.ValorNetoMn.Precision(decimales) - equipo.ValorDeRescateMn.Precision(decimales))
                    / vidaEconomica).Precision(decimales)
                : 0;
            equipo.DepreciacionMe = vidaEconomica != 0
                ? ((equipo.ValorNetoMe.Precision(decimales) - equipo.ValorDeRescateMe.Precision(decimales))
                    / vidaEconomica).Precision(decimales)
                : 0;

            // Standby and idle depreciation scale the rounded depreciation just stored, not the
            // raw values.
            equipo.DepreciacionEnEspera = (equipo.Depreciacion * porcentajeEnEspera).Precision(decimales);
            equipo.DepreciacionEnEsperaMn = (equipo.DepreciacionMn * porcentajeEnEspera).Precision(decimales);
            equipo.DepreciacionEnEsperaMe = (equipo.DepreciacionMe * porcentajeEnEspera).Precision(decimales);

            equipo.DepreciacionInactivo = (equipo.Depreciacion * porcentajeInactivo).Precision(decimales);
            equipo.DepreciacionInactivoMn = (equipo.DepreciacionMn * porcentajeInactivo).Precision(decimales);
            equipo.DepreciacionInactivoMe = (equipo.DepreciacionMe * porcentajeInactivo).Precision(decimales);
        }

        internal void CalcularSeguro()
        {
            short decimalesPorcentajes = recalculoInfo.DecimalesInfo.Porcentajes;
            short decimalesDelCosto = recalculoInfo.DecimalesInfo.Costos;

            decimal porcentajeEnEspera = (equipo.PorcentajeDeSeguroEnEspera / 100M)
                .Precision(decimalesPorcentajes);
            decimal porcentajeInactivo = (equipo.PorcentajeDeSeguroInactivo / 100M)
                .Precision(decimalesPorcentajes);

            // Insurance takes the same value pairs and hours as investment, with
            // PrimaDeSegurosAnual as the rate.
            equipo.Seguro = calculadora.CalcularSeguro(
                equipo.ValorNeto,
                equipo.ValorDeRescate,
                equipo.TiempoTrabajadoPorAnio,
                equipo.PrimaDeSegurosAnual,
                recalculoInfo);

            equipo.SeguroMn = calculadora.CalcularSeguro(
                equipo.ValorNetoMn,
                equipo.ValorDeRescateMn,
                equipo.TiempoTrabajadoPorAnio,
                equipo.PrimaDeSegurosAnual,
                recalculoInfo);

            equipo.SeguroMe = calculadora.CalcularSeguro(
                equipo.ValorNetoMe,
                equipo.ValorDeRescateMe,
                equipo.TiempoTrabajadoPorAnio,
                equipo.PrimaDeSegurosAnual,
                recalculoInfo);

            equipo.SeguroEnEspera = (equipo.Seguro * porcentajeEnEspera).Precision(decimalesDelCosto);
            equipo.SeguroEnEsperaMn = (equipo.SeguroMn * porcentajeEnEspera).Precision(decimalesDelCosto);
            equipo.SeguroEnEsperaMe = (equipo.SeguroMe * porcentajeEnEspera).Precision(decimalesDelCosto);

            equipo.SeguroInactivo = (equipo.Seguro * porcentajeInactivo).Precision(decimalesDelCosto);
            equipo.SeguroInactivoMn = (equipo.SeguroMn * porcentajeInactivo)
                .Precision(decimalesDelCosto);
            equipo.SeguroInactivoMe = (equipo.SeguroMe * porcentajeInactivo)
                .Precision(decimalesDelCosto);
        }

        /// <summary>
        /// Maintenance is the maintenance factor, rounded to FactoresCoeficientesEquipoCH decimals,
        /// times the stored depreciation, so 0.8 × 10 = 8. Run CalcularDepreciacion first, or this
        /// multiplies whatever Depreciacion values the item already holds.
        /// </summary>
        internal void CalcularMantenimiento()
        {
            short decimalesDelCosto = recalculoInfo.DecimalesInfo.Costos;
            short decimalesPorcentajes = recalculoInfo.DecimalesInfo.Porcentajes;
            int decimalesDelFactor = recalculoInfo.DecimalesInfo.FactoresCoeficientesEquipoCH;

            decimal porcentajeEnEspera = (equipo.PorcentajeDeMantenimientoEnEspera / 100M)
                .Precision(decimalesPorcentajes);
            decimal porcentajeInactivo = (equipo.PorcentajeDeMantenimientoInactivo / 100M)
                .Precision(decimalesPorcentajes);
            decimal factorDeMantenimiento = equipo.FactorDeMantenimiento
                .Precision(decimalesDelFactor);

            equipo.Mantenimiento = (factorDeMantenimiento * equipo.Depreciacion).Precision(decimalesDelCosto);
            equipo.MantenimientoMn = (factorDeMantenimiento * equipo.DepreciacionMn)
                .Precision(decimalesDelCosto);
            equipo.MantenimientoMe = (factorDeMantenimiento * equipo.DepreciacionMe)
                .Precision(decimalesDelCosto);

            equipo.MantenimientoEnEspera = (equipo.Mantenimiento * porcentajeEnEspera).Precision(decimalesDelCosto);
            equipo.MantenimientoEnEsperaMn = (equipo.MantenimientoMn * porcentajeEnEspera)
                .Precision(decimalesDelCosto);
            equipo.MantenimientoEnEsperaMe = (equipo.MantenimientoMe * porcentajeEnEspera)
                .Precision(decimalesDelCosto);

            equipo.MantenimientoInactivo = (equipo.Mantenimiento * porcentajeInactivo).Precision(decimalesDelCosto);
            equipo.MantenimientoInactivoMn = (equipo.MantenimientoMn * porcentajeInactivo)
                .Precision(decimalesDelCosto);
            equipo.MantenimientoInactivoMe = (equipo.MantenimientoMe * porcentajeInactivo)
                .Precision(decimalesDelCosto);
        }

        /// <summary>
        /// Storage follows the maintenance pattern with CoeficienteDeAlmacenamiento, so it too
        /// depends on CalcularDepreciacion having run first.
        /// </summary>
        internal void CalcularAlmacenamiento()
        {
            short decimalesDelCosto = recalculoInfo.DecimalesInfo.Costos;
            short decimalesDelFactor = recalculoInfo.DecimalesInfo.FactoresCoeficientesEquipoCH;
            short decimalesPorcentajes = recalculoInfo.DecimalesInfo.Porcentajes;

            decimal porcentajeEnEspera = (equipo.PorcentajeDeAlmacenamientoEnEspera / 100M)
                .Precision(decimalesPorcentajes);
            decimal porcentajeInactivo = (equipo.PorcentajeDeAlmacenamientoInactivo / 100M)
                .Precision(decimalesPorcentajes);
            decimal coeficienteDeAlmacenamiento = equipo.CoeficienteDeAlmacenamiento
                .Precision(decimalesDelFactor);

            equipo.Almacenamiento = (coeficienteDeAlmacenamiento.Precision(decimalesDelFactor) * equipo.Depreciacion)
                .Precision(decimalesDelCosto);
            equipo.AlmacenamientoMn = (coeficienteDeAlmacenamiento.Precision(decimalesDelFactor) * equipo.DepreciacionMn)
                .Precision(decimalesDelCosto);
            equipo.AlmacenamientoMe = (coeficienteDeAlmacenamiento.Precision(decimalesDelFactor) * equipo.DepreciacionMe)
                .Precision(decimalesDelCosto);

            equipo.AlmacenamientoEnEspera = (equipo.Almacenamiento * porcentajeEnEspera)
                .Precision(decimalesDelCosto);
            equipo.AlmacenamientoEnEsperaMn = (equipo.AlmacenamientoMn * porcentajeEnEspera)
                .Precision(decimalesDelCosto);
            equipo.AlmacenamientoEnEsperaMe = (equipo.AlmacenamientoMe * porcentajeEnEspera)
                .Precision(decimalesDelCosto);

            equipo.AlmacenamientoInactivo = (equipo.Almacenamiento * porcentajeInactivo)
                .Precision(decimalesDelCosto);
            equipo.AlmacenamientoInactivoMn = (equipo.AlmacenamientoMn * porcentajeInactivo)
                .Precision(decimalesDelCosto);
            equipo.AlmacenamientoInactivoMe = (equipo.AlmacenamientoMe * porcentajeInactivo)
                .Precision(decimalesDelCosto);
        }

        internal void CalcularOtrosCargosFijos()
        {
            short decimalesPorcentajes = recalculoInfo.DecimalesInfo.Porcentajes;
            short decimalesDelCosto = recalculoInfo.DecimalesInfo.Costos;

            decimal porcentajeEnEspera = (equipo.PorcentajeDeOtrosCargosFijosEnEspera / 100M)
                    .Precision(decimalesPorcentajes);
            decimal porcentajeInactivo = (equipo.PorcentajeDeOtrosCargosFijosInactivo / 100M)
                .Precision(decimalesPorcentajes);

            // Unlike the other charges, the consolidated value here is built from the Mn and Me
            // amounts, each multiplied by its currency's TipoDeCambio, so 100 × 1 + 10 × 20 = 300.
            // The Mn and Me amounts are taken as given and not recomputed.
            equipo.OtrosCargosFijos = (equipo.OtrosCargosFijosMn * recalculoInfo.MonedaNacional.TipoDeCambio
                                       + equipo.OtrosCargosFijosMe * recalculoInfo.MonedaExtranjera.TipoDeCambio)
                .Precision(decimalesDelCosto);

            equipo.OtrosCargosEnEspera =
                (equipo.OtrosCargosFijos * porcentajeEnEspera)
                .Precision(decimalesDelCosto);
            // The Mn and Me standby and idle shares scale the input amounts directly.
            equipo.OtrosCargosEnEsperaMn =
                (equipo.OtrosCargosFijosMn * porcentajeEnEspera)
                .Precision(decimalesDelCosto);
            equipo.OtrosCargosEnEsperaMe =
                (equipo.OtrosCargosFijosMe * porcentajeEnEspera)
                .Precision(decimalesDelCosto);

            equipo.OtrosCargosInactivo =
                (equipo.OtrosCargosFijos * porcentajeInactivo)
                .Precision(decimalesDelCosto);
            equipo.OtrosCargosInactivoMn =
                (equipo.OtrosCargosFijosMn * porcentajeInactivo)
                .Precision(decimalesDelCosto);
            equipo.OtrosCargosInactivoMe =
                (equipo.OtrosCargosFijosMe * porcentajeInactivo)
                .Precision(decimalesDelCosto);
        }

        /// <summary>
        /// Adds the six components for each of the nine combinations of consolidated, Mn or Me with
        /// full, standby or idle, without further rounding because each addend is already rounded.
        /// Call it after all six Calcular methods, or the totals mix old and new values.
        /// </summary>
        internal void CalcularTotales()
        {
            equipo.TotalDeCargoFijo =
                equipo.Inversion
                + equipo.Depreciacion
                + equipo.Seguro
                + equipo.Mantenimiento
                + equipo.Almacenamiento
                + equipo.OtrosCargosFijos;

            equipo.TotalDeCargoFijoMn =
                equipo.InversionMn
                + equipo.DepreciacionMn
                + equipo.SeguroMn
                + equipo.MantenimientoMn
                + equipo.AlmacenamientoMn
                + equipo.OtrosCargosFijosMn;

            equipo.TotalDeCargoFijoMe =
                equipo.InversionMe
                + equipo.DepreciacionMe
                + equipo.SeguroMe
                + equipo.MantenimientoMe
                + equipo.AlmacenamientoMe
                + equipo.OtrosCargosFijosMe;

            equipo.TotalDeCargoFijoEnEspera =
                equipo.InversionEnEspera
                + equipo.DepreciacionEnEspera
                + equipo.SeguroEnEspera
                + equipo.MantenimientoEnEspera
                + equipo.AlmacenamientoEnEspera
                + equipo.OtrosCargosEnEspera;

            equipo.TotalDeCargoFijoEnEsperaMn =
                equipo.InversionEnEsperaMn
                + equipo.DepreciacionEnEsperaMn
                + equipo.SeguroEnEsperaMn
                + equipo.MantenimientoEnEsperaMn
                + equipo.AlmacenamientoEnEsperaMn
                + equipo.OtrosCargosEnEsperaMn;

            equipo.TotalDeCargoFijoEnEsperaMe =
                equipo.InversionEnEsperaMe
                + equipo.DepreciacionEnEsperaMe
                + equipo.SeguroEnEsperaMe
                + equipo.MantenimientoEnEsperaMe
                + equipo.AlmacenamientoEnEsperaMe
                + equipo.OtrosCargosEnEsperaMe;

            equipo.TotalDeCargoFijoInactivo =
                equipo.InversionInactivo
                + equipo.DepreciacionInactivo
                + equipo.SeguroInactivo
                + equipo.MantenimientoInactivo
                + equipo.AlmacenamientoInactivo
                + equipo.OtrosCargosInactivo;

            equipo.TotalDeCargoFijoInactivoMn =
                equipo.InversionInactivoMn
                + equipo.DepreciacionInactivoMn
                + equipo.SeguroInactivoMn
                + equipo.MantenimientoInactivoMn
                + equipo.AlmacenamientoInactivoMn
                + equipo.OtrosCargosInactivoMn;

            equipo.TotalDeCargoFijoInactivoMe =
                equipo.InversionInactivoMe
                + equipo.DepreciacionInactivoMe
                + equipo.SeguroInactivoMe
                + equipo.MantenimientoInactivoMe
                + equipo.AlmacenamientoInactivoMe
                + equipo.OtrosCargosInactivoMe;
        }

        /// <summary>
        /// Strategy for the two charges whose formula differs between methods. Each implementation
        /// rounds its inputs and returns a result rounded to the cost decimals.
        /// </summary>
        private abstract class Calculadora
        {
            internal abstract decimal CalcularInversion(
                decimal valorNeto,
                decimal valorDeRescate,
                decimal tiempoTrabajadoPorAnio,
                decimal tasaDeInteresAnual,
                RecalculoInfo recalculoInfo);

            internal abstract decimal CalcularSeguro(
                decimal valorNeto,
                decimal valorDeRescate,
                decimal tiempoTrabajadoPorAnio,
                decimal primaDeSegurosAnual,
                RecalculoInfo recalculoInfo);
        }

        private class CalculadoraEstandar : Calculadora
        {
            /// <summary>
            /// Averages net and salvage value, divides by twice the yearly hours and applies the
            /// rate, so (100000 + 20000) / (2 × 2000) × 0.12 = 3.6.
            /// </summary>
            internal override decimal CalcularInversion(
                decimal valorNeto,
                decimal valorDeRescate,
                decimal tiempoTrabajadoPorAnio,
                decimal tasaDeInteresAnual,
                RecalculoInfo recalculoInfo)
            {
                valorNeto = valorNeto.Precision(recalculoInfo.DecimalesInfo.Costos);
                valorDeRescate = valorDeRescate.Precision(recalculoInfo.DecimalesInfo.Costos);
                tiempoTrabajadoPorAnio = tiempoTrabajadoPorAnio.Precision(2);
                // The rate is kept to 6 decimals and is rounded to 6 decimals again after dividing
                // by 100.
                tasaDeInteresAnual = tasaDeInteresAnual.Precision(6);

                decimal inversion = 0;
                // The hours are tested after rounding to 2 decimals, and a zero value leaves the
                // result at 0 instead of dividing by zero.
                if (tiempoTrabajadoPorAnio*2 != 0.0M)
                {
                    decimal tasaDeInteresAnualPrecisada = (tasaDeInteresAnual / 100M).Precision(6);
                    inversion = (valorNeto + valorDeRescate)
                                / (2 * tiempoTrabajadoPorAnio) * tasaDeInteresAnualPrecisada;
                }

                return inversion.Precision(recalculoInfo.DecimalesInfo.Costos);
            }

            /// <summary>
            /// Same formula as the standard investment, with the annual insurance premium in place
            /// of the interest rate.
            /// </summary>
            internal override decimal CalcularSeguro(
                decimal valorNeto,
                decimal valorDeRescate,
                decimal tiempoTrabajadoPorAnio,
                decimal primaDeSegurosAnual,
                RecalculoInfo recalculoInfo)
            {
                valorNeto = valorNeto.Precision(recalculoInfo.DecimalesInfo.Costos);
                valorDeRescate = valorDeRescate.Precision(recalculoInfo.DecimalesInfo.Costos);
                tiempoTrabajadoPorAnio = tiempoTrabajadoPorAnio.Precision(2);
                primaDeSegurosAnual = primaDeSegurosAnual.Precision(6);

                decimal seguro = 0;
                if (tiempoTrabajadoPorAnio*2 != 0.0M)
                {
                    decimal primaDeSegurosPrecisada = (primaDeSegurosAnual / 100M).Precision(6);
                    seguro = (valorNeto + valorDeRescate) / (2 * tiempoTrabajadoPorAnio)
                             * primaDeSegurosPrecisada;
                }

                return seguro.Precision(recalculoInfo.DecimalesInfo.Costos);
            }
        }

        /// <summary>
        /// Differs from the standard method by leaving salvage value out, so only the net value
        /// enters the formulas.
        /// </summary>
        private class CalculadoraArgentina : Calculadora
        {
            internal override decimal CalcularInversion(
                decimal valorNeto,
                decimal valorDeRescate,
                decimal tiempoTrabajadoPorAnio,
                decimal tasaDeInteresAnual,
                RecalculoInfo recalculoInfo)
            {
                valorNeto = valorNeto.Precision(recalculoInfo.DecimalesInfo.Costos);
                tiempoTrabajadoPorAnio = tiempoTrabajadoPorAnio.Precision(2);
                tasaDeInteresAnual = tasaDeInteresAnual.Precision(6);

                decimal inversion = 0;
                if (tiempoTrabajadoPorAnio*2 != 0.0M)
                {
                    decimal tasaDeInteres = (tasaDeInteresAnual.Precision(6) / 100M).Precision(6);
                    // 100000 / (2 × 2000) × 0.12 = 3, against 3.6 from the standard method with a
                    // salvage value of 20000.
                    inversion = (valorNeto) / (2 * tiempoTrabajadoPorAnio) * tasaDeInteres;
                }

                return inversion.Precision(recalculoInfo.DecimalesInfo.Costos);
            }

            internal override decimal CalcularSeguro(
                decimal valorNeto,
                decimal valorDeRescate,
                decimal tiempoTrabajadoPorAnio,
                decimal primaDeSegurosAnual,
                RecalculoInfo recalculoInfo)
            {
                valorNeto = valorNeto.Precision(recalculoInfo.DecimalesInfo.Costos);
                tiempoTrabajadoPorAnio = tiempoTrabajadoPorAnio.Precision(2);
                primaDeSegurosAnual = primaDeSegurosAnual.Precision(6);

                decimal seguro = 0;
                if (tiempoTrabajadoPorAnio*2 != 0.0M)
                {
                    decimal primaDeSeguros = (primaDeSegurosAnual / 100M).Precision(6);
                    // Same net-value-only formula, with the insurance premium as the rate.
                    seguro = (valorNeto) / (2 * tiempoTrabajadoPorAnio) * primaDeSeguros;
                }

                return seguro.Precision(recalculoInfo.DecimalesInfo.Costos);
            }
        }
    }
}
