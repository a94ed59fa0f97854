/*
 * Gives object-typed access to domain entities, ADO.NET tables, strings and message boxes, and
 * writes an object's property values into a database table one column at a time. The setters cast
 * their target to Tabla3 and assign one property each, while the getters read single properties
 * from Tabla1, TablaP or Tabla3. Small filter classes hold an expected Oid, ObjectId or name and
 * compare items against it, and AmountDistributor turns amounts into ratios against a stored unit
 * price. TableExportContext walks the public properties of a source object and keeps those whose
 * names are DataTable columns. For each non-null value it builds, runs and then resets a
 * one-parameter UPDATE on a shared OleDbCommand. Every helper is marked NoInlining, so the JIT
 * keeps each one as a separate call.
 */
#region

using System;
using System.Reflection;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

using System.Linq;

using System.Data.OleDb;
using DevExpress.XtraEditors;

#endregion

namespace Exporter
{
    public partial class MemberAccessors
    {
        #region Ser data

        /// <summary>
        /// Each setter in this group casts target to Tabla3 before assigning, so passing any other
        /// type throws InvalidCastException and nothing is written. The value already arrives as a
        /// decimal, so no conversion happens here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCextra(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Cextra = value;
        }

        /// <summary>
        /// Same pattern as SetCextra: the decimal is stored unchanged into Simporest, with no
        /// rounding or range check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSimporest(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Simporest = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSimporprog(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Simporprog = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAsigacu2(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Asigacu2 = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAsigacumo2(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Asigacumo2 = value;
        }

        /// <summary>
        /// Integer setters take an int directly, so a caller holding a boxed value has to unbox it
        /// first. The value is stored as given, with no bounds check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPosx(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Posx = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPosy(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Posy = value;
        }

        /// <summary>
        /// The method name drops the underscore of the Num_Suc property it writes, which matters
        /// when searching for writers of that property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetNumSuc(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Num_Suc = value;
        }

        /// <summary>
        /// String setters take object and cast it with (string). Null is stored as null, while any
        /// non-string object, such as a boxed number, throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPosusu(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Posusu = (string)value;
        }

        /// <summary>
        /// Getters return object, so value-type properties come back boxed. This one reads from a
        /// Tabla1 instance, not from the Tabla3 type the setters write.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPreWbs(object source)
        {
            return ((Opus.Exportador2010.Cms.Domain.Tabla1)source).PreWbs;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWbs(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Wbs = (string)value;
        }

        /// <summary>
        /// Reads Desccorta from TablaP. SetDesccorta below writes a property of the same name on
        /// Tabla3, so a value read here can be passed straight to it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDesccorta(object source)
        {
            return ((Opus.Exportador2010.Cms.Domain.TablaP)source).Desccorta;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDesccorta(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Desccorta = (string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTiporen(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Tiporen = (string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetWbspad(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Wbspad = (string)value;
        }

        /// <summary>
        /// Mini, Sini, Mter, Ster and the int setters that follow each store one int on Tabla3 on
        /// their own. None of them checks or adjusts another field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMini(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Mini = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSini(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Sini = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMter(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Mter = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSter(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Ster = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMinaux(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Minaux = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSegaux(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Segaux = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMinavaest(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Minavaest = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSegavaest(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Segavaest = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMinavacon(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Minavacon = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSegavacon(object target, int value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Segavacon = value;
        }

        /// <summary>
        /// Unlike the int setters just before it, this stores a decimal, so fractional values are
        /// kept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetDiastrab(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Diastrab = value;
        }

        /// <summary>
        /// Follows the string-cast rule of SetPosusu: null passes through, and a non-string value
        /// throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCcostos(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Ccostos = (string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCola(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Cola = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetColb(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Colb = value;
        }

        /// <summary>
        /// From here the method names are short forms of longer property names, such as SetBacC
        /// writing BudgetAtCompletion and SetEvC writing EarnedValue. Trace writes by the property
        /// name, not the method name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBacC(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).BudgetAtCompletion = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetProgctrlC(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Progctrl_c = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEvC(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).EarnedValue = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAc2C(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).ActualCost2 = value;
        }

        /// <summary>
        /// The index values are stored exactly as supplied. Nothing here derives them from the
        /// earned value or cost fields set nearby.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSpi2C(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).SchedulePerformanceIndex2 = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCpi2C(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).CostPerformanceIndex2 = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEtc2C(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).EstimateToComplete2 = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEac2C(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).EstimateAtCompletion2 = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetVac2C(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).VarianceAtCompletion2 = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetProyecto(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Proyecto = (string)value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTarea(object target, object value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Tarea = (string)value;
        }

        /// <summary>
        /// Totaladi and Totalded are written independently, and neither setter computes one from
        /// the other.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTotaladi(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Totaladi = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTotalded(object target, decimal value)
        {
            ((Opus.Exportador2010.Cms.Domain.Tabla3)target).Totalded = value;
        }

        /// <summary>
        /// Unlike GetPreWbs and GetDesccorta, this getter reads from Tabla3, the same type the
        /// setters write.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetNombre(object source)
        {
            return ((Opus.Exportador2010.Cms.Domain.Tabla3)source).Nombre;
        }

        #endregion

        /// <summary>
        /// Returns the CLR DataType of a DataColumn. The argument must be a DataColumn or the cast
        /// throws. TableExportContext keeps its own equivalent helper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Type GetColumnType(object column)
        {
            return ((System.Data.DataColumn)column).DataType;
        }

        /// <summary>
        /// Casts to string and returns whatever StringHashing.ComputeStringHash gives for it, as a
        /// uint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static uint GetStringHash(object text)
        {
            return StringHashing.ComputeStringHash((string)text);
        }

        /// <summary>
        /// Returns the product name that Windows Forms reads from the running application's
        /// assembly metadata.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetProductName()
        {
            return System.Windows.Forms.Application.ProductName;
        }

        /// <summary>
        /// Shows a DevExpress XtraMessageBox, blocks until the user closes it, and returns the
        /// pressed button as a DialogResult. Text and caption must be strings or null, or the casts
        /// throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowMessage(object text, object caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
        {
            return XtraMessageBox.Show((string)text, (string)caption, buttons, icon);
        }

        /// <summary>
        /// Returns the DataTable that owns the row. For a row made by NewRow but not yet added,
        /// this is still the table that created it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRowTable(object row)
        {
            return ((System.Data.DataRow)row).Table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTableColumns(object table)
        {
            return ((System.Data.DataTable)table).Columns;
        }

        /// <summary>
        /// Calling this first avoids the ArgumentException that SetRowValue raises when the column
        /// name is absent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ColumnExists(object columns, object name)
        {
            return ((System.Data.DataColumnCollection)columns).Contains((string)name);
        }

        /// <summary>
        /// String.EndsWith(string) compares using the current culture. A null text throws
        /// NullReferenceException, and a null suffix throws ArgumentNullException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool EndsWithText(object text, object suffix)
        {
            return ((string)text).EndsWith((string)suffix);
        }

        /// <summary>
        /// Instance Equals compares ordinally and is case-sensitive. A null text throws
        /// NullReferenceException, while a null other simply returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool TextEquals(object text, object other)
        {
            return ((string)text).Equals((string)other);
        }

        /// <summary>
        /// Assigns through the DataRow name indexer. An unknown column name throws
        /// ArgumentException, and a value the column cannot convert to its DataType is rejected
        /// with an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRowValue(object row, object columnName, object value)
        {
            ((System.Data.DataRow)row)[(string)columnName] = value;
        }

        /// <summary>
        /// Holds one Oid so that MatchesOid can be used as a predicate over TablaP items. Set
        /// ExpectedOid before the first call: an unset field is 0 and would match items whose Oid
        /// is 0.
        /// </summary>
        private sealed class TablaPOidFilter
        {
            public int ExpectedOid;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool MatchesOid(Opus.Exportador2010.Cms.Domain.TablaP p)
            {
                // Exact integer equality: with ExpectedOid 12, only items whose Oid is 12 match.
                return GetOid(p) == ExpectedOid;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetOid(object item)
            {
                return ((Opus.Exportador2010.Cms.Domain.TablaP)item).Oid;
            }
        }

        /// <summary>
        /// Performs the same Oid comparison as TablaPOidFilter, but keeps its own ExpectedOid in a
        /// separate instance.
        /// </summary>
        private sealed class TablaPOidFilterAlt
        {
            public int ExpectedOid;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool MatchesOid(Opus.Exportador2010.Cms.Domain.TablaP p)
            {
                return GetOid(p) == ExpectedOid;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetOid(object item)
            {
                return ((Opus.Exportador2010.Cms.Domain.TablaP)item).Oid;
            }
        }

        /// <summary>
        /// Matches TablaP items whose Nombre equals the clave field.
        /// </summary>
        private sealed class TablaPNameFilter
        {
            public string clave;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool MatchesName(Opus.Exportador2010.Cms.Domain.TablaP p)
            {
                // String == is ordinal and case-sensitive, so clave "Obra" does not match "obra".
                // A null clave matches only items whose Nombre is null.
                return NamesEqual(GetName(p), clave);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetName(object item)
            {
                return ((Opus.Exportador2010.Cms.Domain.TablaP)item).Nombre;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool NamesEqual(object first, object second)
            {
                return (string)first == (string)second;
            }
        }

        /// <summary>
        /// Unlike the TablaP filters, this reads ObjectId rather than Oid, on Tabla1 items.
        /// </summary>
        private sealed class Tabla1OidFilter
        {
            public int ExpectedOid;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool MatchesOid(Opus.Exportador2010.Cms.Domain.Tabla1 u)
            {
                return GetOid(u) == ExpectedOid;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetOid(object item)
            {
                return ((Opus.Exportador2010.Cms.Domain.Tabla1)item).ObjectId;
            }
        }

        /// <summary>
        /// Applies the same ObjectId equality as Tabla1OidFilter, but to TablaN items.
        /// </summary>
        private sealed class TablaNOidFilter
        {
            public int ExpectedOid;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool MatchesOid(Opus.Exportador2010.Cms.Domain.TablaN n)
            {
                return GetOid(n) == ExpectedOid;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static int GetOid(object item)
            {
                return ((Opus.Exportador2010.Cms.Domain.TablaN)item).ObjectId;
            }
        }

        /// <summary>
        /// Turns each amount into a count of units at precioUnitario and appends it to
        /// distribuciones. The list must be non-null before the first call, and entries keep the
        /// order of the calls.
        /// </summary>
        private sealed class AmountDistributor
        {
            public List<double> distribuciones;
            public double precioUnitario;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void Distribute(decimal monto)
            {
                // An amount of 150 with precioUnitario 50 appends 3.0. Because the division is
                // done in double, a zero price appends an infinity, or NaN when the amount is also
                // zero, instead of throwing.
                distribuciones.Add(ToDouble(monto) / precioUnitario);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static double ToDouble(decimal amount)
            {
                // The explicit decimal-to-double conversion rounds to the nearest double, so
                // amounts with many significant digits can lose precision before the division.
                return (double)amount;
            }
        }

        /// <summary>
        /// Bundles what BuildUpdateCommand needs: the DataTable whose schema decides which
        /// properties are written, the destination table name, a reused OleDbCommand, the type
        /// mapper, and the runner that executes each command.
        /// </summary>
        private sealed class TableExportContext
        {
            /// <summary>
            /// Only its schema is used: column names select the properties, and column DataTypes
            /// give the parameter types. Rows are not read.
            /// </summary>
            public DataTable dataTable;

            /// <summary>
            /// Receives property-name to column-type-name pairs for matched properties whose types
            /// differ. It must be non-null whenever such a mismatch occurs.
            /// </summary>
            public IDictionary<string, string> noMatch;
            /// <summary>
            /// Shared by every property. Its text is overwritten at the start of each write, and
            /// its text and parameters are cleared after each property that passes the column
            /// check.
            /// </summary>
            public OleDbCommand cmd;
            /// <summary>
            /// Inserted between single quotes by FormatText when each UPDATE is built.
            /// </summary>
            public string tableName;
            /// <summary>
            /// Supplies GetOleDbType, which maps a DataColumn to the OleDbType used for its
            /// parameter.
            /// </summary>
            public MemberAccessors TypeMapper;
            /// <summary>
            /// Each built command is handed to this runner through EjecutarComando.
            /// </summary>
            public Dbf.CommandRunner opusOleDbConnection;

            /// <summary>
            /// For each public property of source that has a same-named column, records any type
            /// mismatch, then runs a single UPDATE that sets that one column if the value is
            /// non-null. Parameters are cleared only after handling a property, so a command passed
            /// in with parameters already attached carries them into the first UPDATE.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void BuildUpdateCommand(object source)
            {
                // GetProperties returns public instance and static properties of the runtime type
                // in no guaranteed order, so the sequence of UPDATEs can vary between runs.
                PropertyInfo[] properties = source.GetType().GetProperties();

                for (int index = 0; index < properties.Length; index++)
                {
                    PropertyInfo property = properties[index];

                    // Properties without a matching column are skipped before any command work.
                    // This path bypasses the reset at the end of the loop, which leaves the
                    // command unchanged because nothing was added.
                    if (!ColumnExists(GetColumns(dataTable), GetName(property)))
                    {
                        continue;
                    }

                    // Types are compared by FullName text. A decimal property ("System.Decimal")
                    // differs from a Double column ("System.Double"), and a Nullable<int> property
                    // differs from an Int32 column because the nullable FullName is a longer
                    // generic name.
                    if (NamesDiffer(GetPropertyType(property).FullName, GetColumnType(GetColumn(GetColumns(dataTable), GetName(property))).FullName))
                    {
                        // The mismatch is only recorded. The update below still runs with the
                        // property's value, so any conversion is left to OleDb.
                        noMatch.Add((string)GetName(property), GetColumnType(GetColumn(GetColumns(dataTable), GetName(property))).FullName);
                    }

                    // Passing a null index reads the property as an ordinary, non-indexed
                    // property.
                    object value = GetPropertyValue(property, source, null);

                    // Null values skip the database entirely. A boxed zero or an empty string is
                    // non-null, so it is still written.
                    if (value != null)
                    {
                        // For tableName T and property Cola, this line and the next produce
                        // "UPDATE 'T'  SET Cola = ? ", with two spaces because both pieces carry
                        // one. The text has no WHERE clause, so it applies to every row the table
                        // holds.
                        SetCommandText(cmd, FormatText("UPDATE '{0}' ", tableName));
                        SetCommandText(cmd, ConcatFour(GetCommandText(cmd), " SET ", GetName(property), " = ? "));

                        // The OleDb type comes from the column, not the property, so a mismatched
                        // value is sent under the column's type.
                        OleDbType columnType = TypeMapper.GetOleDbType((System.Data.DataColumn)GetColumn(GetColumns(dataTable), GetName(property)));
                        // OleDb binds ? placeholders by position, so the "@" plus name label only
                        // serves the name lookup on the next line. With one placeholder and one
                        // parameter, the binding order cannot differ.
                        AddParameter(GetParameters(cmd), ConcatTwo("@", GetName(property)), columnType);
                        SetParameterValue(GetParameter(GetParameters(cmd), ConcatTwo("@", GetName(property))), value);

                        // Executes at once, so one source object yields one statement per non-null
                        // matched property. An exception from the runner leaves the loop before
                        // the reset below, so the command keeps that text and parameter.
                        Persist(opusOleDbConnection, cmd);
                    }

                    // Resets for the next property. Without clearing, the next Add would append a
                    // second parameter while the new text has only one placeholder.
                    SetCommandText(cmd, string.Empty);
                    ClearParameters(GetParameters(cmd));
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetColumns(object table)
            {
                return ((DataTable)table).Columns;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetName(object member)
            {
                return ((MemberInfo)member).Name;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool ColumnExists(object columns, object name)
            {
                return ((DataColumnCollection)columns).Contains((string)name);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static Type GetPropertyType(object property)
            {
                return ((PropertyInfo)property).PropertyType;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetColumn(object columns, object name)
            {
                return ((DataColumnCollection)columns)[(string)name];
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static Type GetColumnType(object column)
            {
                return ((DataColumn)column).DataType;
            }

            /// <summary>
            /// Ordinal string inequality, so names differing only in case count as different. Two
            /// nulls count as equal.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static bool NamesDiffer(object first, object second)
            {
                return (string)first != (string)second;
            }

            /// <summary>
            /// Calls PropertyInfo.GetValue. A getter that throws surfaces here wrapped in
            /// TargetInvocationException.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetPropertyValue(object property, object instance, object index)
            {
                return ((PropertyInfo)property).GetValue(instance, (object[])index);
            }

            /// <summary>
            /// Places the argument into the {0} slot of the format.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object FormatText(object format, object argument)
            {
                return string.Format((string)format, argument);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetCommandText(object command, object text)
            {
                ((DbCommand)command).CommandText = (string)text;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetCommandText(object command)
            {
                return ((DbCommand)command).CommandText;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ConcatFour(object first, object second, object third, object fourth)
            {
                return string.Concat((string)first, (string)second, (string)third, (string)fourth);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetParameters(object command)
            {
                return ((OleDbCommand)command).Parameters;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object ConcatTwo(object first, object second)
            {
                return string.Concat((string)first, (string)second);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object AddParameter(object parameters, object name, OleDbType type)
            {
                return ((OleDbParameterCollection)parameters).Add((string)name, type);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static object GetParameter(object parameters, object name)
            {
                // Looks the parameter up by name. A name not in the collection throws
                // IndexOutOfRangeException.
                return ((OleDbParameterCollection)parameters)[(string)name];
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void SetParameterValue(object parameter, object value)
            {
                ((DbParameter)parameter).Value = value;
            }

            /// <summary>
            /// Passes the command to CommandRunner.EjecutarComando, which decides how it is
            /// executed.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void Persist(object connection, object command)
            {
                ((Dbf.CommandRunner)connection).EjecutarComando((OleDbCommand)command);
            }

            /// <summary>
            /// Empties the parameter collection but leaves the command text, which
            /// BuildUpdateCommand resets separately just before this.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal static void ClearParameters(object parameters)
            {
                ((DbParameterCollection)parameters).Clear();
            }
        }

        private sealed partial class ExportContext
        {
            /// <summary>
            /// Holds the same table, runner, accessor and table-name fields as TableExportContext,
            /// but no command or mismatch map.
            /// </summary>
            public DataTable dataTable;
            public Dbf.CommandRunner opusOleDbConnection;
            public MemberAccessors Accessors;
            public string tableName;
        }
    }
}
