/*
 * Static helpers that each wrap one small step behind object-typed parameters: setting one
 * property on a TablaC, TablaZ, TablaN or TablaJ instance, reading from TablaP or
 * Budgeting.PriceMargins, converting a value, or applying one decimal or string operator. Each
 * setter casts its target to the expected domain type and assigns the value it is given, and each
 * getter returns one value boxed as object or as a decimal. The class holds no fields or shared
 * state, so these helpers can be called in any order. Every method carries
 * MethodImplOptions.NoInlining, so the JIT keeps each call as its own stack frame and the accessor
 * name shows in stack traces.
 */
using System;
using System.Runtime.CompilerServices;

namespace Exporter
{
    public partial class MemberAccessors
    {
        /// <summary>
        /// Sets PONOTR on a TablaC. The cast throws InvalidCastException when target is another
        /// type, and a null target throws NullReferenceException when the property is assigned. The
        /// other TablaC setters follow the same pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCPonotr(object target, bool value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).PONOTR = value;
        }

        /// <summary>
        /// Decimal equality compares numeric value and ignores scale, so 1.0m and 1.00m count as
        /// equal and this returns false for them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DecimalNotEquals(decimal left, decimal right)
        {
            // Returns true only when the two values differ numerically; no rounding or tolerance
            // is applied first.
            return left != right;
        }

        /// <summary>
        /// Takes the value already typed as decimal, so any conversion from a boxed or string
        /// source must happen first, for example through ConvertToDecimal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCObrpotr(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).OBRPOTR = value;
        }

        /// <summary>
        /// The (string) cast passes null through as a null reference, but a non-string object such
        /// as a boxed int throws InvalidCastException instead of being formatted. Every
        /// object-typed string setter below works the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCAutor(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).AUTOR = (string)value;
        }

        /// <summary>
        /// Takes a DateTime that the caller has already converted, for example through
        /// ConvertToDateTime. The value is assigned as given, with no check of its Kind or range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCObrfec(object target, DateTime value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).OBRFEC = value;
        }

        /// <summary>
        /// Sets OBRFINI alone; nothing here compares it with OBRFTER or OBRFEC, so any order
        /// between these dates is up to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCObrfini(object target, DateTime value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).OBRFINI = value;
        }

        /// <summary>
        /// Sets OBRFTER on the same TablaC cast pattern as the other date setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCObrfter(object target, DateTime value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).OBRFTER = value;
        }

        /// <summary>
        /// Assigns OBRDES; a null value stays null and is not replaced with an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCObrdes(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).OBRDES = (string)value;
        }

        /// <summary>
        /// Sets CONFEC; DateTime is a value type, so a missing date cannot reach here as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCConfec(object target, DateTime value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).CONFEC = value;
        }

        /// <summary>
        /// CONNUM is assigned from a string cast, so a numeric value must already be a string; a
        /// boxed number throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCConnum(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).CONNUM = (string)value;
        }

        /// <summary>
        /// The DEC setters from here through DECPORCE take int. A boxed value must therefore be
        /// unboxed or converted by the caller; no range check is done here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCDeccand(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).DECCAND = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCDeccanp(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).DECCANP = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCDecpre(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).DECPRE = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCDecporce(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).DECPORCE = value;
        }

        /// <summary>
        /// TITIVA follows the string cast rule: null stays null and a non-string throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCTitiva(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).TITIVA = (string)value;
        }

        /// <summary>
        /// Writes Impuesto, the only mixed-case property name among these TablaC setters; the value
        /// is stored exactly as passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCImpuesto(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).Impuesto = value;
        }

        /// <summary>
        /// Assigns OBRUBI with the same null and cast behaviour as the other string setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCObrubi(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).OBRUBI = (string)value;
        }

        /// <summary>
        /// DEPREN1 through DEPREN5 each have their own setter with no shared index. Writing the nth
        /// entry means calling the matching method, and each call changes only that one property.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCDepren1(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).DEPREN1 = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCDepren2(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).DEPREN2 = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCDepren3(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).DEPREN3 = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCDepren4(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).DEPREN4 = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCDepren5(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).DEPREN5 = (string)value;
        }

        /// <summary>
        /// Casts to TablaZ, not TablaC. Passing a TablaC instance here throws InvalidCastException,
        /// even though the other setters in this file accept it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaZLey1(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaZ)target).LEY1 = (string)value;
        }

        /// <summary>
        /// LEY and CAMPO setters come in numbered pairs from 1 to 5. Each call writes only its own
        /// property, so setting LEY1 leaves CAMPO1 unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaZCampo1(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaZ)target).CAMPO1 = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaZLey2(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaZ)target).LEY2 = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaZCampo2(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaZ)target).CAMPO2 = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaZLey3(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaZ)target).LEY3 = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaZCampo3(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaZ)target).CAMPO3 = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaZLey4(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaZ)target).LEY4 = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaZCampo4(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaZ)target).CAMPO4 = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaZLey5(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaZ)target).LEY5 = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaZCampo5(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaZ)target).CAMPO5 = (string)value;
        }

        /// <summary>
        /// Decimal division throws DivideByZeroException when right is zero. It throws
        /// OverflowException when the quotient exceeds the decimal range, for example
        /// decimal.MaxValue divided by 0.5m.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal DecimalDivide(decimal left, decimal right)
        {
            // The quotient is rounded to decimal precision, so 1m / 3m gives
            // 0.3333333333333333333333333333, with 28 digits after the point.
            return left / right;
        }

        /// <summary>
        /// SEGURO here belongs to TablaZ; TablaJ has its own SEGURO, set through SetTablaJSeguro.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaZSeguro(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaZ)target).SEGURO = value;
        }

        /// <summary>
        /// Boolean setter on TablaZ; the value arrives as a bool, so no conversion from other types
        /// happens here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaZCfarg(object target, bool value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaZ)target).CFARG = value;
        }

        /// <summary>
        /// FHPKW and HORASDIA below are plain decimal assignments on TablaZ with no range
        /// validation; zero and negative values are stored as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaZFhpkw(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaZ)target).FHPKW = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaZHorasdia(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaZ)target).HORASDIA = value;
        }

        /// <summary>
        /// REGLA5 is a bool setter on TablaC and follows the same cast and null rules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCRegla5(object target, bool value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).REGLA5 = value;
        }

        /// <summary>
        /// The INAC_ and ESPE_ setters form pairs that share a suffix, such as INAC_DEP with
        /// ESPE_DEP. Each method writes one side only, so both calls are needed to fill a pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCInacDep(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).INAC_DEP = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCEspeDep(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).ESPE_DEP = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCInacInv(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).INAC_INV = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCEspeInv(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).ESPE_INV = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCInacSeg(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).INAC_SEG = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCEspeSeg(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).ESPE_SEG = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCInacMan(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).INAC_MAN = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCEspeMan(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).ESPE_MAN = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCInacAlm(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).INAC_ALM = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCEspeAlm(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).ESPE_ALM = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCInacOtr(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).INAC_OTR = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCEspeOtr(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).ESPE_OTR = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCInacCom(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).INAC_COM = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCEspeCom(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).ESPE_COM = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCInacLub(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).INAC_LUB = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCEspeLub(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).ESPE_LUB = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCInacLla(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).INAC_LLA = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCEspeLla(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).ESPE_LLA = value;
        }

        /// <summary>
        /// The PIEZ and CAPI pairs cast to TablaZ, while every other INAC_ and ESPE_ pair casts to
        /// TablaC. Mixing the target types throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaZInacPiez(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaZ)target).INAC_PIEZ = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaZEspePiez(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaZ)target).ESPE_PIEZ = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaZInacCapi(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaZ)target).INAC_CAPI = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaZEspeCapi(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaZ)target).ESPE_CAPI = value;
        }

        /// <summary>
        /// The OTRIN pair returns to TablaC; OTRIN and OTR are separate properties with separate
        /// setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCInacOtrin(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).INAC_OTRIN = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCEspeOtrin(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).ESPE_OTRIN = value;
        }

        /// <summary>
        /// ENMONEXT is set from a bool. Nothing in this method links it to the MONEXT string
        /// properties set below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCEnmonext(object target, bool value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).ENMONEXT = value;
        }

        /// <summary>
        /// The LEY, SIM and ABREV string setters here each assign one TablaC property; the MN and
        /// ME variants and the MONNAC and MONEXT variants are set independently.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCLeyremmn(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).LEYREMMN = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCLeycvsmn(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).LEYCVSMN = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCLeymonnac(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).LEYMONNAC = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCSimmonnac(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).SIMMONNAC = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCLeyremme(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).LEYREMME = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCLeycvsme(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).LEYCVSME = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCLeymonext(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).LEYMONEXT = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCSimmonext(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).SIMMONEXT = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCAbrevmn(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).ABREVMN = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCAbrevme(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).ABREVME = (string)value;
        }

        /// <summary>
        /// TIPCAM is stored as given. No division or conversion is applied here, and a zero value
        /// is accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCTipcam(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).TIPCAM = value;
        }

        /// <summary>
        /// CANAGRUPA is typed as string, so a value read as a number must be turned into a string
        /// before this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaCCanagrupa(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).CANAGRUPA = (string)value;
        }

        /// <summary>
        /// Convert.ToDecimal returns 0 for null and throws InvalidCastException for DBNull.Value.
        /// Strings are parsed with the current culture and thousands separators are allowed, so
        /// "1,5" gives 15 under en-US but 1.5 under a culture that uses a comma for decimals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal ConvertToDecimal(object value)
        {
            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// Convert.ToDateTime returns DateTime.MinValue for null and passes a boxed DateTime
        /// through unchanged. Strings are parsed with the current culture, so "03/04/2020" reads as
        /// March 4 under en-US and as 3 April under es-ES. A DBNull.Value input throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime ConvertToDateTime(object value)
        {
            return Convert.ToDateTime(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTablaPDescripcio(object target)
        {
            // Returns Descripcio boxed as object; a null target throws NullReferenceException and
            // a non-TablaP target throws InvalidCastException.
            return ((Opus.Exportador2010.Cms.Domain.TablaP)target).Descripcio;
        }

        /// <summary>
        /// Works on the boxed string directly, so callers usually pair it with SubstringOf to trim
        /// text to a maximum length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object text)
        {
            // A null text throws NullReferenceException rather than returning 0, so check with
            // IsStringNullOrEmpty first when null is possible.
            return ((string)text).Length;
        }

        /// <summary>
        /// Both arguments are checked by String.Substring: SubstringOf("ABCDEF", 2, 3) returns
        /// "CDE". A startIndex plus length greater than the string length throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringOf(object text, int startIndex, int length)
        {
            return ((string)text).Substring(startIndex, length);
        }

        /// <summary>
        /// True when the named column holds DBNull in the row. A column name not in the row's table
        /// throws ArgumentException, and the name is cast to string, so a non-string name throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDataRowNull(object row, object columnName)
        {
            return ((System.Data.DataRow)row).IsNull((string)columnName);
        }

        /// <summary>
        /// Returns Basico boxed as object, with the same cast and null rules as
        /// GetTablaPDescripcio.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTablaPBasico(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.TablaP)target).Basico;
        }

        /// <summary>
        /// Uses the string inequality operator, which is an ordinal, case-sensitive comparison.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringNotEquals(object left, object right)
        {
            // "a" and "A" count as different, and so do null and "", which returns true. Two nulls
            // compare equal and return false.
            return (string)left != (string)right;
        }

        /// <summary>
        /// Sets ObjectId on a TablaN from an int; no check for zero or duplicates happens here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaNOid(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaN)target).ObjectId = value;
        }

        /// <summary>
        /// TablaN name setter with the usual string cast rules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaNNombre(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaN)target).Nombre = (string)value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetMarginsOfficeIndirect(object margins)
        {
            // Each GetMargins accessor reads one figure from PriceMargins, and the result is
            // copied into the TablaN setter that follows it: GetOfficeIndirect into Indirectos, GetFinancing
            // into Financia, Utilidad into Utilidad, GetAdditionalCharges into Otros, and GetFieldIndirect into
            // Indirecto2. A null margins throws NullReferenceException.
            return ((Budgeting.PriceMargins)margins).GetOfficeIndirect();
        }

        /// <summary>
        /// Stores the decimal read by GetMarginsOfficeIndirect into Indirectos as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaNIndirectos(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaN)target).Indirectos = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetMarginsFinancing(object margins)
        {
            return ((Budgeting.PriceMargins)margins).GetFinancing();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaNFinancia(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaN)target).Financia = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetMarginsUtilidad(object margins)
        {
            // Reads Utilidad as a property, unlike the other margin accessors, which call a method
            // on PriceMargins.
            return ((Budgeting.PriceMargins)margins).Utilidad;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaNUtilidad(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaN)target).Utilidad = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetMarginsAdditionalCharges(object margins)
        {
            return ((Budgeting.PriceMargins)margins).GetAdditionalCharges();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaNOtros(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaN)target).Otros = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetMarginsFieldIndirect(object margins)
        {
            return ((Budgeting.PriceMargins)margins).GetFieldIndirect();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaNIndirecto2(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaN)target).Indirecto2 = value;
        }

        /// <summary>
        /// Sets NOMBRE on a TablaJ with the same string cast rules as the other setters; TablaN's
        /// name setter is separate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJNombre(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).NOMBRE = (string)value;
        }

        /// <summary>
        /// Whitespace is not treated as empty: " " returns false, while null and "" return true. A
        /// non-string object throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsStringNullOrEmpty(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }

        /// <summary>
        /// Strict comparison: equal values return false, including values that differ only in
        /// scale, such as 2.0m and 2m.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DecimalGreaterThan(decimal left, decimal right)
        {
            return left > right;
        }

        /// <summary>
        /// MONEDA is assigned from the string cast and is not checked against any list of values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJMoneda(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).MONEDA = (string)value;
        }

        /// <summary>
        /// The TablaJ decimal setters from here through QINC each write one property as given.
        /// TOTAL and RENTA_HORA are not computed from the other fields here, so the caller supplies
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJCostoBase(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).COSTO_BASE = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJCostoLlan(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).COSTO_LLAN = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJVidaUtil(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).VIDA_UTIL = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJHorasAn(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).HORAS_AN = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJSeguro(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).SEGURO = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJTasaInter(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).TASA_INTER = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJMantenimie(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).MANTENIMIE = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJRescate(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).RESCATE = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJAlmacenaje(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).ALMACENAJE = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJOtros(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).OTROS = value;
        }

        /// <summary>
        /// TOTAL is stored as passed; setting the cost fields above does not update it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJTotal(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).TOTAL = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJRentaHora(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).RENTA_HORA = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJRinc(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).RINC = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJHainc(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).HAINC = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJVinc(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).VINC = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJIinc(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).IINC = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJSinc(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).SINC = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJQinc(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).QINC = value;
        }

        /// <summary>
        /// Microsoft.VisualBasic.Strings.Chr maps 65 to 'A'. Codes from 128 to 255 are mapped
        /// through the current culture's ANSI code page, so the result can vary by culture. Codes
        /// outside -32768 through 65535 throw ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char CharFromCode(int code)
        {
            return Microsoft.VisualBasic.Strings.Chr(code);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInvariantCulture()
        {
            // Returns the shared invariant CultureInfo boxed as object; callers must cast it back
            // to CultureInfo or IFormatProvider to use it for culture-independent parsing or
            // formatting.
            return System.Globalization.CultureInfo.InvariantCulture;
        }
    }
}
