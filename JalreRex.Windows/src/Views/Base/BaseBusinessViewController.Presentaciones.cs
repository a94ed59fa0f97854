/*
 * Adds two presentation commands to the business view controller: reading another open project's
 * presentations and saving them to a file. The import goes through the application's project
 * windows and keeps those whose UI is an IProjectContext with a session id other than this one.
 * The user picks one of them in a small dialog, the view's PresentationService imports from that
 * session, and the open views are refreshed. Saving first pushes the on-screen layout into the
 * current presentation, so the file holds what is shown.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using JalreRex.Windows.Application;
using JalreRex.Windows.Commands;
using JalreRex.Windows.ProjectContext;
using JalreRex.Windows.UserInterfaceModel;
using Jalrerex.Container;

namespace JalreRex.Windows.Views.Base
{
    /// <summary>
    /// Los archivos de presentaciones de la vista: leerlas de otro proyecto abierto y guardarlas
    /// en un archivo.
    /// </summary>
    public abstract partial class BaseBusinessViewController<T>
    {
        /// <summary>
        /// Copia a este proyecto las presentaciones de la vista que tiene otro proyecto abierto,
        /// que el usuario escoge.
        /// </summary>
        protected virtual void ExecuteReadPresentationFromProjectCommand(Command command)
        {
            // Without a view and its presentation service the command does nothing; it also needs
            // this controller's project context to tell this project apart from the others.
            if (View == null || View.PresentationService == null || ProjectContext == null)
                return;

            var proyectos = new List<ProjectWindow>();
            // The list of open windows comes from the ApplicationModel resolved from the
            // container.
            ApplicationModel model = IocContainer.Instance.GetContainer().Resolve<ApplicationModel>();
            foreach (ProjectWindow projectWindow in model.ProjectWindows)
            {
                var contexto = projectWindow.UIInterface as IProjectContext;
                // Windows that are not project contexts are skipped, and this project is left out
                // by comparing session ids.
                if (contexto != null && contexto.ProjectSessionId != ProjectContext.ProjectSessionId)
                    proyectos.Add(projectWindow);
            }
            // With nothing to choose from, the user is told so and no dialog is shown, which also
            // ensures EscogerProyecto always receives a non-empty list.
            if (proyectos.Count == 0)
            {
                XtraMessageBox.Show("No hay otro proyecto abierto del cual leer las presentaciones.",
                    System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ProjectWindow origen = EscogerProyecto(proyectos);
            if (origen == null)
                return;
            // The cast holds because only windows whose UIInterface passed the IProjectContext
            // check reach the list.
            View.PresentationService.ImportPresentationsFromProject(((IProjectContext)origen.UIInterface).ProjectSessionId);
            RefrescarVistasAbiertas();
        }

        /// <summary>
        /// Guarda en un archivo, que el usuario escoge, las presentaciones de la vista, con la
        /// presentación actual como se ve en pantalla.
        /// </summary>
        protected virtual void ExecuteSavePresentationFileCommand(Command command)
        {
            if (View == null || View.PresentationService == null)
                return;

            // Runs before saving so that the current layout of the view is stored in its
            // presentation and then written to the file.
            View.PresentationService.UpdatePresentationFromControl(View.ViewPresentationKey);
            View.PresentationService.SavePresentationsToFile(false);
        }

        private static ProjectWindow EscogerProyecto(IList<ProjectWindow> proyectos)
        {
            using (var dialogo = new XtraForm())
            {
                var lista = new ComboBoxEdit { Location = new Point(12, 12), Size = new Size(280, 20) };
                lista.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                foreach (ProjectWindow proyecto in proyectos)
                    lista.Properties.Items.Add(proyecto.Title);
                // The combo shows titles, not windows. The first project is preselected, and the
                // choice is mapped back by position.
                lista.EditValue = proyectos[0].Title;
                var aceptar = new SimpleButton { Text = "Aceptar", Location = new Point(130, 44), Size = new Size(75, 23), DialogResult = DialogResult.OK };
                var cancelar = new SimpleButton { Text = "Cancelar", Location = new Point(217, 44), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
                dialogo.Controls.AddRange(new Control[] { lista, aceptar, cancelar });
                dialogo.AcceptButton = aceptar;
                dialogo.CancelButton = cancelar;
                dialogo.ClientSize = new Size(304, 79);
                dialogo.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialogo.MaximizeBox = false;
                dialogo.MinimizeBox = false;
                dialogo.StartPosition = FormStartPosition.CenterParent;
                dialogo.Text = "Leer presentaciones del proyecto";
                if (dialogo.ShowDialog() != DialogResult.OK)
                    return null;
                // Cancel, or closing the dialog, returns null. The selected index points into
                // proyectos because the titles were added in the same order.
                return lista.SelectedIndex < 0 ? null : proyectos[lista.SelectedIndex];
            }
        }
    }
}
