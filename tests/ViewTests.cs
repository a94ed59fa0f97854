/*
 * Runs the main window's commands and the budget sheet's presentation services against the sample
 * project. Covered are command enabling, the explorer command that shows the sheet as a tree, and
 * importing, deleting, exporting and applying presentations. Column width and layout saving are
 * covered too, as are applying tree presentations twice and the column format dialog's buttons and
 * checks. A call that shows a modal box only returns once the box closes, so the box is answered
 * from a Windows Forms Timer or an Application.Idle handler that finds the open form and acts on
 * it. Private members are reached by reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList.Nodes;
using JalreRex.Commons.Services;
using JalreRex.Presentation;
using JalreRex.Presentation.Dialogs;
using JalreRex.Windows;
using JalreRex.Windows.Commands;
using JalreRex.Windows.Views;
using Jalrerex.Container;
using Opus.BusinessDomain.Presupuesto;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The budget sheet view and the view commands of the main window, which act on the selected view.
    /// </summary>
    public class ViewTests
    {
        [Fact]
        public void ViewCommandsAreDisabledWithNoViewWhileTheWindowsOwnCommandsStayEnabled()
        {
            // Clears the shared container before the form is built over Program.Container.
            IocContainer.Instance.SetContainer(null);
            using (new MainForm(Program.Container))
            {
                var commands = Program.Container.Resolve<CommandManager>().Commands;
                Command preview = commands[GlobalCommandKeys.PrintPreviewCommand], cascade = commands[GlobalCommandKeys.CascadeWindowsCommand];

                // DoUpdate recomputes Enabled. Print preview needs a selected view, while
                // cascading windows is the window's own command, so the two come out different
                // here.
                preview.DoUpdate();
                cascade.DoUpdate();

                Assert.False(preview.Enabled);
                Assert.True(cascade.Enabled);
            }
        }

        [Fact]
        public void TheExplorersCommandShowsTheSampleBudgetSheetAsATreeOfItsRows()
        {
            ObraDemo.Open();
            var container = IocContainer.Instance.GetContainer();
            // ProjectSchema.xml is put in the common application folder before the form opens.
            // File.Copy without overwrite throws if the file is already there.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProjectSchema.xml"), Path.Combine(container.Resolve<PathProviderService>().CommonApplicationPath, "ProjectSchema.xml"));
            using (var form = new MainForm(container))
            {
                // The sample session is opened by its id before the command runs, so the command
                // has a project to show the sheet for.
                form.AbrirProyecto(ObraDemo.SessionId);
                var command = container.Resolve<CommandManager>().Commands["MostrarHojaDePresupuesto"];

                command.DoExecute();

                // The active view controller is cast to the budget sheet's controller to reach its
                // tree.
                var view = ((HojaDePresupuestoViewController)form.ObtenerViewController()).View;
                TreeListNode concepto = view.TreeListControl.FindNodeByFieldValue("ClaveDeRenglon", "A-02");
                // Row A-02 carries a total of 12650 and sits under row A, so the rows form a tree
                // by grouping rather than a flat list.
                Assert.Equal(12650m, concepto.GetValue("Total"));
                Assert.Equal("A", concepto.ParentNode.GetValue("ClaveDeRenglon"));
                Assert.Equal("Hoja de presupuesto", form.ApplicationController.Application.ProjectWindows.Selected.SelectedView.Title);
            }
        }

        [Fact]
        public void AnImportedPresentationIsSavedAndReadBackAsTheSheetsTreePresentationWithItsColumns()
        {
            ImportarPresentaciones();

            // The "Estándar" presentation comes from the imported file and is read back as a tree
            // presentation.
            var leida = (TreeControlPresentation)PresentationService.GetPresentationDB(ObraDemo.SessionId, "vistaPresupuesto", "Estándar");

            Assert.Empty(leida.Rows);
            // Columns are ordered by Position, not by the order they are stored in, before their
            // captions are compared.
            Assert.Equal(new[] { "Clave", "Descripción", "Unidad", "Cantidad", "Precio unitario", "Importe" }, leida.Columns.OrderBy(c => c.Position).Select(c => c.Caption));
        }

        [Fact]
        public void DeletingAllPresentationsOfAViewRemovesThemFromTheDatabase()
        {
            ImportarPresentaciones();

            BorrarPresentaciones();

            Assert.Empty(PresentationService.GetPresentationsListDB(ObraDemo.SessionId, "vistaPresupuesto"));
        }

        [Fact]
        public void ExportingAViewsPresentationsWritesEachOnce()
        {
            ImportarPresentaciones();
            string archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");

            using (var grid = new GridControl())
            using (var timer = new Timer { Interval = 300 })
            {
                // The save box is given the file's name and saved as soon as it shows.
                timer.Tick += (sender, e) =>
                {
                    Form dialogo = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Guardar presentaciones");
                    // Ticks before the save box is open do nothing; the timer is stopped before
                    // acting, so a later tick cannot act on the box again.
                    if (dialogo == null) return;
                    timer.Stop();
                    // The empty combo box is taken as the file name field; its Text is set to the
                    // target path.
                    dialogo.Controls.OfType<ComboBox>().Single(c => c.Text == "").Text = archivo;
                    dialogo.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                };
                timer.Start();
                // SavePresentationsToFile blocks while its save box is open; the timer's ticks
                // still arrive through the box's message loop on the same thread.
                new GridPresentationService(grid, ObraDemo.SessionId, "vistaPresupuesto", "").SavePresentationsToFile(false);
            }

            // Single fails if the file holds more than one presentation, so a presentation written
            // twice would show here; the one written carries all six columns.
            Assert.Equal(6, Assert.Single(new PersistentPresentationManager(archivo).Presentations).Columns.Count);
        }

        [Fact]
        public void DeletingTheAppliedPresentationInThePresentationsBoxAppliesTheDefaultOne()
        {
            ImportarPresentaciones();
            var service = new GridPresentationService(new GridControl(), ObraDemo.SessionId, "vistaPresupuesto", "");
            // "Estándar" is applied first so that the presentation deleted in the box is the one
            // in use.
            service.ApplyPresentation("Estándar");

            // The box deletes the chosen presentation and is accepted as soon as it shows.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form box = Application.OpenForms.OfType<PresentationsForm>().FirstOrDefault();
                    if (box == null) return;
                    timer.Stop();
                    // Both buttons are looked up inside the box's only FlowLayoutPanel by their
                    // captions.
                    Func<string, Button> boton = texto => box.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == texto);
                    boton("Eliminar").PerformClick();
                    boton("Aceptar").PerformClick();
                };
                timer.Start();
                service.ManagePresentations();
            }

            // Once the applied presentation is gone, "Predeterminado" becomes the current one.
            Assert.Equal("Predeterminado", service.GetCurrentPresentation().PresentationKey);
        }

        // "Importar presentaciones" with the presentation file shipped beside App.exe, in place of the budget sheet's stored ones.
        private static void ImportarPresentaciones()
        {
            ObraDemo.Open();
            // Stored presentations are deleted first, so the import starts from an empty list and
            // does not add to one left by another test.
            BorrarPresentaciones();
            // The parameter types passed to GetMethod pick the overload that takes one string
            // path.
            typeof(PresentationService).GetMethod("ImportPresentationsFromFile", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(string) }, null)
                .Invoke(new DefaultPresentationService(ObraDemo.SessionId), new object[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PresentacionesDefault.xml") });
        }

        // "Eliminar presentaciones" on the budget sheet, its confirmation box answered "Yes" as soon as it shows.
        private static void BorrarPresentaciones()
        {
            using (var grid = new GridControl())
            using (var timer = new Timer { Interval = 200 })
            {
                // Every tick answers each open MessageBoxForm with Yes. The timer is never stopped
                // here; it ends when the using block disposes it.
                timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => f.DialogResult = DialogResult.Yes);
                timer.Start();
                new GridPresentationService(grid, ObraDemo.SessionId, "vistaPresupuesto", "").DeletePresentationList();
            }
        }

        [Fact]
        public void AGridColumnWithNoEditorOfItsOwnIsAlignedByTheTypeOfItsValues()
        {
            ObraDemo.Open();
            // The one column holds a decimal, and no editor is set for it.
            var grid = new GridControl { DataSource = new[] { new { Cantidad = 1m } } };
            ((DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView).Columns.AddVisible("Cantidad");

            // Nothing is imported for "vistaSinPresentaciones", so the current presentation is
            // built from the grid. The decimal column then comes out right-aligned.
            var service = new GridPresentationService(grid, ObraDemo.SessionId, "vistaSinPresentaciones", "");

            Assert.Equal(TextAlignment.Right, service.GetCurrentPresentation().GetColumnPresentation("Cantidad").CellTextAlign);
        }

        [Fact]
        public void AColumnsNewWidthAndTheGridsLayoutAreSavedIntoTheStoredPresentation()
        {
            ImportarPresentaciones();
            var grid = new GridControl();
            ((DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView).Columns.AddVisible("Clave").Caption = "Código";
            var service = new GridPresentationService(grid, ObraDemo.SessionId, "vistaPresupuesto", "");

            // The new width goes to Descripcion, which the grid does not show. The read-back
            // confirms the width survives the layout update that follows.
            service.UpdateColumnPresentationWidth("Estándar", "Descripcion", 321);
            // Takes the grid's layout into "Estándar", including the caption "Código" given to
            // Clave.
            service.UpdatePresentationFromControl("Estándar");

            var leida = PresentationService.GetPresentationDB(ObraDemo.SessionId, "vistaPresupuesto", "Estándar");
            Assert.Equal(321, leida.GetColumnPresentation("Descripcion").Width);
            Assert.Equal("Código", leida.GetColumnPresentation("Clave").Caption);
        }

        [Fact]
        public void ApplyingATreePresentationGroupedToLevelThreeTwiceKeepsOneRowALevel()
        {
            var presentation = new TreeControlPresentation("vistaPresupuesto", "Agrupada");
            // Passing true makes GetColumnPresentation add the column when the presentation lacks
            // it.
            ColumnPresentation agrupada = presentation.GetColumnPresentation("Clave", true);
            agrupada.ShowOnGroup = true;
            agrupada.Grouping = "3";

            AplicarUnaTrasOtra(presentation, presentation);

            // Grouping to level three yields rows for levels 0, 1 and 2 only once; the second
            // application must not add a second set.
            Assert.Equal(new[] { 0, 1, 2 }, presentation.Rows.Select(r => r.Level));
        }

        [Fact]
        public void ApplyingATreePresentationTwiceLeavesOneRowFormatALevelOnTheTree()
        {
            var tree = AplicarUnaTrasOtra(new TreeControlPresentation("vistaPresupuesto", "Niveles"), new TreeControlPresentation("vistaPresupuesto", "Niveles"));

            // Three format conditions, one per level of a fresh "Niveles" presentation, are left
            // after two applications, not six.
            Assert.Equal(3, tree.FormatConditions.Count);
        }

        [Fact]
        public void ARowFormatForLevelThreeMatchesTheRowsLevelField()
        {
            var presentation = new TreeControlPresentation("vistaPresupuesto", "Niveles");
            presentation.AddRowPresentation(3);

            var tree = AplicarUnaTrasOtra(presentation, presentation);

            // The level-3 row format compares the hidden Nivel column with 3, not the visible
            // Descripcion column.
            Assert.Same(tree.Columns["Nivel"], tree.FormatConditions.Single(c => Equals(c.Value1, 3)).Column);
        }

        // Applies two tree presentations, one after the other, to a budget tree whose one visible column is Descripcion
        // and which holds the rows' level in a hidden column.
        private static DevExpress.XtraTreeList.TreeList AplicarUnaTrasOtra(TreeControlPresentation primera, TreeControlPresentation segunda)
        {
            ObraDemo.Open();
            var tree = new DevExpress.XtraTreeList.TreeList();
            tree.Columns.AddField("Descripcion").Visible = true;
            tree.Columns.AddField("Nivel");
            var service = new TreePresentationService(tree, ObraDemo.SessionId, "vistaPresupuesto", null, null, null, "");
            // ApplyPresentationToControl is private, so it is found once and invoked twice with
            // each presentation in turn.
            MethodInfo aplicar = typeof(TreePresentationService).GetMethod("ApplyPresentationToControl", BindingFlags.NonPublic | BindingFlags.Instance);
            aplicar.Invoke(service, new object[] { primera });
            aplicar.Invoke(service, new object[] { segunda });
            return tree;
        }

        private static ControlPresentation Columnas(params string[] nombres)
        {
            var presentation = new ControlPresentation("vistaPresupuesto");
            foreach (string nombre in nombres)
            {
                // The receiver is evaluated first, so the column is added before Count is read.
                // Columnas("Clave", "Descripcion", "Unidad") therefore gives positions 1, 2 and 3.
                presentation.GetColumnPresentation(nombre, true).Position = presentation.Columns.Count;
            }
            return presentation;
        }

        [Fact]
        public void TheColumnFormatDialogHandsBackItsEditsOnAcceptAndNothingOnCancel()
        {
            var presentation = Columnas("Clave");
            // Hooks an Idle handler that, once the dialog is visible, sets the first column's
            // caption in the dialog's own presentation field and presses the named button. It then
            // returns what ShowDialog returned.
            bool Editar(string boton)
            {
                EventHandler idle = null;
                idle = (sender, e) =>
                {
                    var dialog = Application.OpenForms.OfType<ColumnPresentationConfigDialog>().FirstOrDefault(form => form.Visible);
                    if (dialog == null) return;
                    // The handler unhooks itself before acting, so it runs against one dialog
                    // only.
                    Application.Idle -= idle;
                    ((ControlPresentation)typeof(ColumnPresentationConfigDialog).GetField("presentation", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Columns[0].Caption = "Código";
                    dialog.Controls.OfType<Button>().Single(button => button.Text == boton).PerformClick();
                };
                Application.Idle += idle;
                // ShowDialog blocks until a button closes the dialog; Idle fires from the dialog's
                // own message loop.
                return new ColumnConfigPresenter().ShowDialog(presentation, "Clave", false, false);
            }

            Assert.False(Editar("Cancelar"));
            // After Cancel the caption is still null, so the dialog's edit did not reach the
            // presentation it was given.
            Assert.Null(presentation.Columns[0].Caption);
            Assert.True(Editar("Aceptar"));
            Assert.Equal("Código", presentation.Columns[0].Caption);
        }

        [Fact]
        public void MovingTheLastColumnDownPutsItFirstAndKeepsItSelected()
        {
            // Unidad is the last of three columns; one move down wraps it to first, giving Unidad,
            // Clave, Descripcion.
            MoverUnidadLaDejaPrimeraYElegida(Columnas("Clave", "Descripcion", "Unidad"), "buttonBajar", 1);
        }

        [Fact]
        public void MovingAColumnUpTwiceMovesTheSameColumnAndLeavesTheNavigationColumnOut()
        {
            var presentation = Columnas("Navegacion", "Clave", "Descripcion", "Unidad");
            // The navigation column is left out of the list, so Unidad starts third. Up once gives
            // Clave, Unidad, Descripcion; up twice gives Unidad, Clave, Descripcion.
            presentation.Columns[0].EsDeNavegacion = true;
            MoverUnidadLaDejaPrimeraYElegida(presentation, "buttonSubir", 2);
        }

        // Presses the column format dialog's move button the given times with Unidad chosen: the list shown then reads
        // Unidad, Clave, Descripcion, and Unidad is still chosen.
        private static void MoverUnidadLaDejaPrimeraYElegida(ControlPresentation presentation, string boton, int veces)
        {
            using (var dialog = new ColumnPresentationConfigDialog(presentation, "Unidad", new ColumnConfigPresenter(), false, false))
            {
                Func<string, object> campo = nombre => typeof(ColumnPresentationConfigDialog).GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                for (int i = 0; i < veces; i++)
                    typeof(ColumnPresentationConfigDialog).GetMethod("ChangePositionButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new[] { campo(boton), EventArgs.Empty });

                // bindingSourceColumns is what the dialog's list shows, and its Current is the
                // chosen column.
                var columnas = (BindingSource)campo("bindingSourceColumns");
                Assert.Equal(new[] { "Unidad", "Clave", "Descripcion" }, columnas.List.Cast<ColumnPresentation>().Select(c => c.ColumnName));
                Assert.Equal("Unidad", ((ColumnPresentation)columnas.Current).ColumnName);
            }
        }

        [Fact]
        public void UncheckingVisibleOnTheOnlyVisibleColumnChecksItAgain()
        {
            var presentation = Columnas("Clave", "Unidad");
            presentation.Columns[1].Visible = false;
            using (var dialog = new ColumnPresentationConfigDialog(presentation, "Clave", new ColumnConfigPresenter(), false, false))
            {
                var visible = (CheckBox)typeof(ColumnPresentationConfigDialog).GetField("checkEditVisible", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);

                // Unidad is hidden, so Clave is the only visible column, and clearing its box is
                // undone at once.
                visible.Checked = false;

                Assert.True(visible.Checked);
            }
        }

        [Fact]
        public void ALevelsNewBackgroundColourShowsInTheRowPreview()
        {
            var presentation = new TreeControlPresentation("vistaPresupuesto", "Niveles");
            presentation.GetColumnPresentation("Clave", true);
            using (var dialog = new ColumnPresentationConfigDialog(presentation, "Clave", new ColumnConfigPresenter(), true, true))
            {
                Func<string, object> campo = nombre => typeof(ColumnPresentationConfigDialog).GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                // The stand-in grid reads the rows' fields when bound again, as the real one does when its list is reset.
                var grid = (GridControl)campo("gridControl");
                // Reassigning the same source makes the grid read the rows' fields again.
                grid.DataSource = grid.DataSource;

                ((DevExpress.XtraGrid.Views.Grid.GridView)campo("gridViewRows")).SetRowCellValue(0, (DevExpress.XtraGrid.Columns.GridColumn)campo("columnColorFondo"), System.Drawing.Color.Red.ToArgb());

                // The preview label's BackColor follows the edited row's colour.
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), ((Control)campo("labelRowPreview")).BackColor.ToArgb());
            }
        }
    }
}
