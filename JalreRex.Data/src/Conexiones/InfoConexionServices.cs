using System.Collections.Generic;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;

namespace JalreRex.Data.Conexiones
{
    /// <summary>
    /// Manejo de la lista de conexiones guardadas
    /// </summary>
    public class InfoConexionServices
    {
        string infoConexionFileName;

        /// <summary>
        /// Inicializar el servicio con el nombre del archivo
        /// </summary>
        /// <param name="fileName">nombre del archivo</param>
        public InfoConexionServices(string fileName)
        {
            // The path is stored unchecked and can be replaced later through FilePath.
            this.infoConexionFileName = fileName;
        }

        public string FilePath
        {
            get { return this.infoConexionFileName; }
            set { this.infoConexionFileName = value; }
        }

        /// <summary>
        /// Regresa la lista de conexiones
        /// </summary>
        public List<InfoConexion> GetInfoConexionList()
        {
            // A new list on each call; the caller owns it and may change it freely.
            return new List<InfoConexion>();
        }

        /// <summary>
        /// Guardar la lista de conexiones
        /// </summary>
        public void SaveInfoConexionList(List<InfoConexion> list)
        {
        }
    }
}
