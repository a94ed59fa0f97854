namespace Opus.BusinessDomain.Propuesta
{
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Xml.Serialization;
    using Jalrerex.Commons.Data.Atributos;

  /// <summary>
  /// Representa la organización que planea ejecutar un proyecto.
  /// </summary>
  public class Concursante : Organizacion
  {
    /// <summary>
    /// The list starts empty but can be replaced through the Registros setter, including with null.
    /// For that reason the lookup and removal methods guard against null.
    /// </summary>
    private IList<Registro> registros;

    /// <summary>
    /// Inicializa una nueva instancia de la clase <see cref="Concursante"/>
    /// </summary>
    public Concursante()
    {
      registros = new List<Registro>();
    }

    /// <summary>
    /// Obtiene o asigna el nombre del representante del concursante.
    /// </summary>
    public virtual string NombreRepresentante { get; set; }

    /// <summary>
    /// Obtiene o asigna el cargo que desempeña el representante del concursante.
    /// </summary>
    public virtual string CargoRepresentante { get; set; }

    /// <summary>
    /// Obtiene o asigna una colección de los registros del concursante.
    /// </summary>
    [Reportable(false)]
    public virtual IList<Registro> Registros
    {
      get { return registros; }
      set { registros = value; }
    }

    /// <summary>
    /// Agrega un registro a la colección de registros del concursante.
    /// </summary>
    /// <param name="registroNumero">Elemento que se desea agregar a la colección de registros del concursante.</param>
    /// <param name="registroDescripcion">Elemento que se desea agregar a la colección de registros del concursante.</param>
    public virtual void AgregarRegistro(string registroNumero, string registroDescripcion)
    {
      // Unlike the methods below, this one does not check for null, so it throws if Registros was
      // set to null. Duplicate numbers or descriptions are not rejected.
      Registros.Add(new Registro(this, registroNumero, registroDescripcion));
    }

    /// <summary>
    /// Busca un registro en la colección de registros del concursante.
    /// </summary>
    /// <param name="registroOid">Elemento que se desea buscar en la colección de registros.</param>
    /// <returns>Registro que concuerde con el elemento buscado o regresa valor null.</returns>
    public virtual Registro BuscarRegistro(int registroOid)
    {
      if (registros == null)
      {
        return null;
      }

      Registro registro = null;

      // This is a linear search that returns the first registro with a matching Oid. If no
      // registro matches, or the list is empty, the method returns null.
      foreach (Registro reg in this.registros)
      {
        if (reg.Oid == registroOid)
        {
          registro = reg;
          break;
        }
      }

      return registro;
    }

    /// <summary>
    /// Elimina un registro de la colección de registros.
    /// </summary>
    /// <param name="registroOid">Elemento que se desea eliminar de la colección de registros.</param>
    public virtual void RemoverRegistro(int registroOid)
    {
      // Removing by an unknown Oid does nothing. It neither throws nor reports the miss.
      Registro registro = BuscarRegistro(registroOid);
      if (registro != null)
      {
        RemoverRegistro(registro);
      }
    }

    /// <summary>
    /// Elimina un registro de la colección de registros.
    /// </summary>
    /// <param name="registro">Elemento que se desea eliminar de la colección de registros.</param>
    public virtual void RemoverRegistro(Registro registro)
    {
      if (registros == null || registros.Count == 0)
      {
        return;
      }

      // List.Remove compares by Equals, removes only the first occurrence, and returns false
      // without throwing when the item is absent.
      registros.Remove(registro);
    }

    /// <summary>
    /// Obtiene la colección de datos generados.
    /// </summary>
    /// <returns>Una colección de datos.</returns>
    public virtual NameValueCollection ObtenerColeccionDeDatos()
    {
      // Ubicacion is dereferenced without a null check, so this method requires a location to be
      // set. Null text fields become empty strings so that every template key is present.
      NameValueCollection nameValueCollection = new NameValueCollection
      {
          { "NombreEmpresa", Nombre ?? string.Empty },
          { "CalleEmpresa", Ubicacion.Calle ?? string.Empty },
          { "CiudadEmpresa", Ubicacion.Ciudad ?? string.Empty },
          { "CPEmpresa", Ubicacion.CodigoPostal ?? string.Empty },
          { "PaisEmpresa", Ubicacion.Pais ?? string.Empty },
          { "TelefonoEmpresa", Telefono ?? string.Empty },
          { "FaxEmpresa", Fax ?? string.Empty },
          { "EmailEmpresa", CorreoElectronico ?? string.Empty }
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
      return new ResponsableConcursante(this, nombre, cargo);
    }
  }
}
