using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using Jalrerex.Container;
using JalreRex.Commons.Data;
using JalreRex.Commons.Services.Adu;
using JalreRex.Commons.Services.Expressions.Variables;
using JalreRex.Commons.Services.Reporting;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Commons.Services.Reporting.IU;
using JalreRex.Presentation;
using JalreRex.Windows.Commands;
using JalreRex.Windows.ProjectContext;
using JalreRex.Windows.UserInterfaceControls.Expressions;
using JalreRex.Windows.UserInterfaceControls.ViewControls;
using JalreRex.Windows.Views.Base;
using Opus.BusinessComponents.Contracts;
using NHibernate;
using Opus.BusinessDomain.Presupuesto;
using Opus.Commons.Settings;
using Opus.Planet.AdministradorReportes.Opciones;
using Opus.Planet.AdministradorReportes.ReportesSistema;
using USP.Express.Pro;
using USP.Express.Pro.Exceptions;

namespace JalreRex.Windows.Views
{
    /// <summary>
    /// Controlador de la hoja de presupuesto (vista "vistaPresupuesto"): los renglones del
    /// presupuesto del proyecto en un árbol, sus presentaciones, columnas calculadas y su impresión
    /// como reporte de presupuesto del sistema.
    /// </summary>
    public class HojaDePresupuestoViewController : BaseBusinessViewController<BaseTreeView>
    {
        public HojaDePresupuestoViewController()
            : base(new BaseViewContext<BaseTreeView>(new HojaDePresupuestoView()))
        {
        }

        public override int DocumentoOleVistaId
        {
            get { return 0; }
        }

        protected override OpcionImpresionReporte OpcionImpresionReporte
        {
            get { return OpcionImpresionReporte.Presupuesto; }
        }

        /// <summary>
        /// Besides the presentation, print and clipboard commands of every view, the sheet
        /// expands its tree by levels, by the selected groups or whole.
        /// </summary>
        protected override void SubscribeCommandHandlers()
        {
            base.SubscribeCommandHandlers();
            string[] niveles = { GlobalCommandKeys.ExpandirNivel0Command, GlobalCommandKeys.ExpandirNivel1Command,
                GlobalCommandKeys.ExpandirNivel2Command, GlobalCommandKeys.ExpandirNivel3Command, GlobalCommandKeys.ExpandirNivel4Command };
            for (int nivel = 0; nivel < niveles.Length; nivel++)
            {
                int nivelDelComando = nivel;
                viewCommandHandler.RegisterSupportedCommand(niveles[nivel], command => ExpandirHastaNivel(nivelDelComando), null);
            }
            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.ExpandirHastaNivelCommand,
                command => ExpandirHastaNivel(((IMainForm)IocContainer.Instance.GetContainer().Resolve<IEventLauncher>().GetItem("MainForm")).NivelExpansionSolicitado), null);
            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.ExpandirAgrupadorCommand,
                command => View.HacerOperacionSobreNodos(View.ObtenerNodosSeleccionados(), true, false), null);
            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.ExpandirTodoElAgrupadorCommand,
                command => View.HacerOperacionSobreNodos(View.ObtenerNodosSeleccionados(), true, true), null);
            viewCommandHandler.RegisterSupportedCommand(GlobalCommandKeys.ExpandirTodosLosAgrupadoresCommand,
                command => View.ExpandAllNodes(), null);
            View.CellValueChanged += GuardaCampoDefinidoPorElUsuario;
        }

        /// <summary>
        /// A value typed in a stored user-defined field's column is saved in the sheet's row.
        /// </summary>
        private void GuardaCampoDefinidoPorElUsuario(object sender, ViewCellValueChangedEventArgs e)
        {
            CustomPropertyInfo campo = View.ViewContext.ViewCustomTypeInfo?.GetCustomProperty(e.Field);
            var vista = View.TreeListControl.GetDataRecordByNode(View.TreeListControl.FindNodeByID(e.RowIndex)) as RenglonDePresupuestoVista;
            if (campo == null || !campo.IsPersistent || vista == null)
            {
                return;
            }
            using (ISession session = ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                session.Get<RenglonDePresupuesto>(vista.Oid).SetCustomPropertyValue(campo, vista.GetCustomPropertyValue(campo));
                session.Flush();
            }
        }

        /// <summary>
        /// Shows the rows down to the given tree level: the nodes above it open, the rest close.
        /// </summary>
        private void ExpandirHastaNivel(int nivel)
        {
            View.HacerOperacionSobreNodos(View.TreeListControl.Nodes.Cast<TreeListNode>().ToArray(), true, true, nivel);
        }

        /// <summary>
        /// The rows of the project's budget sheet, in sheet order; the project's data session is
        /// opened first, so the repository finds it kept under the project session id.
        /// </summary>
        protected override IList GetDataSource()
        {
            using (ProjectContext.WorkSpaceDataSession.OpenSession())
            {
                var repositorio = DalFactory.GetHojasRepository(ProjectContext.ProjectSessionId);
                var renglones = repositorio.ObtenerRenglonesDePresupuestoVista(repositorio.ObtenerHojaDePresupuesto()).OrderBy(renglon => renglon.Indice).ToList();
                EvaluaColumnasCalculadas(renglones);
                return renglones;
            }
        }

        /// <summary>
        /// The parser of the sheet's formulas: a variable for each field of its rows (category
        /// "Vista", a calculated column's with its formula), as DataTableExpressionEvaluator gives a
        /// table's columns to its parser.
        /// </summary>
        private Parser CreaParserDeLaHoja()
        {
            Parser parser = ((IProjectContextServiceProvider)ProjectContext).Find<ProjectExpressionsService>().GetService();
            foreach (PropertyDescriptor campo in TypeDescriptor.GetProperties(typeof(RenglonDePresupuestoVista)))
            {
                if (Type.GetTypeCode(campo.PropertyType) != TypeCode.Object && !campo.PropertyType.IsEnum)
                {
                    parser.Variables.Add(new OpusVariable(campo.Name, campo.PropertyType)
                        { Category = "Vista", IsConstant = false, Formula = View.ViewContext.ViewCustomTypeInfo?.GetCustomProperty(campo.Name)?.Formula });
                }
            }
            return parser;
        }

        /// <summary>
        /// Each calculated column's value in each row: its formula over the row's fields; a row where
        /// it can't be worked out has none (DataTableExpressionEvaluator's rule).
        /// </summary>
        private void EvaluaColumnasCalculadas(IList<RenglonDePresupuestoVista> renglones)
        {
            Parser parser = CreaParserDeLaHoja();
            PropertyDescriptorCollection campos = TypeDescriptor.GetProperties(typeof(RenglonDePresupuestoVista));
            foreach (CustomPropertyInfo columna in View.ViewContext.ViewCustomTypeInfo?.GetCustomProperties() ?? new CustomPropertyInfo[0])
            {
                ExpressionTree formula = string.IsNullOrEmpty(columna.Formula) ? null : parser.Parse(columna.Formula);
                if (formula == null)
                    continue;
                VariableValuesCollection valores = formula.GetUsedVariables();
                foreach (RenglonDePresupuestoVista renglon in renglones)
                {
                    foreach (VariableValue valor in valores)
                        valor.Value = campos[valor.Name].GetValue(renglon);
                    try
                    {
                        renglon.SetCustomPropertyValue(columna, formula.Evaluate(valores));
                    }
                    catch (EvaluateException)
                    {
                        renglon.SetCustomPropertyValue(columna, null);
                    }
                }
            }
        }

        public override void RefreshView()
        {
            ViewDataSource = GetDataSource();
            View.BindDataSource(ViewDataSource, null);
        }

        /// <summary>
        /// The sheet opens with the first of its stored presentations ("Default" aside).
        /// </summary>
        protected override void InitViewPresentation()
        {
            View.ViewPresentationKey = PresentationService.GetPresentationsListDB(ProjectContext.ProjectSessionId, View.OpusViewDescriptor)
                .Select(presentation => presentation.PresentationKey).FirstOrDefault(key => key != "Default");
            base.InitViewPresentation();
        }

        /// <summary>
        /// The calculated columns of the sheet, kept as the project's user-defined fields of the
        /// view; once the dialog changes them the view takes them again.
        /// </summary>
        protected override void ExecuteColumnExpressionsCommand(Command command)
        {
            var servicios = (IProjectContextServiceProvider)ProjectContext;
            var controller = new ExpressionColumnController(ProjectContext.ProjectRootId.ToString(), servicios.Find<ProjectAduService>().GetService(),
                View.ViewContext.ViewDescriptorInfo, CreaParserDeLaHoja());
            if (controller.ShowExpressionColumnDialog())
            {
                // The rows' types take the columns as they now are.
                ((AduService)servicios.Find<ProjectAduService>().GetService()).CreateAduTypeDescriptionProviders(ProjectContext.ProjectRootId.ToString());
                LoadCustomTypeInfo();
                View.CreateCustomColumns();
                RefreshView();
            }
        }

        protected override void UpdateColumnExpressionCommand(Command command)
        {
            command.Enabled = true;
        }

        #region Impresión

        /// <summary>
        /// The sheet prints on the printer and page that the budget module's settings keep
        /// (its printer's paper by default, 15 mm margins).
        /// </summary>
        protected override void OnBeforePrintView()
        {
            var ajustes = new SettingsModulo1().PrinterPreferencesParams;
            var preferencias = IocContainer.Instance.GetContainer().Resolve<PrinterPreferencesService>().PrinterPreferences;
            preferencias.PrinterName = ajustes.PrinterName;
            preferencias.PaperSize = ajustes.PaperSize;
            preferencias.PaperKind = ajustes.PaperKind;
            preferencias.PageHeight = ajustes.PageHeight;
            preferencias.PageWidth = ajustes.PageWidth;
            preferencias.Landscape = ajustes.Landscape;
            preferencias.Left = ajustes.Left;
            preferencias.Top = ajustes.Top;
            preferencias.Right = ajustes.Right;
            preferencias.Bottom = ajustes.Bottom;
            preferencias.TipoEscalamiento = ajustes.TipoEscalamiento;
            preferencias.ScalingPages = ajustes.ScalingPages;
        }

        /// <summary>
        /// The sheet prints with the presentation it shows.
        /// </summary>
        protected override ControlPresentation ObtenerPresentacionDeReporte(OpcionesImpresionDialog dlg)
        {
            return View.PresentationService.GetCurrentPresentation();
        }

        protected override void OnProcesaParametersEspeciales(OpcionesImpresionDialog dlg)
        {
        }

        protected override void OnCompletaParameters(OpcionesImpresionDialog dlg)
        {
        }

        protected override void OnParametersValueChanged(OpcionesImpresionDialog dlg, ParametersReportEventArgs e)
        {
        }

        protected override void OnParameterInit(OpcionesImpresionDialog dlg, ParameterInitEventArgs e)
        {
        }

        /// <summary>
        /// The budget report of the system, with the dialog's options; a selected range prints the
        /// selected rows.
        /// </summary>
        protected override ReportTelrovikBase ObtenReporte(OpcionesImpresionDialog opcionesImpresionDlg)
        {
            return new ReportePresupuestoSistema
            {
                ProjectContext = ProjectContext,
                Configuracion = new OpcionesReportePresupuesto(opcionesImpresionDlg, false),
                OidsList = View.ObtenerNodosSeleccionados().Select(nodo => ((RenglonDePresupuestoVista)View.TreeListControl.GetDataRecordByNode(nodo)).Oid).ToList()
            };
        }

        protected override bool DebeProcesarPresentacion(ReportTelrovikBase reporte)
        {
            return true;
        }

        #endregion
    }
}
