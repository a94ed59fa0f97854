namespace Opus.Control.Aplicacion.Services.DataExchange
{
    using System.Data.SqlClient;
    using System.Windows.Forms;

    using JalreRex.Commons.Localization;
    using JalreRex.Commons.MensajesCommons;
    using JalreRex.Commons.Services.Idioma;
    using JalreRex.Commons.Services.Log;
    using JalreRex.Commons.Services.Message;
    using JalreRex.Commons.Threading;
    using JalreRex.Data;
    using JalreRex.Dao;
    using JalreRex.Domain;
    using JalreRex.Gui;
    using JalreRex.Infraestructura.BD;

    using NHibernate;

    using Opus.Control.Domain;
    using Opus.Control.Domain.Integracion;
    using Opus.Control.Domain.Mensajes;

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
