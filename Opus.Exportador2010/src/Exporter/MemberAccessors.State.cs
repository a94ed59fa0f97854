/*
 * Holds the working state of one export run: target settings from SetReportInfo, a status label,
 * in-memory row lists for each Tabla type that callers read and replace through paired Get/Set
 * methods, and DataTables queried from the source connection on demand. Each Load method runs its
 * SELECT through RunQuery on first use and caches the result in a field, so later calls return
 * that same table. The Find helpers search the resource, budget-line and overhead lists with
 * filter predicates, and ExportBudgetRow turns a serialized per-day quantity dictionary into an
 * encoded distribution string and count on a Tabla3 row.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

//Imports of Visual Basic namespaces
using Microsoft.VisualBasic;
//End of Imports of Visual Basic namespaces

using System.Linq;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.Utils;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using System.Collections.Generic;
using ByteCodec;
using Opus.Exportador2010.Cms.Domain;

namespace Exporter
{
public 
    partial class MemberAccessors
{
/// <summary>
/// Passed to RunQuery by every Load method; whatever it holds when a loader first runs is the
/// source that loader's cache keeps.
/// </summary>
private object connection;
private int currentId;
private object projectName;
private object sourceConnectionString;
private object conversionCode;
/// <summary>
/// Assigned, together with TargetFolder, in SetReportInfo.
/// </summary>
private object TablePrefix;
private object TargetFolder;
/// <summary>
/// Created empty in the constructor and replaced wholesale by the Set methods; each Get returns the
/// list itself, not a copy, so changes a caller makes are seen by every other user of this
/// instance.
/// </summary>
private List<TablaC> projectSettings;
private List<TablaZ> projectParameters;
private List<TablaP> resources;
private List<TablaF> componentCosts;
private List<Tabla1> budgetLines;
private List<TablaA> groupers;
private List<TablaN> overheads;
private List<Tabla3> programmeRows;
private List<TablaJ> hourlyCosts;
/// <summary>
/// Typed as object and cast to DoubleByteConverter at each use in ExportBudgetRow; storing any
/// other type here makes those casts throw InvalidCastException.
/// </summary>
private object listCodec;
private int proposedCurrencyId;
private decimal additionalCharges;
private object statusLabel;
/// <summary>
/// Caches for the Load methods; null means the table has not been queried yet.
/// </summary>
private object projectTable;
private object clientTable;
private object contactTable;
private object equipmentTable;
private object equipmentFactorTable;
private object currencyTable;
private object budgetSheetTable;
[MethodImpl(MethodImplOptions.NoInlining)]
public MemberAccessors() : base()
{
    // Initialize runs before the assignments below, so any value it puts in these fields is
    // overwritten by them.
    Initialize();
    conversionCode = "CONV";
    // All nine lists start empty rather than null, so the Get methods return a usable list and the
    // Find helpers can enumerate before any Set call; passing null to a Set method brings the null
    // back.
    projectSettings = new List<TablaC>();
    projectParameters = new List<TablaZ>();
    resources = new List<TablaP>();
    componentCosts = new List<TablaF>();
    budgetLines = new List<Tabla1>();
    groupers = new List<TablaA>();
    overheads = new List<TablaN>();
    programmeRows = new List<Tabla3>();
    hourlyCosts = new List<TablaJ>();
    listCodec = new DoubleByteConverter();
}

[MethodImpl(MethodImplOptions.NoInlining)]
public List<TablaC> GetProjectSettingsRows()
{
    return projectSettings;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public void SetProjectSettingsRows(List<TablaC> value)
{
    projectSettings = value;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public List<TablaZ> GetProjectParameterRows()
{
    return projectParameters;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public void SetProjectParameterRows(List<TablaZ> value)
{
    projectParameters = value;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public List<TablaP> GetResourceRows()
{
    return resources;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public void SetResourceRows(List<TablaP> value)
{
    resources = value;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public List<TablaF> GetComponentRows()
{
    return componentCosts;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public void SetComponentRows(List<TablaF> value)
{
    componentCosts = value;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public List<Tabla1> GetBudgetLineRows()
{
    return budgetLines;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public void SetBudgetLineRows(List<Tabla1> value)
{
    budgetLines = value;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public List<TablaA> GetGroupingRows()
{
    return groupers;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public void SetGroupingRows(List<TablaA> value)
{
    groupers = value;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public List<TablaN> GetOverheadRows()
{
    return overheads;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public void SetOverheadRows(List<TablaN> value)
{
    overheads = value;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public List<Tabla3> GetProgrammeRows()
{
    return programmeRows;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public void SetProgrammeRows(List<Tabla3> value)
{
    programmeRows = value;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public List<TablaJ> GetHourlyCostRows()
{
    return hourlyCosts;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public void SetHourlyCostRows(List<TablaJ> value)
{
    hourlyCosts = value;
}

[MethodImpl(MethodImplOptions.NoInlining)]
private DataTable LoadProjectTable()
{
    string sqlSentence = default;
    // The query runs only while the cache is null; once a table is stored, later calls skip
    // RunQuery, so source changes made after the first call are not seen.
    if (projectTable is null)
    {
        sqlSentence = "SELECT Autor, FechaCreacion, FechaInicioProyecto, FechaFinProyecto, Descripcion, ConcursoFechaDeConcurso, ConcursoNumero, CalculosDecimalesEnCantidadesMatrices, CalculosDecimalesEnCantidadesPresupuesto, CalculosDecimalesEnCostos, CalculosDecimalesEnPorcentajes, CalculosNombreImpuesto, CalculosPorcentajeImpuesto, Calle, Ciudad, IndirectoOficina, IndirectoCampo, Financiamiento, Utilidad, CargosAdicionales, OtrosPorcentajes FROM ProyectoPropuesta";
        projectTable = RunQuery(connection, sqlSentence);
    }

    // The cast assumes RunQuery returned a DataTable; any other non-null result throws
    // InvalidCastException here.
    return (DataTable)projectTable;
}

[MethodImpl(MethodImplOptions.NoInlining)]
private DataTable LoadClientTable()
{
    string sqlSentence = default;
    if (clientTable is null)
    {
        sqlSentence = "SELECT Nombre, Division1, Division2, Division3, Division4 FROM Cliente";
        clientTable = RunQuery(connection, sqlSentence);
    }

    return (DataTable)clientTable;
}

[MethodImpl(MethodImplOptions.NoInlining)]
private DataTable LoadContactTable()
{
    string sqlSentence = default;
    if (contactTable is null)
    {
        sqlSentence = "SELECT Nombre, Cargo FROM ResponsableCliente";
        contactTable = RunQuery(connection, sqlSentence);
    }

    return (DataTable)contactTable;
}

[MethodImpl(MethodImplOptions.NoInlining)]
private DataTable LoadEquipmentTable()
{
    string sqlSentence = default;
    if (equipmentTable is null)
    {
        sqlSentence = "SELECT TipoDeCalculoCargosFijos, PrimaSeguroAnualMoneda1, PermitirAnalisisEnRentaEquipo FROM ConfiguracionEquipo";
        equipmentTable = RunQuery(connection, sqlSentence);
    }

    return (DataTable)equipmentTable;
}

[MethodImpl(MethodImplOptions.NoInlining)]
private DataTable LoadEquipmentFactorTable()
{
    string sqlSentence = default;
    if (equipmentFactorTable is null)
    {
        sqlSentence = "SELECT FactorEquipoCHId, ConfiguracionEquipoId, PorcentajeEnEspera, PorcentajeInactivo, Formula, FormulaAlias FROM ConfiguracionFactorEquipoCH";
        equipmentFactorTable = RunQuery(connection, sqlSentence);
    }

    return (DataTable)equipmentFactorTable;
}

[MethodImpl(MethodImplOptions.NoInlining)]
private DataTable LoadCurrencyTable()
{
    string sqlSentence = default;
    if (currencyTable is null)
    {
        sqlSentence = "SELECT Indice,Nombre,Abreviacion,Simbolo,Fraccion,TipoDeCambio FROM MonedaPropuesta";
        currencyTable = RunQuery(connection, sqlSentence);
    }

    return (DataTable)currencyTable;
}

[MethodImpl(MethodImplOptions.NoInlining)]
private DataTable LoadBudgetSheetTable()
{
    string sqlSentence = default;
    if (budgetSheetTable is null)
    {
        // Same cache-on-first-use pattern as the other loaders; the whole result table is kept
        // even though it has one column.
        sqlSentence = "SELECT CantidadesEnAgrupadores FROM HojaDePresupuesto";
        budgetSheetTable = RunQuery(connection, sqlSentence);
    }

    return (DataTable)budgetSheetTable;
}

[MethodImpl(MethodImplOptions.NoInlining)]
internal void SetReportInfo(string projectName, string tablePrefix, string targetFolder, LabelControl statusLabel, string sourceConnectionString)
{
    // Everything is stored as object fields; ShowStatus depends on this call having stored the
    // label first.
    this.projectName = projectName;
    TablePrefix = tablePrefix;
    TargetFolder = targetFolder;
    this.statusLabel = statusLabel;
    this.sourceConnectionString = sourceConnectionString;
}

[MethodImpl(MethodImplOptions.NoInlining)]
private void ShowStatus(string text)
{
    // The text is set before the same label is refreshed, so the refresh sees the new text.
    SetControlText(statusLabel, text);
    RefreshControl(statusLabel);
}

[MethodImpl(MethodImplOptions.NoInlining)]
private int GetResourcePrefix(int type)
{
    // Types 1 to 7 map to powers of two, with 4 and 5 sharing 8; for example type 3 gives 4 and
    // type 6 gives 16, while 8, 9, 10 and any unlisted value give 1, the same as type 1.
    switch (type)
    {
        case 1:
            return 1;
        case 2:
            return 2;
        case 3:
            return 4;
        case 4:
            return 8;
        case 5:
            return 8;
        case 6:
            return 16;
        case 7:
            return 32;
        case 8:
            return 1;
        case 9:
            return 1;
        case 10:
            return 1;
        default:
            return 1;
    }
}

[MethodImpl(MethodImplOptions.NoInlining)]
private TablaP FindPriceRowById(int id)
{
    // The id is stored in the filter and its MatchesOid method is the predicate; the result is the
    // first matching resource, or the type's default when none matches.
    TablaPOidFilter filter = new TablaPOidFilter();
    filter.ExpectedOid = id;
    return resources.FirstOrDefault(filter.MatchesOid);
}

[MethodImpl(MethodImplOptions.NoInlining)]
private IList<TablaP> FindPriceRowsById(int id)
{
    TablaPOidFilterAlt filter = new TablaPOidFilterAlt();
    filter.ExpectedOid = id;
    // Unlike FindPriceRowById this collects every match; FindAll returns a new list, empty when
    // nothing matches.
    return resources.FindAll(filter.MatchesOid);
}

[MethodImpl(MethodImplOptions.NoInlining)]
private TablaP FindPriceRowByKey(string key)
{
    TablaPNameFilter filter = new TablaPNameFilter();
    // The key goes into the filter's clave field and MatchesName decides each match; the first hit
    // is returned.
    filter.clave = key;
    return resources.FirstOrDefault(filter.MatchesName);
}

[MethodImpl(MethodImplOptions.NoInlining)]
private Tabla1 FindBudgetLineById(int id)
{
    Tabla1OidFilter filter = new Tabla1OidFilter();
    filter.ExpectedOid = id;
    // Same first-match lookup, over the budget-line list.
    return budgetLines.FirstOrDefault(filter.MatchesOid);
}

[MethodImpl(MethodImplOptions.NoInlining)]
private TablaN FindOverheadRowById(int id)
{
    TablaNOidFilter filter = new TablaNOidFilter();
    filter.ExpectedOid = id;
    // Same first-match lookup, over the overhead list.
    return overheads.FirstOrDefault(filter.MatchesOid);
}

[MethodImpl(MethodImplOptions.NoInlining)]
private void ExportBudgetRow(Tabla3 budgetRow, DataRow row)
{
    AmountDistributor distributor = new AmountDistributor();
    byte[] quantitiesData;
    // DBNull is checked first; a non-null value that is not a byte[] also becomes null through the
    // as cast and takes the else branch.
    if (GetRowField(row, "CantidadesPorDia").GetType() != typeof(DBNull))
    {
        quantitiesData = GetRowField(row, "CantidadesPorDia") as byte[];
    }
    else
    {
        quantitiesData = null;
    }

    if (quantitiesData != null)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        // The binder limits which types the formatter may create from the stored bytes; anything
        // else makes deserialization fail with SerializationException.
        formatter.Binder = new DailyQuantitiesBinder();
        MemoryStream stream = new MemoryStream(quantitiesData);
        Dictionary<DateTime, decimal> quantitiesPerDay = (Dictionary<DateTime, decimal>)DeserializeBinary(formatter, stream);
        // The unit price is set and distribuciones reset to a fresh list before distributing, so
        // each row starts from an empty list instead of the previous row's values.
        distributor.precioUnitario = ToDouble(GetRowField(row, "PrecioUnitario"));
        distributor.distribuciones = new List<double>();
        // Only the per-day quantities are passed to Distribute, in the dictionary's enumeration
        // order; the dates themselves are not used.
        quantitiesPerDay.Values.ToList().ForEach(distributor.Distribute);
        string encoded = ((DoubleByteConverter)listCodec).ConvertToString(distributor.distribuciones);
        ((DoubleByteConverter)listCodec).ParseBlocks(encoded);
        // The encoded string and the count both come from the same distribuciones list, so they
        // describe the same distribution.
        SetTabla3Discan(budgetRow, ((DoubleByteConverter)listCodec).ConvertToString(distributor.distribuciones));
        SetTabla3Tamdis(budgetRow, distributor.distribuciones.Count());
    }
    else
    {
        // Rows with no stored quantities get a count of 0 and an empty string, matching a
        // zero-length distribution.
        SetTabla3Tamdis(budgetRow, 0);
        SetTabla3Discan(budgetRow, string.Empty);
    }
}

/// <summary>
/// Restricts BinaryFormatter to the types a serialized Dictionary&lt;DateTime, decimal&gt; needs.
/// </summary>
private sealed class DailyQuantitiesBinder : SerializationBinder
{
    public override Type BindToType(string assemblyName, string typeName)
    {
        // With throwOnError false an unresolvable name yields null, which falls through to the
        // exception below.
        Type type = Type.GetType(typeName + ", " + assemblyName, false);
        // A dictionary writes its entries as a KeyValuePair array and also stores its comparer, so
        // those types are accepted too; comparers qualify only when they implement
        // IEqualityComparer<DateTime> and live in the core library assembly.
        if (type != null
            && (type == typeof(Dictionary<DateTime, decimal>)
                || type == typeof(KeyValuePair<DateTime, decimal>)
                || type == typeof(KeyValuePair<DateTime, decimal>[])
                || (type.Assembly == typeof(object).Assembly && typeof(IEqualityComparer<DateTime>).IsAssignableFrom(type))))
        {
            return type;
        }

        // The message carries the rejected type name.
        throw new SerializationException("Unexpected type in stored daily quantities: " + typeName);
    }
}
}
}
