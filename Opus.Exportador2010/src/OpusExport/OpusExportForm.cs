/*
 * Builds a dialog that exports a stored project session into an OPUS 2010 work folder. A project
 * is either preselected by session id or picked from a list, and the target folder defaults to an
 * "Obras" subfolder beside the OPUS install path read from the registry. On Export, both fields
 * are checked and the folder is created. Template files are copied with the CONV token replaced by
 * the sanitized work name. MemberAccessors then loads and saves the budget through the session's
 * SQL Server connection. Finally the work is registered in OPUS's CUCB table when that table
 * exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Jalrerex.Commons.Services.Utility.DataBaseManagement;
using JalreRex.Commons.Services;
using JalreRex.Windows.Commons;
using JalreRex.Windows.ProjectSession;
using Exporter;
using Microsoft.Win32;
using ProjectSelection;

namespace OpusExport;

public partial class OpusExportForm : XtraForm
{
    /// <summary>
    /// Only assigned through WorkName; ExportWork passes it to SetReportInfo as the work name,
    /// separately from the sanitized file name taken from workNameEdit.
    /// </summary>
    private string _workName;
    private string _projectPath;
    /// <summary>
    /// Substring of template file names that CopyTemplateFiles replaces with the upper-cased
    /// sanitized name, e.g. a template "CONVP.dbf" with name "Obra_1" becomes "OBRA_1P.dbf".
    /// </summary>
    private string conversionToken;
    private MemberAccessors exporter;
    private ProjectSessionInfo selectedProject;
    private PathProviderService pathProviderService;
    private List<ProjectSessionInfo> projectSessions;
    private IContainer components = null;
    private SimpleButton btnAceptar;
    private SimpleButton btnCancelar;
    private ButtonEdit txtDirectorio;
    private LabelControl lblObra;
    private LabelControl lblDirectorio;
    protected ButtonEdit workNameEdit;

    public string WorkName
    {
        get { return _workName; }
        set { _workName = value; }
    }

    public string ProjectPath
    {
        get { return _projectPath; }
        set { _projectPath = value; }
    }

    public OpusExportForm(string projectSessionId)
    {
        conversionToken = "CONV";
        InitializeComponent();
        pathProviderService = new PathProviderService("Jalrerex\\2021\\Propuestas", "Plantillas", "Formatos", "Usuario", "Sistema", "Reportes", "Encabezados");
        exporter = new MemberAccessors();

        // An id that matches no session leaves selectedProject null and the name box empty.
        if (!string.IsNullOrEmpty(projectSessionId))
        {
            selectedProject = ProjectSessions.FirstOrDefault(psi => psi.ProjectSessionId == projectSessionId);
            if (selectedProject != null)
            {
                workNameEdit.Text = selectedProject.ShortName;
            }
        }

        // With an install path of "C:\Opus\Bin" and name "Puente", the default folder becomes
        // "C:\Opus\Obras\Puente". With no registry entry it stays empty, so Export is blocked
        // until a folder is chosen.
        ProjectPath = GetOpusInstallPath();
        string directory = ProjectPath;
        if (!string.IsNullOrEmpty(ProjectPath))
        {
            directory = Path.GetDirectoryName(ProjectPath) + "\\Obras\\" + workNameEdit.Text;
        }

        txtDirectorio.Text = directory;
    }

    /// <summary>
    /// btnAceptar has DialogResult OK, so each validation failure resets DialogResult to None to
    /// keep the dialog open.
    /// </summary>
    private void btnAceptar_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(workNameEdit.Text))
        {
            XtraMessageBox.Show("Falta ingresar el nombre de la obra en OPUS 2010", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            DialogResult = DialogResult.None;
            return;
        }

        if (string.IsNullOrEmpty(txtDirectorio.Text))
        {
            XtraMessageBox.Show("Falta ingresar la ruta de la obra en OPUS 2010", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            DialogResult = DialogResult.None;
            return;
        }

        // Order matters: the folder must exist before templates are copied into it, and the
        // templates are in place before the exporter writes the budget.
        using (new WaitCursor())
        {
            if (!Directory.Exists(txtDirectorio.Text))
            {
                Directory.CreateDirectory(txtDirectorio.Text);
            }

            CreateWorkDatabase();
            ExportWork();
            Close();
        }
    }

    private void CreateWorkDatabase()
    {
        string fileName = SanitizeName(workNameEdit.Text.Trim());
        CreateWork(fileName);
    }

    /// <summary>
    /// If the user declines replacing an existing database, no templates are copied, but
    /// btnAceptar_Click still calls ExportWork afterwards.
    /// </summary>
    private void CreateWork(string fileName)
    {
        if (File.Exists(txtDirectorio.Text.Trim() + "\\" + fileName + "P.dbf")
            && XtraMessageBox.Show("La base de datos ya existe en el directorio, ¿Desea reemplazarla?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        {
            return;
        }

        CopyTemplateFiles(fileName, txtDirectorio.Text.Trim());
    }

    private void btnCancelar_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void txtDirectorio_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        // Starts browsing at the current text; a cancelled dialog keeps the existing folder.
        FolderBrowserDialog dialog = new FolderBrowserDialog();
        dialog.SelectedPath = txtDirectorio.Text;
        dialog.ShowNewFolderButton = true;
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            txtDirectorio.Text = dialog.SelectedPath;
        }
    }

    private void ExportWork()
    {
        Cursor = Cursors.WaitCursor;
        using (new WaitCursor())
        {
            string workName = WorkName;
            string fileName = SanitizeName(workNameEdit.Text.Trim());
            string directory = txtDirectorio.Text;
            // Uses selectedProject, set either in the constructor or by workNameEdit_ButtonClick.
            string connectionString = SQLServerConnectionStringFactory.CreateForDataBase(selectedProject);

            exporter.SetReportInfo(workName, fileName, directory, new LabelControl(), connectionString);
            exporter.LoadBudget();
            exporter.SaveProject();
            Cursor = Cursors.Default;

            string opusPath = GetOpusInstallPath();
            // Registration only happens when the install folder holds CUCB.DBF. The final success
            // message is shown even when OPUS is not installed.
            if (string.IsNullOrEmpty(opusPath))
            {
                XtraMessageBox.Show("OPUS2010 no se encuentra instalado. Para abrir la obra debe buscarla manualmente.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (File.Exists(opusPath + "\\CUCB.DBF"))
            {
                RegisterWork(fileName, opusPath, directory);
            }

            XtraMessageBox.Show("Se envió la información a OPUS 2010", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }

    /// <summary>
    /// The OPUSCMS key takes precedence over OPUSAEC10. The "Ruta" value of the first key found is
    /// returned, or an empty string when neither key exists.
    /// </summary>
    public string GetOpusInstallPath()
    {
        string path = string.Empty;
        if (Registry.LocalMachine.OpenSubKey("Software\\JalreRex\\OPUSCMS") != null)
        {
            path = Registry.LocalMachine.OpenSubKey("Software\\JalreRex\\OPUSCMS").GetValue("Ruta").ToString();
        }
        else if (Registry.LocalMachine.OpenSubKey("Software\\JalreRex\\OPUSAEC10") != null)
        {
            path = Registry.LocalMachine.OpenSubKey("Software\\JalreRex\\OPUSAEC10").GetValue("Ruta").ToString();
        }

        return path;
    }

    private void CopyTemplateFiles(string fileName, string targetDirectory)
    {
        Directory.CreateDirectory(targetDirectory);
        // Every file in the CONV template folder is copied, and existing targets are overwritten.
        FileInfo[] files = new DirectoryInfo(pathProviderService.CommonApplicationPath + "\\Importadores\\OPUS2010\\CONV").GetFiles();
        foreach (FileInfo file in files)
        {
            string destination = Path.Combine(targetDirectory, file.Name.Replace(conversionToken, fileName.ToUpper().Trim()));
            file.CopyTo(destination, true);
        }
    }

    /// <summary>
    /// The existence check matches on directory alone, trimmed and case-insensitive. The delete
    /// then removes rows matching both that directory and the name, and the insert adds one fresh
    /// row with upper-cased name and directory and zeroed numeric fields.
    /// </summary>
    private void RegisterWork(string fileName, string opusPath, string directory)
    {
        bool exists = false;
        foreach (DataRow row in LoadWorkRecords().Rows)
        {
            if (row["DIRECTORIO"].ToString().ToUpper().Trim() == directory.ToUpper().Trim())
            {
                exists = true;
                break;
            }
        }

        Dbf.CommandRunner runner = new Dbf.CommandRunner();
        runner.Abrir_Conexion(opusPath);
        if (exists)
        {
            string deleteSql = string.Format("DELETE FROM CUCB WHERE DIRECTORIO = '{0}' AND NOMBRE = '{1}'", EscapeSql(directory.Trim().ToUpper()), EscapeSql(fileName.ToUpper()));
            runner.EjecutarConsulta(deleteSql);
        }

        string insertSql = string.Format("INSERT INTO CUCB (NOMBRE, CLIENTE, AUTOR, DIRECTORIO, RECALCULAR, INDIRECTOS, FINANCIA, UTILIDAD, OTROS) VALUES ('{0}', '','','{1}',0,0,0,0,0)", EscapeSql(fileName.ToUpper()), EscapeSql(directory.ToUpper()));
        runner.EjecutarConsulta(insertSql);
        runner.Cerrar_Conexion();
    }

    /// <summary>
    /// Doubles single quotes so values can sit inside SQL literals, e.g. O'Brien becomes O''Brien.
    /// </summary>
    private static string EscapeSql(string value)
    {
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Without an install path the result is an empty table with no columns, so RegisterWork's loop
    /// finds nothing and inserts without deleting.
    /// </summary>
    public DataTable LoadWorkRecords()
    {
        DataTable table = new DataTable();
        string sql = "SELECT NOMBRE,DIRECTORIO FROM CUCB ORDER BY NOMBRE";
        Dbf.CommandRunner runner = new Dbf.CommandRunner();
        string opusPath = GetOpusInstallPath();
        if (string.IsNullOrEmpty(opusPath))
        {
            return table;
        }

        runner.Abrir_Conexion(opusPath);
        table = runner.ObtenerTodo(sql, "CUCB");
        runner.Cerrar_Conexion();

        // Fixed-width fields come back space-padded and are trimmed here. The lower-case column
        // names still resolve because DataTable column lookup falls back to a case-insensitive
        // match.
        foreach (DataRow row in table.Rows)
        {
            row["nombre"] = row["nombre"].ToString().Trim();
            row["directorio"] = row["directorio"].ToString().Trim();
        }

        return table;
    }

    /// <summary>
    /// Picking a project recomputes the default folder exactly as the constructor does, overwriting
    /// any folder typed or browsed earlier.
    /// </summary>
    private void workNameEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        ProjectSelectionForm dialog = new ProjectSelectionForm();
        dialog.SetGridData(ProjectSessions);
        if (dialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        selectedProject = dialog.SelectedProject;
        workNameEdit.Text = selectedProject.ShortName;

        string directory = ProjectPath;
        if (!string.IsNullOrEmpty(ProjectPath))
        {
            directory = Path.GetDirectoryName(ProjectPath) + "\\Obras\\" + workNameEdit.Text;
        }

        txtDirectorio.Text = directory;
    }

    /// <summary>
    /// Each character outside ASCII letters, digits and underscore becomes an underscore. Replace
    /// swaps every occurrence at its first hit, so "Obra Nº 3" yields "Obra_N__3".
    /// </summary>
    private string SanitizeName(string name)
    {
        Regex invalidCharacter = new Regex("[^a-zA-Z0-9_]");
        char[] characters = name.ToCharArray();
        for (int i = 0; i < characters.Length; i++)
        {
            if (invalidCharacter.IsMatch(characters[i].ToString()))
            {
                name = name.Replace(characters[i].ToString(), "_");
            }
        }

        return name;
    }

    /// <summary>
    /// Loaded once on first use and cached. Sessions with ProjectTypeId "AjusteDeCostos" are left
    /// out of both the preselection lookup and the picker.
    /// </summary>
    private List<ProjectSessionInfo> ProjectSessions
    {
        get
        {
            if (projectSessions == null)
            {
                ProjectSessionService service = new ProjectSessionService(pathProviderService, "ProjectSessionList.xml");
                projectSessions = service.GetProjectSessionList(default(DataRepositoryModule))
                    .Where(psi => psi.ProjectTypeId != "AjusteDeCostos")
                    .ToList();
            }

            return projectSessions;
        }
    }

    /// <summary>
    /// Releases designer components before the base form disposes its controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// workNameEdit hides its text editor, so the work name can only come from the constructor or
    /// the project picker button.
    /// </summary>
    private void InitializeComponent()
    {
        this.btnAceptar = new SimpleButton();
        this.btnCancelar = new SimpleButton();
        this.txtDirectorio = new ButtonEdit();
        this.lblObra = new LabelControl();
        this.lblDirectorio = new LabelControl();
        this.workNameEdit = new ButtonEdit();
        ((ISupportInitialize)this.txtDirectorio.Properties).BeginInit();
        ((ISupportInitialize)this.workNameEdit.Properties).BeginInit();
        this.SuspendLayout();
        // 
        // btnAceptar
        // 
        this.btnAceptar.DialogResult = DialogResult.OK;
        this.btnAceptar.Location = new Point(292, 66);
        this.btnAceptar.Name = "btnAceptar";
        this.btnAceptar.Size = new Size(75, 23);
        this.btnAceptar.TabIndex = 2;
        this.btnAceptar.Text = "&Exportar";
        this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
        // 
        // btnCancelar
        // 
        this.btnCancelar.DialogResult = DialogResult.Cancel;
        this.btnCancelar.Location = new Point(373, 66);
        this.btnCancelar.Name = "btnCancelar";
        this.btnCancelar.Size = new Size(75, 23);
        this.btnCancelar.TabIndex = 3;
        this.btnCancelar.Text = "&Cancelar";
        this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
        // 
        // txtDirectorio
        // 
        this.txtDirectorio.Location = new Point(100, 40);
        this.txtDirectorio.Name = "txtDirectorio";
        this.txtDirectorio.Properties.Buttons.AddRange(new EditorButton[]
        {
            new EditorButton()
        });
        this.txtDirectorio.Size = new Size(348, 20);
        this.txtDirectorio.TabIndex = 1;
        this.txtDirectorio.ButtonClick += new ButtonPressedEventHandler(this.txtDirectorio_ButtonClick);
        // 
        // lblObra
        // 
        this.lblObra.Location = new Point(12, 16);
        this.lblObra.Name = "lblObra";
        this.lblObra.Size = new Size(82, 13);
        this.lblObra.TabIndex = 3;
        this.lblObra.Text = "Proyecto fuente:";
        // 
        // lblDirectorio
        // 
        this.lblDirectorio.Location = new Point(12, 43);
        this.lblDirectorio.Name = "lblDirectorio";
        this.lblDirectorio.Size = new Size(88, 13);
        this.lblDirectorio.TabIndex = 4;
        this.lblDirectorio.Text = "Directorio destino:";
        // 
        // workNameEdit
        // 
        this.workNameEdit.Location = new Point(100, 13);
        this.workNameEdit.Name = "txtObra";
        this.workNameEdit.Properties.Buttons.AddRange(new EditorButton[]
        {
            new EditorButton()
        });
        this.workNameEdit.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
        this.workNameEdit.Size = new Size(348, 20);
        this.workNameEdit.TabIndex = 5;
        this.workNameEdit.ButtonClick += new ButtonPressedEventHandler(this.workNameEdit_ButtonClick);
        // 
        // OpusExportForm
        // 
        this.AcceptButton = this.btnAceptar;
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.btnCancelar;
        this.ClientSize = new Size(454, 97);
        this.Controls.Add(this.workNameEdit);
        this.Controls.Add(this.lblDirectorio);
        this.Controls.Add(this.lblObra);
        this.Controls.Add(this.txtDirectorio);
        this.Controls.Add(this.btnCancelar);
        this.Controls.Add(this.btnAceptar);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.KeyPreview = true;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "Exportar2010CrearObraDialog";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Exportar hacia OPUS 2010";
        ((ISupportInitialize)this.txtDirectorio.Properties).EndInit();
        ((ISupportInitialize)this.workNameEdit.Properties).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
