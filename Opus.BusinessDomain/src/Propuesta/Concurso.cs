namespace Opus.BusinessDomain.Propuesta
{
  using System;
  using System.ComponentModel;

  /// <summary>
  /// Representa los objetos necesarios para definir un concurso o licitacion.
  /// </summary>
  public class Concurso
  {
    /// <summary>
    /// Inicializa una nueva instancia de la clase <see cref="Concurso"/>.
    /// </summary>
    public Concurso()
    {
      Convocatoria = string.Empty;
      Descripcion = string.Empty;
      // All three dates default to the moment of construction. Each DateTime.Now call can return a
      // slightly different tick.
      FechaDeConcurso = DateTime.Now;
      FechaDePresentacion = DateTime.Now;
      FechaDePublicacion = DateTime.Now;
      LeyDeConstruccion = LeyDeConstruccion.Federal;
      // A new Concurso always has a non-null Lugar with empty fields, which Clonar relies on.
      Lugar = new Direccion();
      Numero = string.Empty;
      Tipo = TipoConcurso.InvitacionPublica;
    }

    /// <summary>
    /// Obtiene o asigna la convocatoria del concurso al que se presenta.
    /// </summary>
    public virtual string Convocatoria { get; set; }

    /// <summary>
    /// Obtiene o asigna la descripcion de la convocatoria del concurso.
    /// </summary>
    public virtual string Descripcion { get; set; }

    /// <summary>
    /// Obtiene o asigna la fecha del concurso.
    /// </summary>
    public virtual DateTime FechaDeConcurso { get; set; }

    /// <summary>
    /// Obtiene o asigna la fecha de presentacion del concurso.
    /// </summary>
    public virtual DateTime FechaDePresentacion { get; set; }

    /// <summary>
    /// Obtiene o asigna la fecha de publicacion del concurso.
    /// </summary>
    public virtual DateTime FechaDePublicacion { get; set; }

    /// <summary>
    /// Obtiene el nombre de la ley de construccion utilizada.
    /// </summary>
    public virtual LeyDeConstruccion LeyDeConstruccion { get; set; }

    /// <summary>
    /// Obtiene o asigna el lugar donde se realiza el concurso y sus mecanismos desde la forma.
    /// </summary>
    [DisplayName("Direccion")]
    public virtual Direccion Lugar { get; set; }

    /// <summary>
    /// Obtiene o asigna el numero del concurso o la licitacion.
    /// </summary>
    public virtual string Numero { get; set; }

    /// <summary>
    /// Obtiene o asigna el tipo de concurso al que se participa.
    /// </summary>
    public virtual TipoConcurso Tipo { get; set; }

    /// <summary>
    /// Clona la actual instancia.
    /// </summary>
    /// <returns>Concurso.</returns>
    public virtual Concurso Clonar()
    {
      Concurso concurso = new Concurso();
      concurso.Convocatoria = Convocatoria;
      concurso.Descripcion = Descripcion;
      concurso.FechaDeConcurso = FechaDeConcurso;
      concurso.FechaDePresentacion = FechaDePresentacion;
      concurso.FechaDePublicacion = FechaDePublicacion;
      concurso.LeyDeConstruccion = LeyDeConstruccion;
      // The address is copied into a new Direccion so the clone does not share it with the
      // original. If Lugar was set to null, this line throws.
      concurso.Lugar = new Direccion(Lugar.Calle, Lugar.Ciudad, Lugar.CodigoPostal, Lugar.Pais);
      concurso.Numero = Numero;
      concurso.Tipo = Tipo;

      return concurso;
    }
  }
}
