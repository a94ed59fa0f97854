/*
 * Carries Sobrecosto data through binary serialization. GetObjectData writes each property under a
 * lowercase key, and the private constructor reads the same keys back while tolerating streams
 * that lack some of them. The four Es* flags are held as ints 1/0 but stored in the stream as
 * booleans. SobrecostoDeserializationBinder maps the serialized Sobrecosto type names onto this
 * class, so the formatter builds instances through that constructor.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Opus.Modulo1.DatabaseUpdate
{
    [Serializable]
    internal class SobrecostoBridge : ISerializable
    {
        public string Etiqueta { get; set; }
        public string Expresion { get; set; }
        public string ExpresionMe { get; set; }
        public string Variable { get; set; }
        public TipoDeSobrecosto TipoSobrecosto { get; set; }
        public decimal Valor { get; set; }
        public decimal ValorMe { get; set; }
        public decimal ValorMo { get; set; }
        public decimal ValorAsociado { get; set; }
        public decimal ValorAsociadoMo { get; set; }
        public decimal ValorAsociadoMe { get; set; }
        public string VariableAsociada { get; set; }
        public int EsSubtotal { get; set; }
        public int EsFinanciable { get; set; }
        public int EsIngresosDeFinanciamiento { get; set; }
        public int EsImprimible { get; set; }
        public decimal FactorMo { get; set; }
        public decimal Factor { get; set; }
        public decimal FactorMe { get; set; }

        /// <summary>
        /// Each flag is written as a boolean that is true only when the int is exactly 1, so a
        /// stored 2 is written as false.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("etiqueta", Etiqueta);
            info.AddValue("expresion", Expresion);
            info.AddValue("expresionMe", ExpresionMe);
            info.AddValue("variable", Variable);
            info.AddValue("tipoSobrecosto", TipoSobrecosto);
            info.AddValue("valor", Valor);
            info.AddValue("valorMe", ValorMe);
            info.AddValue("valorMo", ValorMo);
            info.AddValue("valorAsociado", ValorAsociado);
            info.AddValue("valorAsociadoMo", ValorAsociadoMo);
            info.AddValue("valorAsociadoMe", ValorAsociadoMe);
            info.AddValue("variableAsociada", VariableAsociada);
            info.AddValue("esSubtotal", EsSubtotal == 1);
            info.AddValue("esFinanciable", EsFinanciable == 1);
            info.AddValue("esIngresosDeFinanciamiento", EsIngresosDeFinanciamiento == 1);
            info.AddValue("esImprimible", EsImprimible == 1);
            
            info.AddValue("factorMo", FactorMo);
            info.AddValue("factor", Factor);
            info.AddValue("factorMe", FactorMe);
        }

        /// <summary>
        /// The formatter calls this during deserialization. A missing ValorMo, ValorAsociadoMo or
        /// any of the three factors is tolerated. Every other key must be present, or its Get call
        /// throws and deserialization fails.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        private SobrecostoBridge(SerializationInfo info, StreamingContext context)
        {
            Etiqueta = info.GetString("etiqueta");
            Expresion = info.GetString("expresion");
            ExpresionMe = info.GetString("expresionMe");
            Variable = info.GetString("variable");
            VariableAsociada = info.GetString("variableAsociada");
            // The value is read as an int and cast, so a number with no named TipoDeSobrecosto
            // member is kept as it is.
            TipoSobrecosto = (TipoDeSobrecosto)info.GetInt32("tipoSobrecosto");
            Valor = info.GetDecimal("valor");
            ValorMe = info.GetDecimal("valorMe");
            // When a stream has no valorMo, Valor is copied instead, so a Valor of 120 gives a
            // ValorMo of 120.
            try
            {
                ValorMo = info.GetDecimal("valorMo");
            }
            catch (Exception)
            {
                ValorMo = Valor;
            }
            ValorAsociado = info.GetDecimal("valorAsociado");
            try
            {
                ValorAsociadoMo = info.GetDecimal("valorAsociadoMo");
            }
            catch (Exception)
            {
                ValorAsociadoMo = ValorAsociado;
            }
            ValorAsociadoMe = info.GetDecimal("valorAsociadoMe");
            // An entry counts as a subtotal either by its own flag or by having type SubTotal, so
            // a false flag with type SubTotal still yields 1.
            EsSubtotal = (info.GetBoolean("esSubtotal") || info.GetInt32("tipoSobrecosto") == (int)TipoDeSobrecosto.SubTotal) ? 1 : 0;
            EsFinanciable = info.GetBoolean("esFinanciable") ? 1 : 0;
            EsIngresosDeFinanciamiento = info.GetBoolean("esIngresosDeFinanciamiento") ? 1 : 0;
            EsImprimible = info.GetBoolean("esImprimible") ? 1 : 0;
            // Missing factors default to 0 rather than to a matching Valor.
            try
            {
                FactorMo = info.GetDecimal("factorMo");
            }
            catch (Exception)
            {
                FactorMo = 0;
            }
            try
            {
                Factor = info.GetDecimal("factor");
            }
            catch (Exception)
            {
                Factor = 0;
            }
            try
            {
                FactorMe = info.GetDecimal("factorMe");
            }
            catch (Exception)
            {
                FactorMe = 0;
            }
        }

    }
}
