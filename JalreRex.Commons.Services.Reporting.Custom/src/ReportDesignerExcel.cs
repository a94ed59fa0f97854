using System;
using System.Windows.Forms;
using JalreRex.Commons.Utils;
using Microsoft.Win32;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Threading;
using Excel = Microsoft.Office.Interop.Excel;
using System.Collections.Generic;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Es la clase que abre el diseñador de reportes en Excel mediante su addin.
    /// </summary>
    public class ReportDesignerExcel
    {
        /// <summary>
        /// Es progid del addin.
        /// </summary>
        private string addinProgId;
        /// <summary>
        /// Es el nombre del excel a diseñar
        /// </summary>
        private string designFileName;
        /// <summary>
        /// Es el nombre del archivo de configuración
        /// </summary>
        private string cfgFileName;
        /// <summary>
        /// Es el formato de datos personalizado que se deberia aplicar a las celdas
        /// </summary>
        private string customFormats;
        /// <summary>
        /// Son los parametros personalizados
        /// </summary>
        private Dictionary<string, object> customParams;

        /// <summary>
        /// Shared by all instances so each designer window opened in the process gets a distinct
        /// caption number.
        /// </summary>
        private static int index = 0;
        /// <summary>
        /// Es el sub-folder dentro del folder de configuración de los parámetros
        /// </summary>
        private string relativeParamsPath;

        /// <summary>
        /// Crea la clase ReportDesignerExcel
        /// </summary>
        /// <param name="addinProgId">Es el progid del addin de diseñador de reportes ej ("Jalrerex.Reporting.Designer.Excel.AddinDesigner")</param>
        /// <param name="relativeParamsPath">Es el sub folder bajo ProgramData de los parametros</param>
        /// <param name="designfileName">El nombre del archivo que se va a abrir para diseñar el reporte</param>
        /// <param name="cfgFileName">El nombre del archivo de configuración.</param>
        /// <param name="customFormats">Son los formatos personalizados de celda customs.</param>
        /// <param name="customParams">Son los parametros personalizados.</param>
        public ReportDesignerExcel(string addinProgId, string relativeParamsPath, string designfileName, string cfgFileName, string customFormats, Dictionary<string, object> customParams)
        {
            this.addinProgId = addinProgId;
            this.relativeParamsPath = relativeParamsPath;
            this.designFileName = designfileName;
            this.cfgFileName = cfgFileName;
            this.customFormats = customFormats;
            this.customParams = customParams;
        }

        /// <summary>
        /// Muestra el form de Diseño
        /// </summary>
        public void Show()
        {
            // Without a file to design nothing is done, not even turning the add-in on.
            if (designFileName == null)
            {
                return;
            }

            //Prender el Addin.
            if (!ActivaAddInDesigner(true))
            {
                return;
            }

            try
            {
                ReportDesignerParams reportDesignerParams = new ReportDesignerParams();
                reportDesignerParams.FilePathReportCfg = cfgFileName;
                reportDesignerParams.CustomParams = customParams;
                // The add-in picks up its parameters from this XML file under the common
                // application data folder, so it is written before Excel is created.
                XmlSerializationService.Serialize<ReportDesignerParams>(System.IO.Path.Combine(System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), relativeParamsPath), "ReportDesignerParams.xml"), reportDesignerParams);

                //Creamos Excel 
                Excel.Application excel = null;
                try
                {
                    excel = new Excel.Application();

                    // The counter makes the caption unique, which is what BringToFrontExcel uses
                    // to find the window.
                    index++;
                    excel.Caption = String.Format("Diseñador de OPUS ({0})", index);
                    Application.DoEvents(); //Sin este llamado, no se actualiza el caption...
                    excel.Visible = true;
                    // With UserControl set, the Excel instance stays open for the user after the
                    // COM reference is released.
                    excel.UserControl = true;
                    Application.DoEvents();

                    Excel.Workbooks excel_Workbooks = null;
                    Excel._Workbook excel_Workbook = null;
                    Excel.Worksheet Sheet1 = null;
                    Excel.Range Seleccion = null;
                    CultureInfo cultureSave = Thread.CurrentThread.CurrentCulture;
                    // Interop calls run under en-US, and the previous culture is restored in the
                    // finally block even when opening fails.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                    try
                    {
                        excel_Workbooks = excel.Workbooks;
                        excel_Workbook = excel_Workbooks.Open(designFileName, AddToMru: false);
                        if (excel_Workbook != null)
                        {
                            if (customFormats != null)
                            {
                                Sheet1 = (Excel.Worksheet)(excel_Workbook.ActiveSheet);
                                Seleccion = Sheet1.Range["A1", Type.Missing];
                                String formatoActual = Seleccion.NumberFormat;

                                // Each format in the pipe-separated list is applied once to A1 to
                                // register it in the workbook, then the original format is put
                                // back.
                                foreach (string customFormat in customFormats.Split('|'))
                                {
                                    Seleccion.NumberFormat = customFormat;
                                }
                                Seleccion.NumberFormat = formatoActual;
                                // Marking the workbook saved keeps Excel from asking to save
                                // changes that only came from registering the formats.
                                excel_Workbook.Saved = true;
                            }
                        }
                    }
                    finally
                    {
                        // Every COM object taken here is released explicitly so that no reference
                        // keeps the Excel process alive after the user closes it.
                        if (Seleccion != null)
                        {
                            Marshal.ReleaseComObject(Seleccion);
                        }
                        if (Sheet1 != null)
                        {
                            Marshal.ReleaseComObject(Sheet1);
                        }
                        if (excel_Workbook != null)
                        {
                            Marshal.ReleaseComObject(excel_Workbook);
                        }
                        if (excel_Workbooks != null)
                        {
                            Marshal.ReleaseComObject(excel_Workbooks);
                        }
                        Thread.CurrentThread.CurrentCulture = cultureSave;
                    }

                    Application.DoEvents();
                    UtilsWindowsApi.BringToFrontExcel(excel.Caption);
                }
                finally
                {
                    if (excel != null)
                    {
                        Marshal.ReleaseComObject(excel);
                    }
                }
            }

            catch (Exception exception)
            {
                MessageBox.Show($"Ocurrio el siguiente error al mostrar el diseñador : {exception.ToString()}", "Error en OPUS", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                //Apagar el Addin.
                ActivaAddInDesigner(false);
            }
        }

        /// <summary>
        /// Se apaga o prende el addin del diseñador de reportes en Excel.
        /// </summary>
        /// <param name="enabled">Es True si se prende el addin.</param>
        /// <returns>True si el addin se pudo prender/apagar.</returns>
        private bool ActivaAddInDesigner(bool enabled)
        {

            String userKey = Path.Combine(@"Software\Microsoft\Office\Excel\Addins", addinProgId);
            //abre el registry con el path del addin.
            //True, es para abrir en escritura.
            RegistryKey key2 = Registry.CurrentUser.OpenSubKey(userKey, true);
            if (key2 == null)
            {
                MessageBox.Show("El diseñador de reportes no se encuentra instalado. El diseñador no se ejecutará correctamente", Application.ProductName);
                return false;
            }

            //prendo el addIn. LoadBehavior(prendido = 3 / apagado = 0)
            key2.SetValue("LoadBehavior", enabled ? 3 : 0);
            return true;
        }
    }
}
