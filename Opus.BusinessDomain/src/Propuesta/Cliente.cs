namespace Opus.BusinessDomain.Propuesta
{
    using System.Collections.Specialized;
    using System.Xml.Serialization;

  /// <summary>
  /// Representa la organización con la que se trabajará en la obra ejecutada.
  /// </summary>
  public class Cliente : Organizacion
  {
    /// <summary>
    /// The seven division slots live in this fixed array, with Division1 through Division7 mapping
    /// to indices 0 through 6. The array is readonly, so its length never changes after
    /// construction.
    /// </summary>
    private readonly string[] division;

    /// <summary>
    /// Inicializa una nueva instancia de la clase <see cref="Cliente" />
    /// </summary>
    public Cliente()
    {
      // Each slot starts as an empty string rather than null, so a new Cliente reports blank
      // divisions. The setters still accept null.
      division = new string[7];

      for (int i = 0; i < division.Length; i++)
      {
        division[i] = string.Empty;
      }
    }

    /// <summary>
    /// Obtiene o asigna el valor para la primera posición de la división.
    /// </summary>
    public virtual string Division1
    {
      get
      {
        return division[0];
      }

      set
      {
        division[0] = value;
      }
    }

    /// <summary>
    /// Obtiene o asigna el valor para la segunda posición de la división.
    /// </summary>
    public virtual string Division2
    {
      get
      {
        return division[1];
      }

      set
      {
        division[1] = value;
      }
    }

    /// <summary>
    /// Obtiene o asigna el valor para la tercer posición de la división.
    /// </summary>
    public virtual string Division3
    {
      get
      {
        return division[2];
      }

      set
      {
        division[2] = value;
      }
    }

    /// <summary>
    /// Obtiene o asigna el valor para la cuarta posición de la división.
    /// </summary>
    public virtual string Division4
    {
      get
      {
        return division[3];
      }

      set
      {
        division[3] = value;
      }
    }

    /// <summary>
    /// Obtiene o asigna el valor para la quinta posición de la división.
    /// </summary>
    public virtual string Division5
    {
      get
      {
        return division[4];
      }

      set
      {
        division[4] = value;
      }
    }

    /// <summary>
    /// Obtiene o asigna el valor para la sexta posición de la división.
    /// </summary>
    public virtual string Division6
    {
      get
      {
        return division[5];
      }

      set
      {
        division[5] = value;
      }
    }

    /// <summary>
    /// Obtiene o asigna el valor para la séptima posición de la división.
    /// </summary>
    public virtual string Division7
    {
      get
      {
        return division[6];
      }

      set
      {
        division[6] = value;
      }
    }

    /// <inheritdoc/>
    public override string ToString()
    {
      return Nombre;
    }

    /// <summary>
    /// Obtiene la colección de datos generados.
    /// </summary>
    /// <returns>Una colección de datos.</returns>
    public virtual NameValueCollection ObtenerColeccionDeDatos()
    {
      // Null values become empty strings so that template consumers always find all eight keys
      // with a string value. Division slots set to null after construction are covered by this
      // too.
      NameValueCollection nameValueCollection = new NameValueCollection
      {
          { "Nombre", Nombre ?? string.Empty },
          { "Division1", Division1 ?? string.Empty },
          { "Division2", Division2 ?? string.Empty },
          { "Division3", Division3 ?? string.Empty },
          { "Division4", Division4 ?? string.Empty },
          { "Division5", Division5 ?? string.Empty },
          { "Division6", Division6 ?? string.Empty },
          { "Division7", Division7 ?? string.Empty }
      };

      return nameValueCollection;
    }

    /// <summary>
    /// Crea el responsable que pertenecera a la organizacion.
    /// </summary>
    /// <param name="nombre">Nombre del responsable.</param>
    /// <param name="cargo">Cargo que desempeña el responsable.</param>
    /// <returns>Nuevo responsable para la organizacion.</returns>
    protected override Responsable CrearResponsable(string nombre, string cargo)
    {
      // Each organisation subtype supplies its own responsable type. A Cliente always yields a
      // ResponsableCliente linked back to this instance.
      return new ResponsableCliente(this, nombre, cargo);
    }
  }
}
