using DevExpress.XtraEditors;

namespace Opus.Control.Aplicacion.Services.SolicitudesDeCompra
{
    /// <summary>
    /// Llena la lista desplegable de un GridLookUpEdit con los documentos que se le dan.
    /// </summary>
    internal static class GridLookUpEditWriter
    {
        public static void WriteFrom(GridLookUpEdit editor, object documentos)
        {
            editor.Properties.DataSource = documentos;
        }
    }
}
