/*
 * Holds one record as a mutable object of public get/set properties, with no logic, validation or
 * links between the values, so callers fill it property by property after building it and read it
 * back. Each property keeps its type's default until set: strings and the object-typed one start
 * null, numbers zero, and dates DateTime.MinValue.
 */
namespace Opus.Exportador2010.Cms.Domain ;

using System;
using System.Diagnostics.CodeAnalysis;



/// <summary>
/// These attributes only silence the listed IDE style analyzers for naming, readonly fields and
/// auto-property suggestions in this class; they change nothing at run time.
/// </summary>
[SuppressMessage("Style", "IDE1006:Estilos de nombres", Justification = "<pendiente>")]
[SuppressMessage("Style", "IDE0044:Agregar modificador de solo lectura", Justification = "<pendiente>")]
[SuppressMessage("Style", "IDE0032:Usar propiedad automática", Justification = "<pendiente>")]
public class Tabla3
{
    #region "Campos y propiedades"

    public int Id { get; set; }
    public int Idunico { get; set; }
    public int Frente { get; set; }
    public string Descripcio { get; set; }
    public string Visto { get; set; }
    public string Nivel { get; set; }
    /// <summary>
    /// DateTime is a value type and can never be null here, so an unset date reads as
    /// DateTime.MinValue and cannot be told apart from a date really set to that minimum.
    /// </summary>
    public DateTime FechAux { get; set; }
    public string Signo { get; set; }
    public string Nombre { get; set; }
    public string Numcal { get; set; }
    /// <summary>
    /// Decimal keeps exact base-ten amounts, but an unset value reads as zero, the same as a real
    /// zero.
    /// </summary>
    public decimal Cantidad { get; set; }
    public decimal Avanzado { get; set; }
    public DateTime Fini { get; set; }
    public DateTime Fter { get; set; }
    public int Hini { get; set; }
    public int Hter { get; set; }
    public string Cadura { get; set; }
    public decimal Asignado { get; set; }
    public string Claveusuar { get; set; }
    public string Unidad { get; set; }
    public decimal Uniasig { get; set; }
    public decimal Rendi { get; set; }
    public string Comenta { get; set; }
    public decimal Costo { get; set; }
    public int Tamdis { get; set; }
    /// <summary>
    /// Typed as object, so it accepts any value and starts null; readers must check for null and
    /// cast it to the type they expect.
    /// </summary>
    public object Discan { get; set; }
    public int Horaux { get; set; }
    public int Hollibre { get; set; }
    public int Holtotal { get; set; }
    public string Marca1 { get; set; }
    public int Pre_idun { get; set; }
    public string Archifoto { get; set; }
    public decimal Mulvol { get; set; }
    public string Selcont { get; set; }
    public decimal Remcontrat { get; set; }
    public string Canoprop { get; set; }
    public decimal Asigacum { get; set; }
    public decimal Asigacumon { get; set; }
    public decimal Avanestvol { get; set; }
    public decimal Avanestmon { get; set; }
    public decimal Avanconvol { get; set; }
    public decimal Avanconmon { get; set; }
    public DateTime Fechavaest { get; set; }
    public int Horavaest { get; set; }
    public DateTime Fechavacon { get; set; }
    public int Horavacon { get; set; }
    public decimal Cantidadc { get; set; }
    public decimal Costopac { get; set; }
    public decimal Pagado { get; set; }
    public decimal Cextra { get; set; }
    public decimal Simporest { get; set; }
    public decimal Simporprog { get; set; }
    public decimal Asigacu2 { get; set; }
    public decimal Asigacumo2 { get; set; }
    public int Posx { get; set; }
    public int Posy { get; set; }
    public int Num_Suc { get; set; }
    public string Posusu { get; set; }
    public string Wbs { get; set; }
    public string Desccorta { get; set; }
    public string Tiporen { get; set; }
    public string Wbspad { get; set; }
    public int Mini { get; set; }
    public int Sini { get; set; }
    public int Mter { get; set; }
    public int Ster { get; set; }
    public int Minaux { get; set; }
    public int Segaux { get; set; }
    public int Minavaest { get; set; }
    public int Segavaest { get; set; }
    public int Minavacon { get; set; }
    public int Segavacon { get; set; }
    public decimal Diastrab { get; set; }
    public string Ccostos { get; set; }
    public decimal Cola { get; set; }
    public decimal Colb { get; set; }
    /// <summary>
    /// These values are plain stored properties; nothing in the class derives one from another, so
    /// setting one never updates the rest and keeping them consistent is up to whoever fills the
    /// object.
    /// </summary>
    public decimal BudgetAtCompletion { get; set; }
    public decimal Progctrl_c { get; set; }
    public decimal EarnedValue { get; set; }
    public decimal ActualCost2 { get; set; }
    public decimal SchedulePerformanceIndex2 { get; set; }
    public decimal CostPerformanceIndex2 { get; set; }
    public decimal EstimateToComplete2 { get; set; }
    public decimal EstimateAtCompletion2 { get; set; }
    public decimal VarianceAtCompletion2 { get; set; }
    public string Proyecto { get; set; }
    public string Tarea { get; set; }
    public decimal Totaladi { get; set; }
    public decimal Totalded { get; set; }

    #endregion

    #region "Constructores"

    /// <summary>
    /// The empty constructor leaves every property at its default; as the only constructor it takes
    /// no arguments, so objects are built first and filled afterwards, for example by an object
    /// initializer.
    /// </summary>
    public Tabla3()
    {
    }
    #endregion
}
