namespace Opus.BusinessDomain.Propuesta
{
  using System.ComponentModel;

  /// <summary>
  /// Almacena los datos de un objeto dirección
  /// </summary>
  public class Direccion
  {
    private string calle;
    private string ciudad;
    private string codigoPostal;
    private string pais;

    /// <summary>
    /// Inicializa la clase <see cref="Direccion"/>
    /// </summary>
    public Direccion()
    {
      // The parameterless constructor guarantees empty strings. The four-argument constructor
      // stores its values as given, including null.
      this.calle = string.Empty;
      this.ciudad = string.Empty;
      this.codigoPostal = string.Empty;
      this.pais = string.Empty;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Direccion"/> class.
    /// </summary>
    /// <param name="unaCalle">Una calle</param>
    /// <param name="unaCiudad">Una ciudad</param>
    /// <param name="unCodigoPostal">Un codigo postal</param>
    /// <param name="unPais">Un pais</param>
    public Direccion(string unaCalle, string unaCiudad, string unCodigoPostal, string unPais)
    {
      this.calle = unaCalle;
      this.ciudad = unaCiudad;
      this.codigoPostal = unCodigoPostal;
      this.pais = unPais;
    }

    /// <summary>
    /// Obtiene o asigna la calle de la direccion.
    /// </summary>
    [DisplayName("Domicilio")]
    public string Calle
    {
      get { return this.calle; }
      set { this.calle = value; }
    }

    /// <summary>
    /// Obtiene o asigna la ciudad la la direccion.
    /// </summary>
    public string Ciudad
    {
      get { return this.ciudad; }
      set { this.ciudad = value; }
    }

    /// <summary>
    /// Obtiene o asigna el código postal de la dirección.
    /// </summary>
    public string CodigoPostal
    {
      get { return this.codigoPostal; }
      set { this.codigoPostal = value; }
    }

    /// <summary>
    /// Obtiene o asigna el país de la dirección
    /// </summary>
    public string Pais
    {
      get { return this.pais; }
      set { this.pais = value; }
    }
  }
}
