/*
 * Static accessors that each read or write one property of the TablaJ, TablaA, TablaN, Tabla3,
 * Tabla1 and TablaP records, plus small helpers for turning text into numbers, for reflection
 * property access, and for driving a Dbf.CommandRunner through an OLE DB command. Every record
 * accessor takes its record as object and casts it, so passing the wrong record type fails with
 * InvalidCastException at run time rather than at compile time. Tabla1 and TablaP appear only
 * through getters, whose return types line up with some Tabla3 and TablaA setter parameters, so a
 * caller can hand a read value straight to a write. The helpers hold no state: the caller keeps
 * the runner and command objects and passes them through open, command setup, execution and close.
 * Each method carries NoInlining, so the JIT keeps every one as a separate call.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Exporter
{
    public partial class MemberAccessors
    {
        /// <summary>
        /// The value arrives as object and is cast to string: null passes through as null, and any
        /// other non-string type throws InvalidCastException. The target must be a TablaJ; a null
        /// target fails with NullReferenceException on the assignment. The same two rules apply to
        /// every object-typed string setter in this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJValor(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).VALOR = (string)value;
        }
        /// <summary>
        /// Decimal setters take a typed decimal, so text from a source row must first go through
        /// ParseDecimal or a similar conversion. No range or sign check happens here, and zero or
        /// negative amounts are handed to the property unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJInacTotal(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).INAC_TOTAL = value;
        }
        /// <summary>
        /// Takes a typed int, so a boxed value or text must be unboxed or run through ParseInt by
        /// the caller first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJMotor(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).MOTOR = value;
        }
        /// <summary>
        /// This is the only getter on TablaJ in this class, so MOTOR is the one TablaJ field that
        /// can be read back through these accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTablaJMotor(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.TablaJ)target).MOTOR;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJOtro(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).OTRO = (string)value;
        }
        /// <summary>
        /// The decimal setters from here through SetTablaJCPiez each write exactly one TablaJ
        /// property. None of them derives one value from another, so any totals or costs must
        /// already have been computed by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJVeLlantas(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).VE_LLANTAS = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJPotencia(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).POTENCIA = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJFacOpera(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).FAC_OPERA = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJPotencial(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).POTENCIAL = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJCoefComb(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).COEF_COMB = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJCapCarter(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).CAP_CARTER = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJTCambio(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).T_CAMBIO = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJCoefAceit(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).COEF_ACEIT = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJCCombusti(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).C_COMBUSTI = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJCLubricant(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).C_LUBRICAN = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJCLlantas(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).C_LLANTAS = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJCostoTotalIn(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).COSTOTOTIN = value;
        }
        /// <summary>
        /// The method name and the property differ: Ver96 writes the Revision property, so search
        /// by property name when tracing where Revision is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJVer96(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).Revision = (string)value;
        }
        /// <summary>
        /// SalGra writes GrossSalary; the accessor name does not match the property name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJSalGra(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).GrossSalary = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJEspeTotal(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).ESPE_TOTAL = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJCostoTotalEs(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).COSTOTOTES = value;
        }
        /// <summary>
        /// NUM_LLANTA is an int, unlike the neighbouring decimal tyre fields, so a value with a
        /// fractional part must be converted before it is passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJNumLlanta(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).NUM_LLANTA = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJHorasJor(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).HORAS_JOR = value;
        }
        /// <summary>
        /// PLub writes LubricantPrice, while PComb and PLlan below write P_comb and P_llan under
        /// names close to their own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJPLub(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).LubricantPrice = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJPComb(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).P_comb = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJPLlan(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).P_llan = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJCostoBaso(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).Costo_baso = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJCostoLlao(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).Costo_llao = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJMesesAno(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).Meses_ano = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJCapins(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).Capins = value;
        }
        /// <summary>
        /// Grupo is an int, so a text group code must be converted with ParseInt first; a
        /// leading-zero code such as "007" arrives as 7.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJGrupo(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).Grupo = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJCostoPiez(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).Costo_piez = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJCostoPieo(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).Costo_pieo = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJVePiez(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).Ve_piez = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaJCPiez(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaJ)target).C_piez = value;
        }
        /// <summary>
        /// The object is cast to string and parsed with the current culture's number format. A null
        /// string yields 0 rather than an exception. Non-numeric text throws FormatException, and
        /// values beyond decimal's range throw OverflowException. Because group separators are
        /// accepted, a culture whose group separator is '.' reads "12.5" as 125, while an
        /// invariant-style culture reads it as 12.5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal ParseDecimal(object text)
        {
            return Convert.ToDecimal((string)text);
        }
        /// <summary>
        /// Uses integer parsing in the current culture: surrounding whitespace and a leading sign
        /// are allowed, so " -42 " gives -42. Null gives 0. Text with a decimal point such as
        /// "12.5" throws FormatException, and "3000000000" throws OverflowException because it
        /// exceeds Int32.MaxValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt(object text)
        {
            return Convert.ToInt32((string)text);
        }
        /// <summary>
        /// Zero maps to false and any other value maps to true, so 1, -1 and 2 all give true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ToBool(int value)
        {
            return Convert.ToBoolean(value);
        }
        /// <summary>
        /// Works for any MemberInfo, including the PropertyInfo objects passed to the property
        /// helpers below. The name is returned boxed as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMemberName(object member)
        {
            return ((MemberInfo)member).Name;
        }
        /// <summary>
        /// Lowering uses the current culture, so results can differ between cultures for some
        /// letters; under a Turkish culture, for example, "I" lowers to a dotless i. A null or
        /// non-string argument throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToLowerText(object text)
        {
            return ((string)text).ToLower();
        }
        /// <summary>
        /// Pass null as index for an ordinary property; for an indexer, index must hold one
        /// argument per indexer parameter, or TargetParameterCountException is thrown. An exception
        /// raised inside the property getter surfaces wrapped in TargetInvocationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPropertyValue(object property, object target, object index)
        {
            return ((PropertyInfo)property).GetValue(target, (object[])index);
        }
        /// <summary>
        /// The value must already match the property type, because reflection does not convert
        /// between unrelated types: a boxed int set on a string property throws ArgumentException.
        /// The index follows the same rule as in GetPropertyValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPropertyValue(object property, object target, object value, object index)
        {
            ((PropertyInfo)property).SetValue(target, value, (object[])index);
        }
        /// <summary>
        /// Starts the runner sequence: the text is handed to Abrir_Conexion, and the same runner
        /// instance must then be used for GetRunnerCommand, ExecuteRunnerCommand and
        /// CloseRunnerConnection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenRunnerConnection(object runner, object text)
        {
            ((Dbf.CommandRunner)runner).Abrir_Conexion((string)text);
        }
        /// <summary>
        /// Returns whatever ObtenerComando gives back, typed as object. Later helpers cast it to
        /// OleDbCommand, so it must be that type for parameter setup and execution to succeed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRunnerCommand(object runner)
        {
            return ((Dbf.CommandRunner)runner).ObtenerComando();
        }
        /// <summary>
        /// The cast here is to the base DbCommand, so this step alone accepts any provider's
        /// command. The narrower OleDbCommand casts come in GetCommandParameters and
        /// ExecuteRunnerCommand.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCommandText(object command, object text)
        {
            ((DbCommand)command).CommandText = (string)text;
        }
        /// <summary>
        /// Returns the live parameter collection of the command, not a copy, so parameters added
        /// through AddCommandParameter become part of this command.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCommandParameters(object command)
        {
            return ((OleDbCommand)command).Parameters;
        }
        /// <summary>
        /// OLE DB binds text-command parameters by position to '?' placeholders rather than by
        /// name. Parameters must therefore be added in the same order as the placeholders in the
        /// command text; the name only labels the parameter. Returns the created OleDbParameter as
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddCommandParameter(object parameters, object name, object value)
        {
            return ((OleDbParameterCollection)parameters).AddWithValue((string)name, value);
        }
        /// <summary>
        /// Runs the prepared command through the runner's EjecutarComando. The command text and all
        /// parameters must be in place before this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExecuteRunnerCommand(object runner, object command)
        {
            ((Dbf.CommandRunner)runner).EjecutarComando((OleDbCommand)command);
        }
        /// <summary>
        /// Ends the sequence. Nothing here guarantees the call on failure, so a caller that needs
        /// the connection closed after an exception must call this from its own finally block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseRunnerConnection(object runner)
        {
            ((Dbf.CommandRunner)runner).Cerrar_Conexion();
        }
        /// <summary>
        /// Tabla1 values are exposed only through getters in this class. Pre_iduni is returned as
        /// int, which matches the int parameter of SetTablaAIduni and SetTabla3PreIdun.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTabla1PreIduni(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.Tabla1)target).Pre_iduni;
        }
        /// <summary>
        /// Takes a typed int and does no lookup or uniqueness check here; duplicate Iduni values
        /// are passed to the property unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaAIduni(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaA)target).Iduni = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaAFamilia(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaA)target).Familia = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaACostodir(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaA)target).Costodir = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaAPrecio(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaA)target).Precio = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaAUnidad(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaA)target).Unidad = (string)value;
        }
        /// <summary>
        /// PreComment is returned as object, so it can go straight into an object-typed string
        /// setter as long as it holds a string or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTabla1PreCom(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.Tabla1)target).PreComment;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaANombre(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaA)target).Nombre = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaADesc(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaA)target).Desc = (string)value;
        }
        /// <summary>
        /// Pre_wbs is stored as text; no structure or format is checked by this accessor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaAPreWbs(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaA)target).Pre_wbs = (string)value;
        }
        /// <summary>
        /// Preciomn and Preciome below are two independent decimal setters. Neither is derived from
        /// the other here, so each must be set explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaAPreciomn(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaA)target).Preciomn = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaAPreciome(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaA)target).Preciome = value;
        }
        /// <summary>
        /// Reads back the Desc value, typed as object, for example to derive text for Desccorta.
        /// Any such shortening happens in the caller, not here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTablaADesc(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.TablaA)target).Desc;
        }
        /// <summary>
        /// Any string length is passed to Desccorta unchanged; this accessor does no truncation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaADesccorta(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaA)target).Desccorta = (string)value;
        }
        /// <summary>
        /// This is the only TablaN accessor in this class. It writes Rendmto as a decimal with no
        /// range check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTablaNRendmto(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaN)target).Rendmto = value;
        }
        /// <summary>
        /// PreId returns int, matching the int parameter of SetTabla3Id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTabla1PreId(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.Tabla1)target).PreId;
        }
        /// <summary>
        /// Id and Idunico (next) are separate int properties, and neither setter fills in the
        /// other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Id(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Id = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Idunico(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Idunico = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Frente(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Frente = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Descripcio(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Descripcio = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Visto(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Visto = (string)value;
        }
        /// <summary>
        /// Pre_nivel is an int, but SetTabla3Nivel casts its value to string. A boxed int passed
        /// there throws InvalidCastException, so the level must be converted to text first (5
        /// becomes "5").
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTabla1PreNivel(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.Tabla1)target).Pre_nivel;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Nivel(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Nivel = (string)value;
        }
        /// <summary>
        /// DateTime setters assign the struct as given, including its Kind, and apply no time-zone
        /// adjustment or range check. A default value arrives as DateTime.MinValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3FechAux(object target, DateTime value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).FechAux = value;
        }
        /// <summary>
        /// Pre_signo is returned as object and can be passed directly to SetTabla3Signo if it holds
        /// a string or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTabla1PreSigno(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.Tabla1)target).Pre_signo;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Signo(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Signo = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Nombre(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Nombre = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Numcal(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Numcal = (string)value;
        }
        /// <summary>
        /// PreVolume returns a decimal, which matches SetTabla3Cantidad, so no conversion is needed
        /// between the two.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static decimal GetTabla1PreVol(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.Tabla1)target).PreVolume;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Cantidad(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Cantidad = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Avanzado(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Avanzado = value;
        }
        /// <summary>
        /// Fini and Fter (next) are set independently, and nothing here checks that the start is on
        /// or before the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Fini(object target, DateTime value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Fini = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Fter(object target, DateTime value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Fter = value;
        }
        /// <summary>
        /// Hini and Hter hold hours as ints separate from the Fini and Fter dates; no range such as
        /// 0 to 23 is enforced by these accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Hini(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Hini = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Hter(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Hter = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Cadura(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Cadura = (string)value;
        }
        /// <summary>
        /// PreType returns int and is the only type code in this class exposed this way; none of
        /// the setters shown here takes it directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTabla1PreTip(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.Tabla1)target).PreType;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Asignado(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Asignado = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Claveusuar(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Claveusuar = (string)value;
        }
        /// <summary>
        /// This is the only TablaP accessor here. Unidad is returned as object and fits
        /// SetTabla3Unidad or SetTablaAUnidad, which cast it to string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTablaPUnidad(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.TablaP)target).Unidad;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Unidad(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Unidad = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Uniasig(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Uniasig = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Rendi(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Rendi = value;
        }
        /// <summary>
        /// PreCharacteristic1 is returned as object, so the caller decides which string setter
        /// receives it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTabla1PreCar1(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.Tabla1)target).PreCharacteristic1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Comenta(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Comenta = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Costo(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Costo = value;
        }
        /// <summary>
        /// Horaux, Hollibre and Holtotal are independent int setters; Holtotal is not computed from
        /// the other two here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Horaux(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Horaux = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Hollibre(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Hollibre = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Holtotal(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Holtotal = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Marca1(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Marca1 = (string)value;
        }
        /// <summary>
        /// Pre_idun takes an int, matching the type returned by GetTabla1PreIduni.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3PreIdun(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Pre_idun = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Archifoto(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Archifoto = (string)value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Mulvol(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Mulvol = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Selcont(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Selcont = (string)value;
        }
        /// <summary>
        /// Remcontrat takes a decimal with no check on sign or range here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Remcontrat(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Remcontrat = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Canoprop(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Canoprop = (string)value;
        }
        /// <summary>
        /// Asigacum and Asigacumon (next) are separate accumulated values. Each is written on its
        /// own and neither is derived from the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Asigacum(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Asigacum = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Asigacumon(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Asigacumon = value;
        }
        /// <summary>
        /// The four Avan setters come as volume and amount pairs, one pair each for est and con.
        /// All four must be set separately, because none is computed from another.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Avanestvol(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Avanestvol = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Avanestmon(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Avanestmon = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Avanconvol(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Avanconvol = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Avanconmon(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Avanconmon = value;
        }
        /// <summary>
        /// The date and the hour of each advance are separate fields: Fechavaest pairs with
        /// Horavaest, and Fechavacon with Horavacon. Setting one does not update the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Fechavaest(object target, DateTime value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Fechavaest = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Horavaest(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Horavaest = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Fechavacon(object target, DateTime value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Fechavacon = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Horavacon(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Horavacon = value;
        }
        /// <summary>
        /// Cantidadc and Costopac (next) are written independently; no cost is multiplied out from
        /// the quantity here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Cantidadc(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Cantidadc = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Costopac(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Costopac = value;
        }
        /// <summary>
        /// Pagado is the last Tabla3 setter. Like the rest, it stores the decimal exactly as
        /// passed, with no comparison against Costo or Costopac.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabla3Pagado(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Pagado = value;
        }
    }
}
