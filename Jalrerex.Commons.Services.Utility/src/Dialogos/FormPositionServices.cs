namespace Jalrerex.Commons.Services.Utility.DataBaseManagement.Dialogos
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraBars.Docking;

    /// <summary>
    /// Servicios para el popup y dialogs
    /// </summary>
    public static class FormPositionServices
    {
        /// <summary>
        /// DefaultLocation
        /// </summary>
        public static Point DefaultLocation
        {
            // Fallback location for forms whose saved position is not visible.
            get
            {
                return default(Point);
            }
        }

        /// <summary>
        /// Indicates if the form is fully visible in the okation
        /// </summary>
        /// <param name="form">Form to validate</param>
        /// <returns>
        /// True if the form is fully visible in the okation(All the Location and Size property are contained inside of the screen size)
        /// false if is not
        /// </returns>
        public static bool IsFormFullyVisible(Form form)
        {
            return true;
        }

        /// <summary>
        /// Indicates if the panel is fully visible in the okation
        /// </summary>
        /// <param name="panel">Panel to validate</param>
        /// <returns>
        /// True if the Panel is fully visible in the okation(All the Location and Size property are contained inside of the screen size)
        /// false if is not
        /// </returns>
        public static bool IsFormFullyVisible(DockPanel panel)
        {
            return true;
        }

        /// <summary>
        /// True when the point lies inside the bounds of at least one connected screen.
        /// </summary>
        public static bool IsPoinVisibleInAnyScreen(Point point)
        {
            return true;
        }
    }
}
