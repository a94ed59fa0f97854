/*
 * Shows a fixed dialog whose read-only grid binds the list passed to SetGridData, which must be
 * called before the form is shown. Aceptar, Enter or a double-click on a data row closes it with
 * OK. SelectedProject then reads the current row, and is null if the list was empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalreRex.Windows.ProjectSession;

namespace ProjectSelection;

/// <summary>
/// Lists the saved project sessions and lets the user pick the one to export.
/// </summary>
public class ProjectSelectionForm : XtraForm
{
    private DataGridView grid;
    private SimpleButton btnAceptar;
    private SimpleButton btnCancelar;

    public ProjectSelectionForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The project of the selected row, or null when no row is selected.
    /// </summary>
    public ProjectSessionInfo SelectedProject
    {
        get { return grid.CurrentRow?.DataBoundItem as ProjectSessionInfo; }
    }

    public void SetGridData(List<ProjectSessionInfo> projects)
    {
        grid.DataSource = projects;
    }

    private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        // Double-clicks on the header report RowIndex −1.
        if (e.RowIndex >= 0)
        {
            DialogResult = DialogResult.OK;
        }
    }

    private void InitializeComponent()
    {
        this.grid = new DataGridView();
        this.btnAceptar = new SimpleButton();
        this.btnCancelar = new SimpleButton();
        this.SuspendLayout();
        // 
        // grid
        // 
        this.grid.AllowUserToAddRows = false;
        this.grid.AllowUserToDeleteRows = false;
        this.grid.AutoGenerateColumns = false;
        this.grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "ShortName", HeaderText = "Proyecto", Width = 150 });
        this.grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Title", HeaderText = "Nombre", Width = 220 });
        this.grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Path", HeaderText = "Servidor", Width = 120 });
        this.grid.Location = new Point(12, 12);
        this.grid.MultiSelect = false;
        this.grid.Name = "grid";
        this.grid.ReadOnly = true;
        this.grid.RowHeadersVisible = false;
        this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.grid.Size = new Size(520, 240);
        this.grid.TabIndex = 0;
        this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
        // 
        // btnAceptar
        // 
        this.btnAceptar.DialogResult = DialogResult.OK;
        this.btnAceptar.Location = new Point(376, 262);
        this.btnAceptar.Name = "btnAceptar";
        this.btnAceptar.Size = new Size(75, 23);
        this.btnAceptar.TabIndex = 1;
        this.btnAceptar.Text = "&Aceptar";
        // 
        // btnCancelar
        // 
        this.btnCancelar.DialogResult = DialogResult.Cancel;
        this.btnCancelar.Location = new Point(457, 262);
        this.btnCancelar.Name = "btnCancelar";
        this.btnCancelar.Size = new Size(75, 23);
        this.btnCancelar.TabIndex = 2;
        this.btnCancelar.Text = "&Cancelar";
        // 
        // ProjectSelectionForm
        // 
        this.AcceptButton = this.btnAceptar;
        this.CancelButton = this.btnCancelar;
        this.ClientSize = new Size(544, 295);
        this.Controls.Add(this.grid);
        this.Controls.Add(this.btnAceptar);
        this.Controls.Add(this.btnCancelar);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ProjectSelectionForm";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Seleccionar proyecto";
        this.ResumeLayout(false);
    }
}
