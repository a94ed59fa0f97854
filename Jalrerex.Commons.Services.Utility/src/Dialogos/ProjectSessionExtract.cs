namespace Jalrerex.Commons.Services.Utility.DataBaseManagement.Dialogos
{
    using System;

    /// <summary>
    /// Resumen de un proyecto que muestran los diálogos de búsqueda y apertura.
    /// </summary>
    public class ProjectSessionExtract
    {
        public ProjectSessionExtract(string descripcion, string autor, DateTime fechaCreacion, string cliente, decimal importeTotal, string ubicacion, string version)
        {
            Descripcion = descripcion;
            Autor = autor;
            FechaCreacion = fechaCreacion;
            Cliente = cliente;
            ImporteTotal = importeTotal;
            Ubicacion = ubicacion;
            Version = version;
        }

        public string Descripcion { get; }

        public string Autor { get; }

        public DateTime FechaCreacion { get; }

        public string Cliente { get; }

        public decimal ImporteTotal { get; }

        public string Ubicacion { get; }

        public string Version { get; }

        /// <summary>
        /// Resumen sin datos, para un proyecto que no pudo leerse.
        /// </summary>
        public static ProjectSessionExtract ResumenVacio()
        {
            return new ProjectSessionExtract(string.Empty, string.Empty, DateTime.MinValue, string.Empty, decimal.Zero, string.Empty, string.Empty);
        }
    }
}
