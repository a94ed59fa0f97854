/*
 * Shows project sessions in a DevExpress grid whose three columns bind by property name, and turns
 * grid events into the control's own events. A focus change passes the row handle and the focused
 * session. A double click and the context menu's delete item pass nothing, so listeners read
 * SelectedSession. PopulateList replaces the data source and then focuses the row that matches
 * FocusedItemMustBe, so that property must be set before the list is filled.
 */
namespace Jalrerex.Commons.Services.Utility.DataBaseManagement.Dialogos
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    using JalreRex.Data;

    /// <summary>
    /// Lista de proyectos con su información, que muestran los diálogos de búsqueda y apertura.
    /// </summary>
    public class InformacionDeProyectoUserControl : UserControl
    {
        private readonly GridControl gridControl;
        private readonly GridView gridView;
        private List<DataRepositoryInfo> sesiones = new List<DataRepositoryInfo>();

        public InformacionDeProyectoUserControl()
        {
            this.gridView = new GridView();
            this.gridControl = new GridControl { Dock = DockStyle.Fill, MainView = this.gridView };
            this.gridView.Columns.AddVisible("Title", "Proyecto");
            this.gridView.Columns.AddVisible("DataBaseName", "Base de datos");
            this.gridView.Columns.AddVisible("LastAccessDate", "Último acceso");
            // The session is read when the change happens, so it is null when the list is empty.
            this.gridView.FocusedRowChanged += (s, e) => this.FocusedSessionChanged?.Invoke(this, new FocusedRowObjectChangedEventArgs(e.FocusedRowHandle, this.SelectedSession));
            this.gridView.DoubleClick += (s, e) => this.DoubleClickSelected?.Invoke(this, EventArgs.Empty);

            var menu = new ContextMenuStrip();
            menu.Items.Add("Eliminar", null, (s, e) => this.EliminarItem?.Invoke(this, EventArgs.Empty));
            this.gridControl.ContextMenuStrip = menu;
            this.Controls.Add(this.gridControl);
        }

        public event EventHandler DoubleClickSelected;

        public event FocusedRowObjectChangedEventHandler FocusedSessionChanged;

        public event EventHandler EliminarItem;

        /// <summary>
        /// La sesión del renglón con el foco, o null si la lista está vacía.
        /// </summary>
        public DataRepositoryInfo SelectedSession => this.gridView.GetFocusedRow() as DataRepositoryInfo;

        /// <summary>
        /// La sesión que debe tener el foco al llenarse la lista.
        /// </summary>
        public DataRepositoryInfo FocusedItemMustBe { get; set; }

        public void PopulateList(List<DataRepositoryInfo> listaDeSesiones)
        {
            // A null list becomes an empty one, so the grid is cleared rather than left bound to
            // the old data.
            this.sesiones = listaDeSesiones ?? new List<DataRepositoryInfo>();
            this.gridControl.DataSource = this.sesiones;
            // Sessions match on both Path and DataBaseName, not by reference. For example, a
            // FocusedItemMustBe with the same path and database as the third item gives 2. No
            // match, or no FocusedItemMustBe, gives -1 and leaves focus where the grid put it.
            int indice = this.FocusedItemMustBe == null ? -1 : this.sesiones.FindIndex(s => s.Path == this.FocusedItemMustBe.Path && s.DataBaseName == this.FocusedItemMustBe.DataBaseName);
            if (indice >= 0)
            {
                // The list index is turned into a grid row handle, because the view's handles need
                // not follow the list's order.
                this.gridView.FocusedRowHandle = this.gridView.GetRowHandle(indice);
            }
        }
    }
}
