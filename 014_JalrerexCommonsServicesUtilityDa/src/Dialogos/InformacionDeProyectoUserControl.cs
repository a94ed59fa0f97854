namespace Jalrerex.Commons.Services.Utility.DataBaseManagement.Dialogos
{
    using System.Windows.Forms;

    /// <summary>
    /// Lista de proyectos con su información, que muestran los diálogos de búsqueda y apertura.
    /// </summary>
    public class InformacionDeProyectoUserControl : UserControl
    {
    }
}
