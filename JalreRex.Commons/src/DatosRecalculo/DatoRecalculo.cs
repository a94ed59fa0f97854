namespace JalreRex.Commons.DatosRecalculo
{
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  ///   Define un factor que se utilizará en un recálculo masivo.
  /// </summary>
  public class DatoRecalculo
  {
    #region Properties

    /// <summary>
    /// Kept as text; the constructor sets it to empty so it is never null after creation.
    /// </summary>
    public string Factor { get; set; }

    #endregion

    #region Constructors

    /// <summary>
    ///   Inicializa una nueva instancia de la clase <see cref="DatoRecalculo" />.
    /// </summary>
    public DatoRecalculo()
    {
      this.Factor = string.Empty;
    }

    #endregion
  }
}
