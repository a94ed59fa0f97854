namespace Opus.Control.Aplicacion.Services.DataExchange
{
    using System.Data.SqlClient;
    using System.Windows.Forms;

    using JalreRex.Commons.Localization;
    using JalreRex.Data;
    using JalreRex.Dao;
    using JalreRex.Domain;
    using JalreRex.Gui;

    using NHibernate;

    using Opus.Control.Domain;

    /// <summary>
    /// The enviara compras.
    /// </summary>
    public class EnviaraCompras
    {
        /// <summary>
        /// The sql insert.
        /// </summary>
        private string sqlInsert;

        /// <summary>
        /// The enviar.
        /// </summary>
        /// <param name="projectContext">
        /// The project context.
        /// </param>
        /// <param name="requisicionXml">
        /// The requisicion xml.
        /// </param>
        /// <param name="tipo">
        /// The tipo.
        /// </param>
        public void Enviar(ProjectContext projectContext, string requisicionXml, int tipo)
        {
        }
    }
}
