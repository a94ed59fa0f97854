namespace Opus.Control.Aplicacion.Services.DataExchange
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    using JalreRex.Commons.Localization;
    using JalreRex.Dao;
    using JalreRex.Domain;

    using Opus.Control.Domain;
    using Opus.Control.Domain.Bodega;
    using Opus.Control.Domain.Contratistas;
    using Opus.Control.Domain.Requisiciones;

    /// <summary>
    /// The controla compras.
    /// </summary>
    public class ControlaCompras
    {
        /// <summary>
        /// The nombre proyecto.
        /// </summary>
        private readonly string nombreProyecto;
        
        /// <summary>
        /// The session.
        /// </summary>
        private Session session;

        /// <summary>
        /// The format.
        /// </summary>
        private readonly ICultureFormat format;

        

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlaCompras"/> class.
        /// </summary>
        public ControlaCompras(string unNombre)
        {
            // With this constructor the session field stays null; only the two-argument
            // constructor sets it.
            nombreProyecto = unNombre;
        }

        /// <summary>
        /// Constructors the specified session.
        /// </summary>
        public ControlaCompras(string unNombre, Session session)
        {
            // The session is kept as given, and its lifetime is managed by whoever passed it in.
            this.session = session;
            nombreProyecto = unNombre;
        }

        /// <summary>
        /// Transformars the requisicion.
        /// </summary>
        /// <param name="requisicion">
        /// The requisicion.
        /// </param>
        /// <param name="componentes">
        /// The componentes.
        /// </param>
        /// <param name="proveedor">
        /// The proveedor.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string TransformaRequisicion(
            Requisicion requisicion, 
            IList<ComponenteRequisicion> componentes, 
            Contratista proveedor)
        {
            // As shown, this returns null instead of XML text, so callers must accept a null
            // result before sending anything to purchasing.
            return null;
        }


        /// <summary>
        /// Transformars the documento de entrada.
        /// </summary>
        /// <param name="documento">
        /// The documento.
        /// </param>
        /// <param name="componentes">
        /// The componentes.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string TransformaDocumentoEntradaDeBodega(DocumentoDeBodega documento, IList<MovimientoDeBodega> componentes)
        {
            // As shown, this returns null, so callers that expect an XML receipt document get no
            // content to send.
            return null;
        }

       

        /// <summary>
        /// Crears the nodo.
        /// </summary>
        /// <param name="documento">
        /// The documento.
        /// </param>
        /// <param name="nombreElemento">
        /// The nombre elemento.
        /// </param>
        /// <param name="valor">
        /// The valor.
        /// </param>
        /// <returns>
        /// The <see cref="XmlElement"/>.
        /// </returns>
        private XmlElement CrearNodo(XmlDocument documento, string nombreElemento, object valor)
        {
            // Returns null here, so any caller appending the result to a parent node would be
            // adding nothing.
            return null;
        }

        /// <summary>
        /// Crears the nodo.
        /// </summary>
        /// <param name="documento">
        /// The documento.
        /// </param>
        /// <param name="nombreElemento">
        /// The nombre elemento.
        /// </param>
        /// <param name="fecha">
        /// The fecha.
        /// </param>
        /// <returns>
        /// The <see cref="XmlElement"/>.
        /// </returns>
        private XmlElement CrearNodo(XmlDocument documento, string nombreElemento, DateTime fecha)
        {
            // This DateTime overload is chosen over the object overload whenever the argument is
            // statically a DateTime, so dates take this path.
            return null;
        }

        /// <summary>
        /// Crears the nodo.
        /// </summary>
        /// <param name="documento">
        /// The documento.
        /// </param>
        /// <param name="nombreElemento">
        /// The nombre elemento.
        /// </param>
        /// <returns>
        /// The <see cref="XmlElement"/>.
        /// </returns>
        private XmlElement CrearNodo(XmlDocument documento, string nombreElemento)
        {
            // This overload takes no value and returns null as shown.
            return null;
        }

        /// <summary>
        /// The obtener valor.
        /// </summary>
        /// <param name="cadena">
        /// The cadena.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        private string ObtenValor(string cadena)
        {
            // A null input becomes an empty string, so callers always get a non-null value to
            // write into an element.
            return cadena == null ? string.Empty : cadena.ToString();
        }
    }
}
