namespace Opus.BusinessDomain.Propuesta
{
  using System;

  /// <summary>
  /// Almacena la información general de un proyecto.
  /// </summary>
  public class BaseProjectInfo : IProjectInfo
  {
    /// <summary>
    /// Inicializa una nueva instancia de la clase <see cref="BaseProjectInfo"/>.
    /// </summary>
    public BaseProjectInfo()
    {
      // This default root id of 1 applies only to the parameterless constructor. The full
      // constructor takes the id from its caller.
      ProjectRootId = 1;
    }

    /// <summary>
    /// Inicializa una nueva instancia de la clase <see cref="BaseProjectInfo"/>.
    /// </summary>
    public BaseProjectInfo(int rootId, string nombre, string descripcion, string cliente, string autor, DateTime fecha, string protection, string projectType, string infoAdic, string version, string estado)
    {
      ProjectRootId = rootId;
      // IsTemplate is set to false explicitly here. Importe is not a constructor parameter, so it
      // keeps its default of zero until it is assigned.
      IsTemplate = false;
      Nombre = nombre;
      Descripcion = descripcion;
      Cliente = cliente;
      Autor = autor;
      Fecha = fecha;
      // The protection mask is stored exactly as passed. This class neither validates it nor
      // interprets it.
      ProtectionString = protection;
      ProjectTypeId = projectType;
      InfoAdic = infoAdic;
      Version = version;
      Estado = estado;
    }

    /// <inheritdoc/>
    public int ProjectRootId { get; set; }

    /// <inheritdoc/>
    public bool IsTemplate { get; set; }

    /// <inheritdoc/>
    public string Nombre { get; set; }

    /// <inheritdoc/>
    public string Descripcion { get; set; }

    /// <inheritdoc/>
    public string Cliente { get; set; }

    /// <inheritdoc/>
    public string Autor { get; set; }

    /// <inheritdoc/>
    public DateTime Fecha { get; set; }

    /// <inheritdoc/>
    public decimal Importe { get; set; }

    /// <summary>
    /// Obtiene o establece la cadena de mascara de protección para el proyecto.
    /// </summary>
    public string ProtectionString { get; set; }

    /// <summary>
    /// Obtiene o establece el identificador del tipo de proyecto.
    /// </summary>
    public string ProjectTypeId { get; set; }

    /// <inheritdoc/>
    public string InfoAdic { get; set; }

    /// <inheritdoc/>
    public string Version { get; set; }

    /// <inheritdoc/>
    public string Estado { get; set; }
  }
}
