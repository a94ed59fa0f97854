namespace JalreRex.Windows
{
    /// <summary>
    /// Define el contrato de los documentos que se muestran dentro de la ventana principal.
    /// </summary>
    public interface IDocumentoWindows
    {
        /// <summary>
        /// Desactiva el control del documento.
        /// </summary>
        void DesactivarControl();

        /// <summary>
        /// Guarda el documento.
        /// </summary>
        void GuardarDocumento();
    }
}
