/*
 * Holds the string ids that name commands, as static readonly fields assigned once in the static
 * constructor. The runtime runs that constructor before the first read of any field, so callers
 * always see the values set below, never null. A value becomes a key in CommandCollection's id
 * dictionary when a Command with that Id is added, and CommandProvider.AttachCommandTarget throws
 * for an id that no added Command carries. Changing a value therefore renames the command for
 * every lookup that goes through these fields.
 */
namespace JalreRex.Windows.Commands
{
    /// <summary>
    /// String ids used as CommandCollection keys and for lookups by id; the values are compared
    /// with case-sensitive ordinal equality.
    /// </summary>
    public static class GlobalCommandKeys
    {
		/// <summary>
		/// These are fields rather than constants, so assemblies that read them pick up the value
		/// at run time instead of copying it in when they are compiled.
		/// </summary>
		public static readonly string AddElementCommand;
		public static readonly string RemoveElementCommand;
		public static readonly string EditElementCommand;
		public static readonly string RefreshDataCommand;
		public static readonly string SearchElementCommand;
		public static readonly string SaveChangesCommand;
		public static readonly string IndentNodeCommand;
		public static readonly string OutdentNodeCommand;
		public static readonly string MoveNodeUpCommand;
		public static readonly string MoveNodeDownCommand;

		//Global Commands
		public static readonly string CopyCommand;
		public static readonly string CutCommand;
		public static readonly string PasteCommand;
		public static readonly string SelectAllCommand;
		public static readonly string UndoCommand;
		public static readonly string RedoCommand;
		public static readonly string PrintCommand;
		public static readonly string PrintPreviewCommand;
		public static readonly string PrinterSetupCommand;
		public static readonly string PageSetupCommand;
		public static readonly string ShowReportManagerCommand;

		//TelrovikManager Commands
		public static readonly string ManageViewPresentationsCommand;
		/// <summary>
		/// The section headings are only comments; every field is looked up the same way, and the
		/// grouping has no effect on CommandCollection or CommandProvider.
		/// </summary>
		public static readonly string SetupViewPresentationCommand;
		public static readonly string SetupDefaultViewPresentationCommand;
		public static readonly string ManageUserCustomAttributesCommand;
		public static readonly string ManageColumnExpressionsCommand;
		public static readonly string ManageViewRowsPresentationCommand;
		public static readonly string ReadPresentationFileCommand;
		public static readonly string SavePresentationFileCommand;
		/// <summary>
		/// ImportarPresentacionesCommand and GuardarPresentacionesCommand are ids of their own,
		/// separate from the ReadPresentationFile and SavePresentationFile values above, so each
		/// needs its own Command in the collection.
		/// </summary>
		public static readonly string ImportarPresentacionesCommand;
		public static readonly string GuardarPresentacionesCommand;

		//Grid Commands
		public static readonly string ShowGridGroupPanelCommand;
		public static readonly string ExpandGridGroupsCommand;
		public static readonly string RemoveGridGroupsCommand;
		public static readonly string ColumnsBestFitCommand;
		public static readonly string ShowColumnChooserCommand;

		//Grid Split Commands
		public static readonly string ExpandirAgrupadorCommand;
		public static readonly string ExpandirTodoElAgrupadorCommand;
		public static readonly string ExpandirTodosLosAgrupadoresCommand;
		/// <summary>
		/// ExpandirNivel0Command through ExpandirNivel4Command are five separate ids that differ
		/// only in their final digit, so each one needs its own registered Command.
		/// </summary>
		public static readonly string ExpandirNivel0Command;
		public static readonly string ExpandirNivel1Command;
		public static readonly string ExpandirNivel2Command;
		public static readonly string ExpandirNivel3Command;
		public static readonly string ExpandirNivel4Command;
		public static readonly string ExpandirHastaNivelCommand;

		public static readonly string ShowViewDetailCommand;
		/// <summary>
		/// Besides ending in "Command", the two filter-editor values leave out the word "View" that
		/// their field names contain.
		/// </summary>
		public static readonly string ShowViewFilterEditorCommand;
		public static readonly string ShowViewFilterEditorF5Command;
		public static readonly string ClearFilterCommand;

		public static readonly string CascadeWindowsCommand;
		public static readonly string TileWindowsHorizontallyCommand;
		public static readonly string TileWindowsVerticallyCommand;
		public static readonly string AllScreenCommand;
		public static readonly string ShowProjectExplorerWindowCommand;
		public static readonly string ShowParametricasExplorerCommand;
		public static readonly string ShowReportesExplorerCommand;

		//USP Commands
		public static readonly string SubMenuOpusOleCommand;
		public static readonly string CopiarRenglonOpusOleCommand;
		public static readonly string CopiarColumnaOpusOleCommand;
		public static readonly string CopiarCeldaOpusOleCommand;
		public static readonly string CopiarHPaOpusCadCommand;
		public static readonly string RenombrarHojaCommand;
		public static readonly string OrdenarAscendenteCommand;
		public static readonly string OrdenarDescendenteCommand;
		public static readonly string MostrarFiltrosAutomaticosCommand;
		public static readonly string MostrarPanelFilterCommand;
		public static readonly string ShowHelpCommand;
		public static readonly string BuscarElementoEnColumnaCommand;

		/// <summary>
		/// Some values differ from their field names, e.g. RefreshDataCommand is "Refresh" and
		/// ShowGridGroupPanelCommand is "ShowGroupPanel"; look commands up by field, not by guessed
		/// string.
		/// </summary>
		static GlobalCommandKeys()
		{
			// Every value assigned here is different from every other one.
			// CommandCollection.InsertItem adds each id to a dictionary after inserting into the
			// list, so two Commands sharing a value would throw on the second insert and leave the
			// list and the dictionary out of step.
			AddElementCommand = "AddElement";
			RemoveElementCommand = "RemoveElement";
			EditElementCommand = "EditElement";
			RefreshDataCommand = "Refresh";
			SearchElementCommand = "SearchElement";
			SaveChangesCommand = "SaveChanges";
			IndentNodeCommand = "IndentNode";
			OutdentNodeCommand = "OutdentNode";
			MoveNodeUpCommand = "MoveNodeUp";
			MoveNodeDownCommand = "MoveNodeDown";

			//Global Commands
			CopyCommand = "Copy";
			CutCommand = "Cut";
			PasteCommand = "Paste";
			SelectAllCommand = "SelectAll";
			UndoCommand = "Undo";
			RedoCommand = "Redo";
			PrintCommand = "Print";
			PrintPreviewCommand = "PrintPreview";
			PrinterSetupCommand = "PrinterSetup";
			PageSetupCommand = "PageSetup";
			// The value "ReportManager" drops the "Show" prefix of ShowReportManagerCommand.
			ShowReportManagerCommand = "ReportManager";
			
			//TelrovikManager Commands
			ManageViewPresentationsCommand = "ManageViewPresentations";
			SetupViewPresentationCommand = "SetupViewPresentation";
			SetupDefaultViewPresentationCommand = "SetupDefaultViewPresentation";
			ManageUserCustomAttributesCommand = "ManageUserCustomAttributes";
			ManageColumnExpressionsCommand = "ManageColumnExpressions";
			// The value ends in "Presentations" while the field says "Presentation"; both must be
			// kept exactly as they are.
			ManageViewRowsPresentationCommand = "ManageViewRowsPresentations";
			ReadPresentationFileCommand = "ReadPresentationFile";
			SavePresentationFileCommand = "SavePresentationFile";
		    ImportarPresentacionesCommand = "ImportarPresentaciones";
		    GuardarPresentacionesCommand = "GuardarPresentaciones";

		    //Grid Commands
		    ShowGridGroupPanelCommand = "ShowGroupPanel";
			ExpandGridGroupsCommand = "ExpandGridGroups";
			RemoveGridGroupsCommand = "RemoveGridGroups";
			ColumnsBestFitCommand = "ColumnsBestFit";
			ShowColumnChooserCommand = "ShowColumnChooser";

			//Grid Split Commands
			ExpandirAgrupadorCommand = "ExpandirAgrupador"; 
			ExpandirTodoElAgrupadorCommand = "ExpandirTodoElAgrupador";
			ExpandirTodosLosAgrupadoresCommand = "ExpandirTodosLosAgrupadores";
			// Ids are matched case-sensitively, so "ExpandirNivel0" and "expandirnivel0" would
			// count as two different commands.
			ExpandirNivel0Command = "ExpandirNivel0"; 
			ExpandirNivel1Command = "ExpandirNivel1";
			ExpandirNivel2Command = "ExpandirNivel2";
			ExpandirNivel3Command = "ExpandirNivel3";
			ExpandirNivel4Command = "ExpandirNivel4";
			ExpandirHastaNivelCommand = "ExpandirHastaNivel";

			ShowViewDetailCommand = "ShowViewDetail";
			// These three values end in "Command", unlike most others.
			ShowViewFilterEditorCommand = "ShowFilterEditorCommand";
			ShowViewFilterEditorF5Command = "ShowFilterEditorF5Command";
			ClearFilterCommand = "ClearFilterCommand";

			CascadeWindowsCommand = "CascadeWindows";
			// The two tiling values are shortened to "TileWindowsH" and "TileWindowsV", so they do
			// not follow the wording of their field names.
			TileWindowsHorizontallyCommand = "TileWindowsH";
			TileWindowsVerticallyCommand = "TileWindowsV";
			AllScreenCommand = "AllScreen";
			// ShowProjectExplorerWindowCommand maps to the shorter "ShowExplorer", which is still
			// distinct from the "ShowParametricasExplorer" and "ShowReportesExplorer" values
			// below.
			ShowProjectExplorerWindowCommand = "ShowExplorer";
			ShowParametricasExplorerCommand = "ShowParametricasExplorer";
			ShowReportesExplorerCommand = "ShowReportesExplorer";

			//USP Commands
			SubMenuOpusOleCommand = "MostrarSubMenuOpusOleCommand";
			CopiarRenglonOpusOleCommand = "CopiarRenglonOpusOle";
			CopiarColumnaOpusOleCommand = "CopiarColumnaOpusOle";
			CopiarCeldaOpusOleCommand = "CopiarCeldaOpusOle";
			CopiarHPaOpusCadCommand = "CopiarHPaOpusCad";
			RenombrarHojaCommand = "RenombrarHoja";
			OrdenarAscendenteCommand = "OrdenarAscendente";
			OrdenarDescendenteCommand = "OrdenarDescendente";
			MostrarFiltrosAutomaticosCommand = "MostrarFiltrosAutomaticos";
			MostrarPanelFilterCommand = "MostrarPanelFilter";
			ShowHelpCommand = "ShowHelp";
			// The value ends in "Columnas" while the field says "Columna"; keep it unchanged.
			BuscarElementoEnColumnaCommand = "BuscarElementoEnColumnas";
		}
	}

}
