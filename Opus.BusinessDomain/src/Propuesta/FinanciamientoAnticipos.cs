namespace Opus.BusinessDomain.Propuesta
{
  using System;

  /// <summary>
  /// Contiene los datos necesarios para definir un anticipo de obra.
  /// </summary>
  public class FinanciamientoAnticipos
  {
    /// <summary>
    /// Obtiene o asigna la propuesta a la que pertenece este periodo.
    /// </summary>
    public virtual ProyectoPropuesta Propuesta { get; set; }

    /// <summary>
    /// Obtiene o asigna el identificador del anticipo.
    /// </summary>
    public virtual int Oid { get; set; }

    /// <summary>
    /// Obtiene o asigna el periodo del anticipo.
    /// </summary>
    public virtual int Periodo { get; set; }

    /// <summary>
    /// Obtiene o asigna el importe de anticipo por costo.
    /// </summary>
    public virtual decimal AnticipoCosto { get; set; }

    /// <summary>
    /// Obtiene o asigna el porcentaje de anticipo por costo.
    /// </summary>
    public virtual decimal PorcentajeCosto { get; set; }

    /// <summary>
    /// Obtiene o asigna el importe de anticipo por materiales.
    /// </summary>
    public virtual decimal AnticipoMateriales { get; set; }

    /// <summary>
    /// Obtiene o asigna el porcentaje de anticipo por materiales.
    /// </summary>
    public virtual decimal PorcentajeMateriales { get; set; }

    /// <summary>
    /// Obtiene o asigna el importe de anticipo por costo original.
    /// </summary>
    public virtual decimal AnticipoCostoOriginal { get; set; }

    /// <summary>
    /// Obtiene o asigna el porcentaje de anticipo por costo original.
    /// </summary>
    public virtual decimal PorcentajeCostoOriginal { get; set; }

    /// <summary>
    /// Obtiene o asigna el importe de anticipo por materiales original.
    /// </summary>
    public virtual decimal AnticipoMaterialesOriginal { get; set; }

    /// <summary>
    /// Obtiene o asigna el porcentaje de anticipo por materiales original.
    /// </summary>
    public virtual decimal PorcentajeMaterialesOriginal { get; set; }

    /// <summary>
    /// Obtiene o asigna el ejercicio al que pertenece el periodo.
    /// </summary>
    public virtual int Ejercicio { get; set; }

    /// <summary>
    /// Obtiene o asigna el número periodo relativo al ejercicio al que pertenece el periodo.
    /// </summary>
    public virtual int PeriodoRelativo { get; set; }
    /// <summary>
    /// Fecha is the only member of this class without a summary. It holds a DateTime for the
    /// period, and nothing here relates it to Ejercicio or PeriodoRelativo, so callers must keep
    /// the three consistent themselves.
    /// </summary>
    public virtual DateTime Fecha { get; set; }
  }
}
