namespace Exporter
{
    public partial class MemberAccessors
    {
        /// <summary>
        /// NoInlining keeps this accessor a separate call that the JIT never folds into its caller.
        /// Every accessor in this class carries the same attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object RunQuery(object target, object value)
        {
            // This runs QueryTable on the database client with the given string.
            // Call ConnectDatabase first so the client is connected. A target that is not a
            // DatabaseClient throws InvalidCastException.
            return ((global::Data.DatabaseClient)target).QueryTable((string)value);
        }

        /// <summary>
        /// The value must be a string or null, because the cast does not convert and a boxed number
        /// throws InvalidCastException. Pass numbers through FormatString or ConcatObjects first.
        /// Windows Forms controls belong to the thread that created their handle, so this wrapper
        /// has to run on that thread like any direct Text assignment.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlText(object target, object value)
        {
            ((System.Windows.Forms.Control)target).Text = (string)value;
        }

        /// <summary>
        /// Refresh invalidates the control and its children and repaints them at once instead of
        /// waiting for the message loop. Text set by SetControlText therefore shows even while the
        /// UI thread stays busy in a long-running loop. Each call costs a full synchronous repaint,
        /// so calling it once per row slows a large run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RefreshControl(object target)
        {
            ((System.Windows.Forms.Control)target).Refresh();
        }

        /// <summary>
        /// The name is looked up among the columns of the row's table, first as an exact match and
        /// then without regard to case. A row in the Deleted state throws
        /// DeletedRowInaccessibleException when read through this indexer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowField(object target, object value)
        {
            // A column name that is not in the table throws ArgumentException. A null cell comes
            // back as DBNull.Value, not null, so the string casts in the TablaP and TablaF setters
            // throw InvalidCastException on it.
            return ((System.Data.DataRow)target)[(string)value];
        }

        /// <summary>
        /// The token is resolved against the module that defines MemberAccessors, so only a type
        /// token from that same module names the intended type. A token that is not a valid type
        /// token in this module throws ArgumentOutOfRangeException. The handle it returns is meant
        /// for ToRuntimeType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle GetTypeHandleFromToken(int token)
        {
            return typeof(MemberAccessors).Module.ModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        /// <summary>
        /// Turns the handle from GetTypeHandleFromToken into a Type object, which AreTypesDifferent
        /// can then compare with another Type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type ToRuntimeType(System.RuntimeTypeHandle handle)
        {
            // A default, empty handle gives null rather than throwing.
            return System.Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// Two nulls give false, and a null against a real type gives true. A handle that
        /// ToRuntimeType turned into null therefore counts as different from any actual type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AreTypesDifferent(System.Type first, System.Type second)
        {
            // Runtime Type objects are unique per type, so reference inequality works as a
            // type-identity test here.
            return first != second;
        }

        /// <summary>
        /// Tamdis takes an int directly, so a database cell has to go through ToInt first. ToInt
        /// throws on DBNull before anything is written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTabla3Tamdis(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Tamdis = value;
        }

        /// <summary>
        /// Discan receives the value with no cast, so anything passes through unchanged,
        /// DBNull.Value and null included. The string setters of TablaP and TablaF throw on DBNull
        /// instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTabla3Discan(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Discan = value;
        }

        /// <summary>
        /// An empty stream throws SerializationException and a null stream throws
        /// ArgumentNullException. After a successful read the stream sits just past the graph it
        /// read, so a second call continues with the next serialized object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object DeserializeBinary(object target, object value)
        {
            // Deserialization reads from the stream's current position, so rewind a reused stream
            // before passing it in. The result is an untyped object graph that the caller must
            // cast.
            return ((System.Runtime.Serialization.Formatters.Binary.BinaryFormatter)target).Deserialize((System.IO.Stream)value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ToDouble(object target)
        {
            return System.Convert.ToDouble(target);
        }

        /// <summary>
        /// Oid is written as a plain int with no check, so zero or duplicate values are stored as
        /// given. GetTablaPOid reads the same property back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPOid(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Oid = value;
        }

        /// <summary>
        /// Prefijo is an int, like TablaF's Pref and Prefcomp. The value read through
        /// GetTablaPPrefijo can therefore go to those setters without conversion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPPrefijo(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Prefijo = value;
        }

        /// <summary>
        /// The string comes back typed as object, so it can go straight into ConcatStrings,
        /// ConcatObjects or StringsEqual, whose parameters are object. A null Nombre stays null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTablaPNombre(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.TablaP)target).Nombre;
        }

        /// <summary>
        /// The casts make this stricter than ConcatObjects: a boxed 12 as either argument throws
        /// InvalidCastException here, while ConcatObjects returns its text. Two nulls give the
        /// empty string, not null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object target, object value)
        {
            // Both arguments must be strings or null, and null is concatenated as empty. For
            // example, "P" plus null gives "P". DBNull throws InvalidCastException at the cast.
            return (string)target + (string)value;
        }

        /// <summary>
        /// A null is stored as null. Any other non-string value throws before the assignment, so
        /// the previous Nombre stays in place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPNombre(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Nombre = (string)value;
        }

        /// <summary>
        /// Unidad follows the same cast rule: strings and null pass, and anything else throws
        /// InvalidCastException with Unidad unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPUnidad(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Unidad = (string)value;
        }

        /// <summary>
        /// The cast does not convert, so a numeric value must become text first. For example,
        /// ConcatObjects(null, 5) gives "5", which can then be passed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPBasico(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Basico = (string)value;
        }

        /// <summary>
        /// Fsr_minimo is a string while Fsr is a decimal, so the two take different input types and
        /// go through different setters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPFsrMinimo(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Fsr_minimo = (string)value;
        }

        /// <summary>
        /// Precio has both a getter and a setter, so a caller can read the stored decimal, derive a
        /// new value and write it back. Decimal arithmetic keeps base-10 fractions exact: 0.1m plus
        /// 0.2m is exactly 0.3m.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetTablaPPrecio(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.TablaP)target).Precio;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPPrecio(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Precio = value;
        }

        /// <summary>
        /// Returns Fsr as stored; this wrapper does no rounding.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetTablaPFsr(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.TablaP)target).Fsr;
        }

        /// <summary>
        /// Writes Fsr exactly as passed, and zero or negative amounts are not rejected here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPFsr(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Fsr = value;
        }

        /// <summary>
        /// DateTime is a value type, so the caller gets a copy. Changing that copy does not touch
        /// TablaP until SetTablaPFecha writes it back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.DateTime GetTablaPFecha(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.TablaP)target).Fecha;
        }

        /// <summary>
        /// A value taken from GetNow carries Kind Local, and this setter stores it with no UTC
        /// conversion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPFecha(object target, System.DateTime value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Fecha = value;
        }

        /// <summary>
        /// Writes Materiales with no range check, so zero and negative amounts are stored
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPMateriales(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Materiales = value;
        }

        /// <summary>
        /// The property written is Mano_deo, whose name differs from the method's. Search by the
        /// property name when tracing where the value goes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPManoDeObra(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Mano_deo = value;
        }

        /// <summary>
        /// Writes Herramient as given, so any rounding has to happen before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPHerramienta(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Herramient = value;
        }

        /// <summary>
        /// Writes Equipo directly, with no check of its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPEquipo(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Equipo = value;
        }

        /// <summary>
        /// Marca1 through Marca6 each have their own setter with the same string cast. Filling all
        /// six takes six calls, and a null for any of them stores null rather than an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPMarca1(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Marca1 = (string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPMarca2(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Marca2 = (string)value;
        }

        /// <summary>
        /// Marca3 gets the same treatment: it stores the string reference or null, and throws for
        /// other types.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPMarca3(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Marca3 = (string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPMarca4(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Marca4 = (string)value;
        }

        /// <summary>
        /// Marca5 follows the same string-only rule as the other Marca setters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPMarca5(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Marca5 = (string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPMarca6(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Marca6 = (string)value;
        }

        /// <summary>
        /// Writes Descripcio, which is independent of Desccorta, set by SetTablaPDescripcionCorta.
        /// Neither field is derived from the other here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPDescripcion(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Descripcio = (string)value;
        }

        /// <summary>
        /// Comentario is stored whole, with no trimming or length check in this wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPComentario(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Comentario = (string)value;
        }

        /// <summary>
        /// Claveusuar takes a string or null, and a boxed number throws rather than being
        /// formatted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPClaveUsuario(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Claveusuar = (string)value;
        }

        /// <summary>
        /// Archifoto receives only the text. This wrapper opens no file and does not check that one
        /// exists.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPArchivoFoto(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Archifoto = (string)value;
        }

        /// <summary>
        /// Writes Acumulador as an absolute value. Nothing is added to the previous amount here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPAcumulador(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Acumulador = value;
        }

        /// <summary>
        /// Sal_base is a decimal, so an int source needs IntToDecimal, which turns 7 into 7m.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPSalarioBase(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Sal_base = value;
        }

        /// <summary>
        /// Punit is separate from Punitmn and Punitme, and each has its own setter. Setting one
        /// does not update the others.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPPrecioUnitario(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Punit = value;
        }

        /// <summary>
        /// Writes Auxiliares directly, with no check in the wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPAuxiliares(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Auxiliares = value;
        }

        /// <summary>
        /// Desccorta is stored without trimming or a length check in this wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPDescripcionCorta(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Desccorta = (string)value;
        }

        /// <summary>
        /// Totalmn has both a getter and a setter, unlike the Punit fields, which this class only
        /// writes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetTablaPTotalMn(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.TablaP)target).Totalmn;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPTotalMn(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Totalmn = value;
        }

        /// <summary>
        /// Returns Totalme unchanged. It is independent of Totalmn, and no conversion between the
        /// two happens here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetTablaPTotalMe(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.TablaP)target).Totalme;
        }

        /// <summary>
        /// Writes Totalme. The two totals must be set separately, because neither setter touches
        /// the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPTotalMe(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Totalme = value;
        }

        /// <summary>
        /// Catfsr takes a string or null, and other types throw InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPCategoriaFsr(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Catfsr = (string)value;
        }

        /// <summary>
        /// Ele_grupo is a string, unlike Ele_relbas, which is a decimal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPElementoGrupo(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Ele_grupo = (string)value;
        }

        /// <summary>
        /// Ele_refbas follows the same string cast as Ele_grupo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPElementoRefBase(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Ele_refbas = (string)value;
        }

        /// <summary>
        /// Ele_relbas is a decimal while the neighbouring Ele_grupo and Ele_refbas are strings, so
        /// this setter needs a converted number, not text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPElementoRelBase(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Ele_relbas = value;
        }

        /// <summary>
        /// Writes Punitmn only, with Punit and Punitme left as they were.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPPrecioUnitarioMn(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Punitmn = value;
        }

        /// <summary>
        /// Writes Punitme only, with the other two unit prices untouched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPPrecioUnitarioMe(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Punitme = value;
        }

        /// <summary>
        /// Writes TaxedSalary, so the method name and the property name do not match.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPSalarioGra(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).TaxedSalary = value;
        }

        /// <summary>
        /// Pbasemn can be read and written, so a caller can read it, adjust it and store it back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetTablaPPrecioBaseMn(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.TablaP)target).Pbasemn;
        }

        /// <summary>
        /// Writes Pbasemn as given, with no range check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPPrecioBaseMn(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Pbasemn = value;
        }

        /// <summary>
        /// ValueA to ValueF are six separate decimal properties, and each setter touches only its
        /// own field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPValueA(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).ValueA = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPValueB(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).ValueB = value;
        }

        /// <summary>
        /// ValueC is written without reference to ValueA or ValueB.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPValueC(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).ValueC = value;
        }

        /// <summary>
        /// Returns Pbaseme, which is independent of Pbasemn.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal GetTablaPPrecioBaseMe(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.TablaP)target).Pbaseme;
        }

        /// <summary>
        /// Writes Pbaseme, leaving Pbasemn unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPPrecioBaseMe(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Pbaseme = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPValueD(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).ValueD = value;
        }

        /// <summary>
        /// ValueE, like the other Value setters, stores the decimal as passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPValueE(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).ValueE = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPValueF(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).ValueF = value;
        }

        /// <summary>
        /// Writes Peso with no unit conversion or check in the wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPPeso(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Peso = value;
        }

        /// <summary>
        /// CtdMob is a decimal, so fractional quantities are kept exactly as passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPCantidadMob(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).CtdMob = value;
        }

        /// <summary>
        /// Wbs takes a string or null, and a boxed number throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPWbs(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Wbs = (string)value;
        }

        /// <summary>
        /// SetTablaPWbs1 writes WbsSecondary; there is no property called Wbs1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPWbs1(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).WbsSecondary = (string)value;
        }

        /// <summary>
        /// Clv_bdopus follows the same string cast as the other TablaP text setters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPClvBdopus(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Clv_bdopus = (string)value;
        }

        /// <summary>
        /// Clv_provee takes a string or null, and DBNull throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPClvProvee(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Clv_provee = (string)value;
        }

        /// <summary>
        /// The value arrives already typed as bool, so an object cell must be unboxed or converted
        /// by the caller before this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPPerSe(object target, bool value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Perse = value;
        }

        /// <summary>
        /// Porgen is written as a bool, the same as Perse.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaPPorGen(object target, bool value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaP)target).Porgen = value;
        }

        /// <summary>
        /// Returns whatever was last stored in Oid, whether through SetTablaPOid or by TablaP
        /// itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetTablaPOid(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.TablaP)target).Oid;
        }

        /// <summary>
        /// Pref is an int on TablaF, so a TablaP Prefijo from GetTablaPPrefijo fits it with no
        /// conversion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFPref(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Pref = value;
        }

        /// <summary>
        /// TablaF has its own Nombre, separate from TablaP's, and it takes the same string cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFNombre(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Nombre = (string)value;
        }

        /// <summary>
        /// Although it sits among the TablaF setters, this reads a TablaP. A TablaF target
        /// therefore throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetTablaPPrefijo(object target)
        {
            return ((Opus.Exportador2010.Cms.Domain.TablaP)target).Prefijo;
        }

        /// <summary>
        /// Prefcomp is a second int field on TablaF, separate from Pref.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFPrefComp(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Prefcomp = value;
        }

        /// <summary>
        /// Componente is written here and read back by GetTablaFComponente, and the value comes
        /// back unchanged, null included.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFComponente(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Componente = (string)value;
        }

        /// <summary>
        /// The result matches the decimal parameters of setters such as SetTablaFClaveNum and
        /// SetTablaFNoEle, so an int from ToInt can reach them through this call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal IntToDecimal(int number)
        {
            // The implicit widening from int to decimal is exact and never overflows, so 7 becomes
            // 7m.
            return number;
        }

        /// <summary>
        /// Clavenum is a decimal, so an int key has to pass through IntToDecimal first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFClaveNum(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Clavenum = value;
        }

        /// <summary>
        /// Writes Noele as given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFNoEle(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Noele = value;
        }

        /// <summary>
        /// Costo is stored without rounding, so the caller decides the precision.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFCosto(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Costo = value;
        }

        /// <summary>
        /// TablaF has its own Totalmn, written independently of TablaP's. Nothing here copies one
        /// into the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFTotalMn(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Totalmn = value;
        }

        /// <summary>
        /// Writes TablaF's Totalme only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFTotalMe(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Totalme = value;
        }

        /// <summary>
        /// Camporend takes a string or null, and other types throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFCampoRend(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Camporend = (string)value;
        }

        /// <summary>
        /// Tipoch follows the same string cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFTipoCh(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Tipoch = (string)value;
        }

        /// <summary>
        /// Importe, Importemn and Importeme are three separate decimals, and each setter writes
        /// only its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFImporte(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Importe = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFImporteMn(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Importemn = value;
        }

        /// <summary>
        /// Writes Importeme without reading the other amounts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFImporteMe(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Importeme = value;
        }

        /// <summary>
        /// Cantidad is stored as passed. Nothing here computes it from other fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFCantidad(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Cantidad = value;
        }

        /// <summary>
        /// Rendto is a separate decimal, and no value is computed from it or from Cantidad in this
        /// wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFRendto(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Rendto = value;
        }

        /// <summary>
        /// Expresion, Expresionm and Expresiono are three separate string properties. Each setter
        /// stores its text without parsing it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFExpresion(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Expresion = (string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFExpresionM(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Expresionm = (string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFExpresionO(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Expresiono = (string)value;
        }

        /// <summary>
        /// Tiporend takes a string or null, and DBNull throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFTipoRend(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Tiporend = (string)value;
        }

        /// <summary>
        /// Camporendm is independent of Camporend and Camporendo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFCampoRendM(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Camporendm = (string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFCampoRendO(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Camporendo = (string)value;
        }

        /// <summary>
        /// Darendim takes a bool, so the caller converts any cell value first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFDarEndim(object target, bool value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Darendim = value;
        }

        /// <summary>
        /// Memocad is stored as the given string reference, with no parsing or length check here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFMemoCad(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Memocad = (string)value;
        }

        /// <summary>
        /// Marcaaju is a bool, written like Darendim.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaFMarcaAju(object target, bool value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaF)target).Marcaaju = value;
        }

        /// <summary>
        /// Reads the same Componente that SetTablaFComponente writes and returns the string
        /// reference typed as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTablaFComponente(object target)
        {
            // The result comes back as object and is typically passed on to ConcatObjects or
            // StringsEqual.
            return ((Opus.Exportador2010.Cms.Domain.TablaF)target).Componente;
        }

        /// <summary>
        /// Two nulls give the empty string. DBNull.Value contributes its ToString, which is empty,
        /// so a null cell does not throw here as it does in ConcatStrings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object first, object second)
        {
            // string.Concat on objects treats null as empty and calls ToString on everything else.
            // For example, "A" and 12 give "A12", and "A" and null give "A".
            return string.Concat(first, second);
        }

        /// <summary>
        /// Returns the table's live row collection, not a copy, so rows added later show up in
        /// counts and enumeration through the same object. Its type fits GetCollectionCount,
        /// GetRowByIndex and GetCollectionEnumerator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDataTableRows(object target)
        {
            return ((System.Data.DataTable)target).Rows;
        }

        /// <summary>
        /// Count reflects the live collection, so a count taken before rows change goes stale and
        /// can drive an index loop past the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object target)
        {
            // Count is on the shared base class, so this accepts a DataRowCollection or a
            // DataColumnCollection alike. An empty table gives 0, and a loop driven by this count
            // then does nothing.
            return ((System.Data.InternalDataCollectionBase)target).Count;
        }

        /// <summary>
        /// The result, typed as object, is a DataRow that GetRowField and GetRowColumnByIndex
        /// accept. With a Count of 3 from GetCollectionCount, indexes 0, 1 and 2 cover every row,
        /// and 3 throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowByIndex(object target, int index)
        {
            // Valid indexes run from 0 to Count minus one. Anything outside that range throws
            // IndexOutOfRangeException.
            return ((System.Data.DataRowCollection)target)[index];
        }

        /// <summary>
        /// Null gives 0 rather than throwing. A string is parsed as an integer with the current
        /// culture, so "2.5" throws FormatException even though the number 2.5 converts to 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ToInt(object target)
        {
            // Convert.ToInt32 rounds fractional values to the nearest even integer, so 2.5 becomes
            // 2 and 3.5 becomes 4. Values outside the Int32 range throw OverflowException, and
            // DBNull.Value throws InvalidCastException.
            return System.Convert.ToInt32(target);
        }

        /// <summary>
        /// Numbers are formatted with the current culture, so 1.5 gives "Item 1,5" where the comma
        /// is the decimal separator. A null format throws ArgumentNullException, and a literal
        /// brace has to be doubled, as in "{{0}}".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object FormatString(object format, object argument)
        {
            // Only the {0} placeholder is filled. A format that refers to {1} throws
            // FormatException, and a null argument formats as empty. For example, "Item {0}" with
            // 5 gives "Item 5".
            return string.Format((string)format, argument);
        }

        /// <summary>
        /// The Kind is Local, and every call reads the clock again, so two calls in the same run
        /// can return different values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.DateTime GetNow()
        {
            // This is local machine time, not UTC, so stored dates follow the machine's time zone.
            return System.DateTime.Now;
        }

        /// <summary>
        /// Because the cast is to the shared base class, a DataColumnCollection works here as well.
        /// For the row collection from GetDataTableRows, each item is a DataRow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object target)
        {
            // The enumerator starts before the first row. MoveNextEnumerator must return true
            // before GetCurrent is read.
            return ((System.Data.InternalDataCollectionBase)target).GetEnumerator();
        }

        /// <summary>
        /// Reading Current twice without calling MoveNextEnumerator in between returns the same
        /// item, so it can be read more than once per step.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrent(object target)
        {
            // Reading Current before the first MoveNext, or after MoveNext has returned false,
            // throws InvalidOperationException.
            return ((System.Collections.IEnumerator)target).Current;
        }

        /// <summary>
        /// Indexes follow the column ordinals of the row's table. Unlike GetRowField, no name
        /// lookup happens, so renaming a column does not affect the result, but reordering the
        /// columns does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowColumnByIndex(object target, int index)
        {
            // The index must lie between 0 and the column count minus one, otherwise
            // IndexOutOfRangeException is thrown. Null cells return DBNull.Value.
            return ((System.Data.DataRow)target)[index];
        }

        /// <summary>
        /// The casts make the compiler choose string equality, which compares contents. Two object
        /// operands would be compared as references instead, and equal text held in different
        /// instances would then count as unequal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringsEqual(object first, object second)
        {
            // This is an ordinal, case-sensitive comparison. Two nulls compare equal, and null
            // never equals the empty string. A non-string argument, DBNull included, throws
            // InvalidCastException.
            return (string)first == (string)second;
        }

        /// <summary>
        /// Passes the amount to SetOfficeIndirect unchanged, so any checking or storage is decided
        /// inside PriceMargins.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMarginsOfficeIndirect(object target, decimal amount)
        {
            ((global::Budgeting.PriceMargins)target).SetOfficeIndirect(amount);
        }

        /// <summary>
        /// Passes the amount to SetFieldIndirect unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMarginsFieldIndirect(object target, decimal amount)
        {
            ((global::Budgeting.PriceMargins)target).SetFieldIndirect(amount);
        }

        /// <summary>
        /// Passes the amount to SetFinancing unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMarginsFinancing(object target, decimal amount)
        {
            ((global::Budgeting.PriceMargins)target).SetFinancing(amount);
        }

        /// <summary>
        /// Utilidad is assigned as a property, while the other margin amounts go through Set
        /// methods. Only the property setter of Utilidad runs on this path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetUtilidad(object target, decimal amount)
        {
            ((global::Budgeting.PriceMargins)target).Utilidad = amount;
        }

        /// <summary>
        /// Passes the amount to SetAdditionalCharges unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMarginsAdditionalCharges(object target, decimal amount)
        {
            ((global::Budgeting.PriceMargins)target).SetAdditionalCharges(amount);
        }

        /// <summary>
        /// A full walk calls GetCollectionEnumerator once, then MoveNextEnumerator before every
        /// GetCurrent, and stops at the first false. For a table with 2 rows the results are true,
        /// true, false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool MoveNextEnumerator(object target)
        {
            // The return value is false once the rows are exhausted, and on the very first call
            // for an empty table. If rows are added or removed during the walk, the next call
            // throws.
            return ((System.Collections.IEnumerator)target).MoveNext();
        }

        /// <summary>
        /// The target must implement IDisposable, or the cast throws InvalidCastException. Using
        /// the object after disposing it can fail, so call this only after its last use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object target)
        {
            ((System.IDisposable)target).Dispose();
        }

        /// <summary>
        /// This opens the database client's connection with the given string. It
        /// has to run before any RunQuery on the same client.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ConnectDatabase(object target, object value)
        {
            ((global::Data.DatabaseClient)target).Connect((string)value);
        }

        /// <summary>
        /// This disconnects the database client. Queries made through
        /// RunQuery after this point have no open connection to use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisconnectDatabase(object target)
        {
            ((global::Data.DatabaseClient)target).Disconnect();
        }

        /// <summary>
        /// VERSION is a decimal, so an int version needs IntToDecimal first, which turns 7 into 7m.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTablaCVersion(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.TablaC)target).VERSION = value;
        }
    }
}
