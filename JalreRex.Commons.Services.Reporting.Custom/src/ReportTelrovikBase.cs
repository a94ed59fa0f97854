/*
 * Serves as the common base for reports, plugging overridable hooks into the DevExpress report
 * lifecycle and adding helpers that every report shares. When scripts initialize, subclasses
 * supply assembly references and script text through CollectReferences and CollectScripts. The
 * references are resolved against the application startup folder and prepended only once. The
 * script text is written inside a marked region of ScriptsSource, so the rest of the script code
 * is kept. ProcesaTagsEspeciales walks every band, control and nested control and hands each data
 * binding to a callback the caller supplies. Boolean parameter prompts use check boxes whose
 * values are copied back on submit, Excel export subscribers receive the workbook and sheet names,
 * and ResetPageSizeToExportXls widens the page to fit the widest control.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data.Browsing.Design;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Native.Data;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using SpreadsheetGear;

namespace JalreRex.Commons.Services.Reporting.Custom
{
    /// <summary>
    /// Clase base de todos los reportes
    /// </summary>
    public partial class ReportTelrovikBase : XtraReport
    {
        /// <summary>Clase donde pondremos funciones adicionales customizadas a nuestros reportes.</summary>
        private readonly ReportCustomFunctions reportCustomFunctions;

        /// <summary>Constructor.</summary>
        public ReportTelrovikBase()
        {
            // The field is readonly, so this constructor is the only place it is assigned.
            reportCustomFunctions = new ReportCustomFunctions();
            InitializeComponent();
        }

        /// <summary>
        /// se usa para la traduccion si va a revirse en modo
        /// preliminar el reporte
        /// </summary>
        public ServicioTraduccionBaseAReporte ServicioTraduccionBaseAReporte { get; set; }

        /// <summary>
        /// Para usar los metodos de ReportTarget
        /// </summary>
        public ReportTarget ReportTarget { get; set; }

        /// <summary>
        /// Metodo a usar para poder preparar la 
        /// generacion del reporte
        /// </summary>
        /// <returns>si devuelve true siguer con el proceso</returns>
        public virtual bool PreparaReporte()
        {
            // A report that does not override this always proceeds; an override returns false to
            // stop generation.
            return true;
        }

        /// <summary>Evento llamado después de imprimir.</summary>
        /// <param name="e"></param>
        protected override void OnAfterPrint(EventArgs e)
        {
            // Subclass cleanup runs before the base implementation, on every print.
            FinalizaReporte();
            base.OnAfterPrint(e);
        }

        /// <summary>
        /// logica para terminar el procesamiento de lso reportes
        /// para que el ReportTarget termine
        /// </summary>
        protected virtual void FinalizaReporte()
        {
        }

        /// <summary>Permite optar por no desplegar una propiedad en el editor.
        /// Hay que llamar a e.ActionResult = DataContextFilterConfigureResult.RequestCustomizationFromEditor
        /// en eventos custom para permitir customizar la lista
        /// https://docs.devexpress.com/XtraReports/DevExpress.XtraReports.UI.XRDesignMdiController.CustomizePropertyGrid </summary>
        protected internal virtual void PrefilterProperties(DataContextFilterPropertiesEventArgs e)
        {
        }

        /// <summary>Procesa tags especiales.</summary>
        /// <param name="procesaTag">la función que procesará</param>
        public void ProcesaTagsEspeciales(Action<XRControl, XRBinding> procesaTag)
        {
            // Visits every band in Bands, margin bands included, in collection order.
            foreach (Band banda in Bands)
                ProcesaTagsEspeciales(banda, procesaTag);
        }

        /// <summary>Se procesan los campos encontrados en las demás bandas</summary>
        public void ProcesaTagsEspeciales(Band banda, Action<XRControl, XRBinding> procesaTag)
        {
            // A band the report does not have (the explorer drops the page header before the design is read) has no fields.
            if (banda == null) return;
            // The controls are copied into an ArrayList first, so the callback may add or remove
            // controls in the band without breaking this enumeration.
            foreach (XRControl control in new ArrayList(banda.Controls))
                ProcesaTagsEspeciales(control, procesaTag);
        }

        /// <summary>Se procesan los campos encontrados en el control.</summary>
        public void ProcesaTagsEspeciales(XRControl control, Action<XRControl, XRBinding> procesaTag)
        {
            // The control's own bindings are handled before its children, so a parent is always
            // visited before anything nested inside it.
            RevisaTagEspecial(control, procesaTag);

            // The same snapshot guards the nested collection, and the recursion descends to any
            // depth.
            foreach (XRControl subcontrol in new ArrayList(control.Controls))
                ProcesaTagsEspeciales(subcontrol, procesaTag);
        }

        /// <summary>Se fija si el tag del control es especial y en ese caso lo reemplaza.</summary>
        private void RevisaTagEspecial(XRControl control, Action<XRControl, XRBinding> procesaTag)
        {
            // The snapshot lets procesaTag remove or replace the binding it receives; a control
            // without bindings produces no callback.
            foreach (XRBinding db in new ArrayList(control.DataBindings))
                procesaTag(control, db);
        }

        #region metodos sobreescritos

        /// <summary>Recolecta lo necesario para guardar el script.</summary>
        protected override void OnSaveComponents(SaveComponentsEventArgs e)
        {
            // Subclasses gather their components first, so the base save already sees them.
            CollectComponentsToSave(e);

            base.OnSaveComponents(e);
        }

        /// <summary>Recolecta los componentes a guardar.</summary>
        protected virtual void CollectComponentsToSave(SaveComponentsEventArgs e)
        {
        }

        /// <summary>Obtiene el PrintingSystem (evita dar de alta el reporte en el Engine).</summary>
        protected internal PrintingSystemBase GetPrintingSystemTelrovik()
        {
            // Exposes the protected GetPrintingSystem to subclasses and to the rest of the
            // assembly.
            return GetPrintingSystem();
        }

        /// <summary>Crea un clone del reporte actual.</summary>
        protected override XtraReport CreateClone()
        {
            // The cast throws InvalidCastException if the base clone is not a ReportTelrovikBase.
            return (ReportTelrovikBase) base.CreateClone();
        }

        /// <summary>Inicializa el script.</summary>
        protected override void InitializeScripts()
        {
            // Script References
            var scriptReferences = "";
            // References start empty and overrides append file names separated by semicolons, for
            // example "A.dll;B.dll".
            CollectReferences(ref scriptReferences);
            SetReferences(scriptReferences);

            // Scripts
            var scripts = "";
            // Script text starts empty; the base CollectScripts adds two using directives and
            // overrides can append more.
            CollectScripts(ref scripts);

            // Agregamos al código del reporte las funciones sin que interfiera con el código del diseñador
            string inicioMarcaJalrerex = "#region codigo opus (no modificar)";
            // Script code must keep both markers intact, because their exact text is searched for
            // on each initialization.
            string finMarcaJalreRex = "#endregion codigo opus (no modificar)";
            // Finding an existing start marker means the region is replaced in place rather than
            // added a second time.
            var sourceEncontrado = ScriptsSource.IndexOf(inicioMarcaJalrerex);

            if(sourceEncontrado >= 0)
            {
                // The end marker is searched from the start of the text, independently of the
                // start marker.
                var indexFinMarcaJalreRexEncontrado = ScriptsSource.IndexOf(finMarcaJalreRex);
                // A start marker without an end marker leaves no way to know where the region
                // ends, so initialization stops here.
                if(indexFinMarcaJalreRexEncontrado < 0)
                    throw new
                        ArgumentException("El script está malformado, es posible que haya sido modificado");

                // Moves past the marker so the tail keeps only what follows the region; with the
                // marker at index 100 and its 37 characters, the tail starts at 137.
                indexFinMarcaJalreRexEncontrado += finMarcaJalreRex.Length;
                // Rebuilt as the text before the region, the start marker, the fresh scripts, the
                // end marker, then the remainder; the old region content is dropped and everything
                // outside it is kept as it was.
                ScriptsSource = ScriptsSource.Substring(0, sourceEncontrado) + inicioMarcaJalrerex + "\r\n"
                                + scripts + "\r\n" + finMarcaJalreRex
                                + ScriptsSource.Substring(indexFinMarcaJalreRexEncontrado);
            }
            else
                ScriptsSource =inicioMarcaJalrerex + "\r\n" + scripts + "\r\n" + finMarcaJalreRex + ScriptsSource;

            // Runs only after ScriptsSource and the references have been updated.
            base.InitializeScripts();
        }

        /// <summary>Recolecta las referencias.</summary>
        /// <param name="references"></param>
        protected virtual void CollectReferences(ref string references)
        {
        }

        /// <summary>Setea las referencias.</summary>
        /// <param name="references"></param>
        private void SetReferences(string references)
        {
            // Collects only the paths that are not yet listed.
            var sb = new StringBuilder();

            // Primero aseguramos que todas las dll se carguen desde al ruta base
            string[] refArray = references.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // Runs over every entry in order; RemoveEmptyEntries has already dropped the empty
            // entries left by doubled or trailing semicolons.
            for(var i = 1; i <= refArray.Length; i++)
            {
                // "A.dll" becomes the startup folder joined with "A.dll" plus CRLF; Path.Combine
                // keeps an entry that is already an absolute path unchanged.
                string currentReference = Path.Combine
                    (Application.StartupPath, refArray[i - 1]) + "\r\n";
                // The case-insensitive match, trailing CRLF included, keeps repeated
                // initializations from adding the same path twice.
                if(!ScriptReferencesString.ToUpper().Contains(currentReference.ToUpper()))
                    sb.Append(currentReference);
            }

            // New paths go before the existing references.
            sb.Append(ScriptReferencesString);
            ScriptReferencesString = sb.ToString();
        }

        /// <summary>Recolecta los scripts.</summary>
        /// <param name="scripts"></param>
        protected virtual void CollectScripts(ref string scripts)
        {
            // A CRLF comes first, so when scripts is empty the result starts with a blank line; an
            // override that skips the base call leaves these usings out.
            scripts = scripts + "\r\n" + "using JalreRex.Commons;" + "\r\n" +
                      "using JalreRex.Commons.Services;";
        }

        /// <summary>Pone parámetros.</summary>
        /// <param name="e"></param>
        protected override void OnParametersRequestBeforeShow(ParametersRequestEventArgs e)
        {
            // Editors are customized only when the report requests parameters, and the base call
            // always runs.
            if(RequestParameters)
                CustomOnParametersRequestBeforeShow(e);
            // The base runs after the editors have been replaced.
            base.OnParametersRequestBeforeShow(e);
        }

        /// <summary>Pone parámetros.</summary>
        /// <param name="e"></param>
        protected virtual void CustomOnParametersRequestBeforeShow(ParametersRequestEventArgs e)
        {
            // Only bool parameters are changed; other types keep their default editor.
            foreach(ParameterInfo pi in e.ParametersInformation)
                if(pi.Parameter.Type == typeof (bool))
                {
                    var checkEdit = new CheckEdit();
                    // The empty caption leaves only the box next to the parameter label.
                    checkEdit.Text = "";
                    pi.Editor = checkEdit;
                }
        }

        /// <summary>Se llama al cambiar los valores de los parámetros.</summary>
        /// <param name="e"></param>
        protected override void OnParametersRequestSubmit(ParametersRequestEventArgs e)
        {
            // The cast depends on every bool parameter having received a CheckEdit in
            // CustomOnParametersRequestBeforeShow; an override that assigns another editor makes
            // it throw.
            if(RequestParameters)
                foreach(ParameterInfo pi in e.ParametersInformation)
                    if(pi.Parameter.Type == typeof (bool))
                        pi.Parameter.Value = ((CheckEdit) pi.Editor).EditValue;
            // Runs after the values are copied, so the base submit sees the check box values.
            base.OnParametersRequestSubmit(e);
        }

        #endregion metodos sobreescritos

        /// <summary>
        /// Evento que ocurre cuando se exporto un reporte
        /// a excel
        /// </summary>
        public event EventHandler<AfterExportToArgs> AfterExportToExcel;

        /// <summary>
        /// Se indica cuando un reporte en se
        /// expoto a excel
        /// </summary>
        public virtual void OnAfterExportToXlsx(IWorkbook wb, string[] namesSheets)
        {
            // Nothing is raised when there are no subscribers.
            if(AfterExportToExcel != null)
                AfterExportToExcel(this, new AfterExportToArgs(wb, namesSheets));
        }

        /// <summary>
        /// Propiedad que indica el tamaño de la
        /// pagina que estaba antes de las modifiaciones hechas
        /// por la exportacioin a excel
        /// </summary>
        public SpreadsheetGear.PaperSize OriginalPaperSize { get; set; }

        /// <summary>
        /// Reset page size to to the one used
        /// when exporting to Excel
        /// </summary>
        public void ResetPageSizeToExportXls()
        {
            // Holds the largest right edge in report units.
            var widthLocal = 0;
            // Only the direct controls of each band are examined; nested controls are not.
            foreach(Band item in Bands)
                foreach(XRControl control in item.Controls)
                {
                    if(control.Right > widthLocal)
                        widthLocal = control.Right;
                }

            // With the default 254 + 254 margins and width 2159, a control ending at 1800 gives
            // 2308 > 2159 and the page grows; at 1600 the total is 2108 and nothing changes.
            if(Margins.Left + Margins.Right + widthLocal > PageWidth)
            {
                // The page is switched to Custom because the new width no longer matches a
                // standard paper size.
                PaperKind = PaperKind.Custom;
                PageWidth = Margins.Left + Margins.Right + widthLocal;
            }
        }
    }
}
