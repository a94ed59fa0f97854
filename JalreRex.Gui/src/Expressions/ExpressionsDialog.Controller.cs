/*
 * Edits a formula in a modal dialog fed by an expressions controller. Initialize shows the stored
 * formula in the editor and fills the constants, variables grid, operators, categories and
 * functions from the controller. Double-clicking an item inserts its text at the editor's
 * selection through InsertTokenToFormula. Selection events chain: picking a category reloads the
 * functions, and picking a function fills the prototype, example and description labels. On an OK
 * close the editor text goes to the controller for validation; only a passing formula is written
 * back to Formula, otherwise the close is cancelled and the message shown.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using JalreRex.Data;
using JalreRex.Data.Services.UserDefinedFields.Expressions;
using JalreRex.Commons.Services.Expressions;

namespace JalreRex.Gui.Expressions
{
	/// <summary>
	/// Dialog for editing a calculated-field formula. Set Controller and Formula before calling
	/// Initialize, which fills every list from the controller.
	/// </summary>
	public partial class ExpressionsDialog : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Source of every list, every generated prototype and the validation on close; Initialize
		/// and the closing handler call it without a null check.
		/// </summary>
		private JalreRex.Windows.UserInterfaceControls.Expressions.ExpressionsController controller;
		/// <summary>
		/// Keeps its input value unless an OK close passes validation, so after Cancel the caller
		/// reads back exactly what it set.
		/// </summary>
		private string formula;

		private System.ComponentModel.IContainer components;
		private DevExpress.Utils.ToolTipController toolTipController1;
		private System.Windows.Forms.ImageList ilCategorias;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton buttonAceptar;
		private DevExpress.XtraEditors.SimpleButton buttonCancelar;
		private DevExpress.XtraEditors.SimpleButton buttonAyuda;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.ImageListBoxControl listBoxConstantes;
		private DevExpress.XtraEditors.GroupControl groupControl3;
		private DevExpress.XtraEditors.ImageListBoxControl listBoxOperadores;
		private DevExpress.XtraEditors.GroupControl groupControlCategories;
		private DevExpress.XtraEditors.ImageListBoxControl listBoxCategorias;
		private DevExpress.XtraEditors.GroupControl groupControl5;
		private DevExpress.XtraEditors.ImageListBoxControl listBoxFunciones;
		private DevExpress.XtraEditors.GroupControl groupControl6;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label txtEjemplo;
		private System.Windows.Forms.Label txtDescripcion;
		private System.Windows.Forms.Label txtPrototipo;
		private DevExpress.XtraEditors.GroupControl groupControl7;
		private DevExpress.XtraEditors.MemoEdit textFormula;
		private DevExpress.XtraGrid.GridControl gridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView;
		private DevExpress.XtraGrid.Columns.GridColumn columnName;
		private DevExpress.XtraGrid.Columns.GridColumn columnCategory;
		private DevExpress.XtraGrid.Columns.GridColumn columnFieldName;

		public JalreRex.Windows.UserInterfaceControls.Expressions.ExpressionsController Controller
		{
			get
			{
				return this.controller;
			}
			set
			{
				this.controller=value;
			}
		}

		/// <summary>
		/// A value such as "=A+B" comes back as "A+B" after an accepted close, because the editor
		/// shows it without the leading "=" and the editor text is what gets stored.
		/// </summary>
		public string Formula
		{
			get
			{
				return this.formula;
			}
			set
			{
				this.formula=value;
			}
		}

		/// <summary>
		/// Only the controls are built here; every list stays empty until Initialize runs.
		/// </summary>
		public ExpressionsDialog()
		{
			this.InitializeComponent();
		}

		public void Initialize()
		{
			// Formula goes first so the loaders below can change the lists without touching the
			// editor text; the final Focus puts the caret in the editor.
			this.LoadFormula();
			this.LoadConstants();
			this.LoadVariables();
			this.LoadOperators();
			this.LoadCategories();
			// This runs after LoadCategories, so it replaces the first category's functions,
			// loaded by the selection event, with the full list while the first category stays
			// highlighted.
			this.LoadFunctions(null);
			this.textFormula.Focus();
		}

		private void LoadFormula()
		{
			// A leading "=" is dropped, so "= A+B" shows as "A+B". Formula must not be null here,
			// or StartsWith throws.
			if (this.Formula.StartsWith("="))
			{
				this.textFormula.Text=this.Formula.Substring(1).Trim();
			}
			else
			{
				this.textFormula.Text=this.Formula;
			}
		}

		private void LoadConstants()
		{
			// Text formulas get no constants list; the list box stays empty.
			if (!this.controller.IsTextFormula)
			{
				List<Argument> constants=this.controller.GetConstants();
				if (constants!=null)
				{
					foreach (Argument constant in constants)
					{
						this.listBoxConstantes.Items.Add(constant,constant.ImageIndex);
					}
				}
			}
		}

		private void LoadVariables()
		{
			// The grid is bound to the controller's list itself; its Category column is the group
			// column, so variables show grouped with every group expanded.
			this.gridControl.DataSource=this.controller.GetVariables();
		}

		private void LoadOperators()
		{
			// Clearing first lets this loader run again without duplicating entries.
			this.listBoxOperadores.Items.Clear();
			foreach (string item in this.controller.GetOperators())
			{
				this.listBoxOperadores.Items.Add(item);
			}
		}

		private void LoadCategories()
		{
			this.listBoxCategorias.Items.Clear();
			List<FunctionCategoryDescriptor> categorias=this.controller.GetCategories();
			int dcontext;
			int imageIndex;
			// Only the image index from GetContext is used; the derived context value is ignored.
			foreach (FunctionCategoryDescriptor categoria in categorias)
			{
				FunctionCategoryDescriptor.GetContext(categoria.Context,out dcontext,out imageIndex);
				this.listBoxCategorias.Items.Add(categoria,imageIndex);
			}
			// Setting the index raises SelectedIndexChanged, which reloads functions for the first
			// category. An empty category list makes this assignment fail.
			this.listBoxCategorias.SelectedIndex=0;
		}

		private void LoadFunctions(FunctionCategoryDescriptor selected)
		{
			this.listBoxFunciones.Items.Clear();
			// Null means every function, in the order GetFunctions returns for no category.
			List<FunctionDescriptor> functions=this.controller.GetFunctions(selected);
			foreach (FunctionDescriptor function in functions)
			{
				this.listBoxFunciones.Items.Add(function);
			}
			// Selecting index 0 fills the prototype, example and description panel through the
			// selection handler.
			this.listBoxFunciones.SelectedIndex=0;
		}

		private void InsertVariableToFormula(string variable)
		{
			// Without parameter handling the caret always lands just after the inserted text.
			this.InsertTokenToFormula(variable,false);
		}

		/// <summary>
		/// Replaces the current selection with the token. For a function with parameters, the caret
		/// then selects one character just before the closing parenthesis.
		/// </summary>
		private void InsertTokenToFormula(string variable,bool acceptParams)
		{
			int selStart,selLength;
			int position;
			// Start and length are read before the text is replaced, since assigning Text drops
			// the old selection.
			selStart=this.textFormula.SelectionStart;
			selLength=this.textFormula.SelectionLength;
			// Example: in "A+B" with the selection "B" (start 2, length 1), inserting "C" gives
			// "A+C" and the caret lands at 3.
			this.textFormula.Text=this.textFormula.Text.Substring(0,selStart)+variable+this.textFormula.Text.Substring(selStart+selLength);
			position=this.GetFirstParameterPosition(variable,acceptParams);
			if (position==-1)
			{
				this.SetCaretPosition(selStart+variable.Length,0);
			}
			else
			{
				// Example: inserting "SUM(x)" at start 2 of "A+" gives position 4, so the caret
				// goes to 6 and selects the "x", ready to be overtyped.
				this.SetCaretPosition(selStart+position,1);
			}
			// Focus goes back to the editor after a double-click in one of the lists.
			this.textFormula.Focus();
		}

		/// <summary>
		/// Returns the offset of the character before the closing ")" of a token like "F(x)", or -1 when parameters are
		/// not accepted, there is no trailing ")", or the token ends in "()". A one-character ")"
		/// would read before the start at len-2.
		/// </summary>
		private int GetFirstParameterPosition(string variable,bool acceptParams)
		{
			int len;
			len=variable.Length;
			if (!acceptParams)
			{
				return -1;
			}
			if (len==0 || variable[len-1]!=')')
			{
				return -1;
			}
			// Example: "NOW()" has length 5 and '(' at index 3, so -1 is returned and the caret
			// goes after the token.
			if (variable[len-2]=='(')
			{
				return -1;
			}
			return len-2;
		}

		/// <summary>
		/// The second argument is used as the selection length: 0 leaves a bare caret, 1 selects
		/// one character.
		/// </summary>
		private void SetCaretPosition(int position,int offset)
		{
			this.textFormula.SelectionStart=position;
			this.textFormula.SelectionLength=offset;
		}

		private void InsertConstantToFormula(string constant)
		{
			this.InsertVariableToFormula(constant);
		}

		private void SetFunctionPropertiesDisplay(FunctionDescriptor function)
		{
			if (function!=null)
			{
				// With no parameter text in the descriptor, the prototype comes from the service;
				// otherwise it is built as Name(Parameters).
				if (function.Parameters=="")
				{
					this.txtPrototipo.Text=this.controller.GetPrototype(function);
				}
				else
				{
					// A null Parameters also lands here, and concatenating null yields "Name()".
					this.txtPrototipo.Text=function.Name+'('+function.Parameters+')';
				}
				this.txtEjemplo.Text=function.Example;
				this.txtDescripcion.Text=function.Description;
			}
			else
			{
				// Until a function is first selected the labels still show their designer
				// placeholder texts.
				this.txtPrototipo.Text="";
				this.txtEjemplo.Text="";
				this.txtDescripcion.Text="";
			}
		}

		private void ListBoxCategoriasSelectedValueChanged(object sender, EventArgs e)
		{
			FunctionCategoryDescriptor selected;
			// The cast assumes every item in the list holds a FunctionCategoryDescriptor. An index
			// of -1 would throw.
			selected=(FunctionCategoryDescriptor)this.listBoxCategorias.Items[this.listBoxCategorias.SelectedIndex].Value;
			// LoadFunctions ends by selecting the first function, which also refreshes the details
			// panel for the new category.
			this.LoadFunctions(selected);
		}

		private void ButtonAceptarClick(object sender, EventArgs e)
		{
			// OK is what makes the closing handler run validation.
			this.DialogResult=DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Accepting takes the formula written once the parser accepts it for the variable it is for
		/// (of the type asked for, not going round through that variable); else the parser's message
		/// says why and the dialog stays open.
		/// </summary>
		private void ExpressionsDialogFormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancel, the close box and any result other than OK close without checks and leave
			// Formula unchanged.
			if (this.DialogResult!=DialogResult.OK)
				return;
			string message=string.Empty;
			// The message starts empty and is filled by the controller when the formula is
			// rejected.
			if (this.controller.ValidateFormula(this.textFormula.Text,this.contextoFormula,ref message))
			{
				this.Formula=this.textFormula.Text;
				return;
			}
			// Cancelling the close keeps the dialog open with the rejected text still in the
			// editor for correction.
			e.Cancel=true;
			DevExpress.XtraEditors.XtraMessageBox.Show(message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
		}

		private void GridControlDoubleClick(object sender, EventArgs e)
		{
			// If no row is focused, or the row is not an Argument, an empty string is inserted,
			// which only replaces the current selection.
			var variable=this.gridView.GetRow(this.gridView.FocusedRowHandle) as Argument;
			InsertVariableToFormula(variable!=null ? variable.Name : string.Empty);
		}

		private void ListBoxOperadoresDoubleClick(object sender, EventArgs e)
		{
			this.InsertVariableToFormula(this.listBoxOperadores.GetItemText(this.listBoxOperadores.SelectedIndex));
		}

		private void ListBoxFuncionesDoubleClick(object sender, EventArgs e)
		{
			// Passing true lets a function token ending in "(...)" have its parameter text
			// selected after insertion.
			this.InsertTokenToFormula(this.listBoxFunciones.GetItemText(this.listBoxFunciones.SelectedIndex),true);
		}

		private void ListBoxConstantesDoubleClick(object sender, EventArgs e)
		{
			// The guard keeps a double-click on empty space, with no item selected, from inserting
			// anything.
			if (this.listBoxConstantes.SelectedIndex>-1)
			{
				this.InsertConstantToFormula(this.listBoxConstantes.GetItemText(this.listBoxConstantes.SelectedIndex));
			}
		}

		private void ListBoxFuncionesSelectedValueChanged(object sender, EventArgs e)
		{
			FunctionDescriptor function;
			// Clearing the list sets the index to -1, so the guard keeps the details from being
			// read then.
			if (this.listBoxFunciones.SelectedIndex>-1)
			{
				// The item's Value holds the descriptor added by LoadFunctions, so the cast reads
				// it back directly.
				function=(FunctionDescriptor)this.listBoxFunciones.Items[this.listBoxFunciones.SelectedIndex].Value;
				this.SetFunctionPropertiesDisplay(function);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The container owns the tooltip controller and the category image list, so
				// disposing it releases both.
				if (this.components!=null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout and wires every handler; the SelectedIndexChanged hookups on the
		/// category and function lists are what drive the function reload and the details panel.
		/// </summary>
		private void InitializeComponent()
		{
			this.components=new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources=new System.ComponentModel.ComponentResourceManager(typeof(ExpressionsDialog));
			this.toolTipController1=new DevExpress.Utils.ToolTipController(this.components);
			this.ilCategorias=new System.Windows.Forms.ImageList(this.components);
			this.panelControl1=new DevExpress.XtraEditors.PanelControl();
			this.buttonAceptar=new DevExpress.XtraEditors.SimpleButton();
			this.buttonCancelar=new DevExpress.XtraEditors.SimpleButton();
			this.buttonAyuda=new DevExpress.XtraEditors.SimpleButton();
			this.groupControl5=new DevExpress.XtraEditors.GroupControl();
			this.listBoxFunciones=new DevExpress.XtraEditors.ImageListBoxControl();
			this.groupControl1=new DevExpress.XtraEditors.GroupControl();
			this.gridControl=new DevExpress.XtraGrid.GridControl();
			this.gridView=new DevExpress.XtraGrid.Views.Grid.GridView();
			this.columnName=new DevExpress.XtraGrid.Columns.GridColumn();
			this.columnCategory=new DevExpress.XtraGrid.Columns.GridColumn();
			this.columnFieldName=new DevExpress.XtraGrid.Columns.GridColumn();
			this.groupControl2=new DevExpress.XtraEditors.GroupControl();
			this.listBoxConstantes=new DevExpress.XtraEditors.ImageListBoxControl();
			this.groupControlCategories=new DevExpress.XtraEditors.GroupControl();
			this.listBoxCategorias=new DevExpress.XtraEditors.ImageListBoxControl();
			this.groupControl3=new DevExpress.XtraEditors.GroupControl();
			this.listBoxOperadores=new DevExpress.XtraEditors.ImageListBoxControl();
			this.groupControl6=new DevExpress.XtraEditors.GroupControl();
			this.label6=new System.Windows.Forms.Label();
			this.label5=new System.Windows.Forms.Label();
			this.label4=new System.Windows.Forms.Label();
			this.txtEjemplo=new System.Windows.Forms.Label();
			this.txtDescripcion=new System.Windows.Forms.Label();
			this.txtPrototipo=new System.Windows.Forms.Label();
			this.groupControl7=new DevExpress.XtraEditors.GroupControl();
			this.textFormula=new DevExpress.XtraEditors.MemoEdit();
			((System.ComponentModel.ISupportInitialize)this.panelControl1).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.groupControl5).BeginInit();
			this.groupControl5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.groupControl1).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.gridControl).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.gridView).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.groupControl2).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.groupControlCategories).BeginInit();
			this.groupControlCategories.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.groupControl3).BeginInit();
			this.groupControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.groupControl6).BeginInit();
			this.groupControl6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.groupControl7).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.textFormula.Properties).BeginInit();
			this.SuspendLayout();
			// 
			// ilCategorias
			// 
			this.ilCategorias.ColorDepth=System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilCategorias.ImageSize=new System.Drawing.Size(16,16);
			this.ilCategorias.ImageStream=((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilCategorias.ImageStream")));
			this.ilCategorias.TransparentColor=System.Drawing.Color.Transparent;
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.buttonAceptar);
			this.panelControl1.Controls.Add(this.buttonCancelar);
			this.panelControl1.Controls.Add(this.buttonAyuda);
			this.panelControl1.Dock=System.Windows.Forms.DockStyle.Bottom;
			this.panelControl1.DockPadding.Bottom=10;
			this.panelControl1.DockPadding.Left=10;
			this.panelControl1.DockPadding.Right=10;
			this.panelControl1.DockPadding.Top=10;
			this.panelControl1.Location=new System.Drawing.Point(0,344);
			this.panelControl1.Name="panelControl1";
			this.panelControl1.Size=new System.Drawing.Size(692,48);
			this.panelControl1.TabIndex=1;
			// 
			// buttonAceptar
			// 
			this.buttonAceptar.DialogResult=System.Windows.Forms.DialogResult.OK;
			this.buttonAceptar.Dock=System.Windows.Forms.DockStyle.Right;
			this.buttonAceptar.Location=new System.Drawing.Point(446,10);
			this.buttonAceptar.Name="buttonAceptar";
			this.buttonAceptar.TabIndex=0;
			this.buttonAceptar.Text="Aceptar";
			// 
			// buttonCancelar
			// 
			this.buttonCancelar.CausesValidation=false;
			this.buttonCancelar.DialogResult=System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancelar.Dock=System.Windows.Forms.DockStyle.Right;
			this.buttonCancelar.Location=new System.Drawing.Point(527,10);
			this.buttonCancelar.Name="buttonCancelar";
			this.buttonCancelar.TabIndex=1;
			this.buttonCancelar.Text="Cancelar";
			// 
			// buttonAyuda
			// 
			this.buttonAyuda.DialogResult=System.Windows.Forms.DialogResult.OK;
			this.buttonAyuda.Dock=System.Windows.Forms.DockStyle.Right;
			this.buttonAyuda.Location=new System.Drawing.Point(608,10);
			this.buttonAyuda.Name="buttonAyuda";
			this.buttonAyuda.TabIndex=2;
			this.buttonAyuda.Text="Ayuda";
			// 
			// groupControl5
			// 
			this.groupControl5.Controls.Add(this.listBoxFunciones);
			this.groupControl5.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.Controls.CustomHeaderButton[] {
            new DevExpress.XtraEditors.Controls.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.groupControl5.Dock=System.Windows.Forms.DockStyle.Left;
			this.groupControl5.DockPadding.Bottom=10;
			this.groupControl5.DockPadding.Left=10;
			this.groupControl5.DockPadding.Right=10;
			this.groupControl5.DockPadding.Top=10;
			this.groupControl5.Location=new System.Drawing.Point(100,0);
			this.groupControl5.Name="groupControl5";
			this.groupControl5.ShowCaption=false;
			this.groupControl5.Size=new System.Drawing.Size(248,344);
			this.groupControl5.TabIndex=4;
			// 
			// listBoxFunciones
			// 
			this.listBoxFunciones.Appearance.BackColor=System.Drawing.Color.FromArgb(255,255,192);
			this.listBoxFunciones.Appearance.Options.UseBackColor=true;
			this.listBoxFunciones.BorderStyle=DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
			this.listBoxFunciones.Dock=System.Windows.Forms.DockStyle.Fill;
			this.listBoxFunciones.ItemHeight=15;
			this.listBoxFunciones.Location=new System.Drawing.Point(10,10);
			this.listBoxFunciones.Name="listBoxFunciones";
			this.listBoxFunciones.Size=new System.Drawing.Size(228,324);
			this.listBoxFunciones.TabIndex=3;
			this.listBoxFunciones.SelectedIndexChanged+=new System.EventHandler(this.ListBoxFuncionesSelectedValueChanged);
			this.listBoxFunciones.DoubleClick+=new System.EventHandler(this.ListBoxFuncionesDoubleClick);
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.gridControl);
			this.groupControl1.Dock=System.Windows.Forms.DockStyle.Left;
			this.groupControl1.DockPadding.Bottom=10;
			this.groupControl1.DockPadding.Left=10;
			this.groupControl1.DockPadding.Right=10;
			this.groupControl1.DockPadding.Top=10;
			this.groupControl1.Location=new System.Drawing.Point(348,0);
			this.groupControl1.Name="groupControl1";
			this.groupControl1.ShowCaption=false;
			this.groupControl1.Size=new System.Drawing.Size(172,344);
			this.groupControl1.TabIndex=5;
			// 
			// gridControl
			// 
			this.gridControl.Dock=System.Windows.Forms.DockStyle.Fill;
			this.gridControl.Location=new System.Drawing.Point(10,10);
			this.gridControl.MainView=this.gridView;
			this.gridControl.Name="gridControl";
			this.gridControl.Size=new System.Drawing.Size(152,324);
			this.gridControl.TabIndex=0;
			this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
			this.gridControl.DoubleClick+=new System.EventHandler(this.GridControlDoubleClick);
			// 
			// gridView
			// 
			this.gridView.Appearance.HeaderPanel.BackColor=System.Drawing.SystemColors.Control;
			this.gridView.Appearance.HeaderPanel.Options.UseBackColor=true;
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnName,
            this.columnCategory,
            this.columnFieldName});
			this.gridView.GridControl=this.gridControl;
			this.gridView.Name="gridView";
			this.gridView.OptionsBehavior.AutoExpandAllGroups=true;
			this.gridView.OptionsBehavior.Editable=false;
			this.gridView.OptionsCustomization.AllowColumnMoving=false;
			this.gridView.OptionsCustomization.AllowFilter=false;
			this.gridView.OptionsView.ShowGroupPanel=false;
			// 
			// columnName
			// 
			this.columnName.Caption="Nombre";
			this.columnName.FieldName="Name";
			this.columnName.Visible=true;
			this.columnName.VisibleIndex=0;
			// 
			// columnCategory
			// 
			this.columnCategory.Caption="Categoría";
			this.columnCategory.FieldName="Category";
			this.columnCategory.GroupIndex=0;
			this.columnCategory.Visible=true;
			this.columnCategory.VisibleIndex=1;
			// 
			// columnFieldName
			// 
			this.columnFieldName.Caption="FieldName";
			this.columnFieldName.FieldName="FieldName";
			// 
			// groupControl2
			// 
			this.groupControl2.Controls.Add(this.listBoxConstantes);
			this.groupControl2.Controls.Add(this.groupControlCategories);
			this.groupControl2.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.Controls.CustomHeaderButton[] {
            new DevExpress.XtraEditors.Controls.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.groupControl2.Dock=System.Windows.Forms.DockStyle.Left;
			this.groupControl2.DockPadding.Bottom=10;
			this.groupControl2.DockPadding.Left=10;
			this.groupControl2.DockPadding.Right=10;
			this.groupControl2.DockPadding.Top=10;
			this.groupControl2.Location=new System.Drawing.Point(520,0);
			this.groupControl2.Name="groupControl2";
			this.groupControl2.ShowCaption=false;
			this.groupControl2.Size=new System.Drawing.Size(172,344);
			this.groupControl2.TabIndex=6;
			// 
			// listBoxConstantes
			// 
			this.listBoxConstantes.Dock=System.Windows.Forms.DockStyle.Fill;
			this.listBoxConstantes.ItemHeight=15;
			this.listBoxConstantes.Location=new System.Drawing.Point(10,138);
			this.listBoxConstantes.Name="listBoxConstantes";
			this.listBoxConstantes.Size=new System.Drawing.Size(152,196);
			this.listBoxConstantes.TabIndex=4;
			this.listBoxConstantes.DoubleClick+=new System.EventHandler(this.ListBoxConstantesDoubleClick);
			// 
			// groupControlCategories
			// 
			this.groupControlCategories.Controls.Add(this.listBoxCategorias);
			this.groupControlCategories.Dock=System.Windows.Forms.DockStyle.Top;
			this.groupControlCategories.DockPadding.Bottom=10;
			this.groupControlCategories.DockPadding.Left=10;
			this.groupControlCategories.DockPadding.Right=10;
			this.groupControlCategories.DockPadding.Top=10;
			this.groupControlCategories.Location=new System.Drawing.Point(10,10);
			this.groupControlCategories.Name="groupControlCategories";
			this.groupControlCategories.ShowCaption=false;
			this.groupControlCategories.Size=new System.Drawing.Size(152,128);
			this.groupControlCategories.TabIndex=2;
			// 
			// listBoxCategorias
			// 
			this.listBoxCategorias.BorderStyle=DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
			this.listBoxCategorias.Dock=System.Windows.Forms.DockStyle.Fill;
			this.listBoxCategorias.ImageList=this.ilCategorias;
			this.listBoxCategorias.ItemHeight=15;
			this.listBoxCategorias.Location=new System.Drawing.Point(10,10);
			this.listBoxCategorias.Name="listBoxCategorias";
			this.listBoxCategorias.Size=new System.Drawing.Size(132,108);
			this.listBoxCategorias.TabIndex=5;
			this.listBoxCategorias.SelectedIndexChanged+=new System.EventHandler(this.ListBoxCategoriasSelectedValueChanged);
			// 
			// groupControl3
			// 
			this.groupControl3.Controls.Add(this.listBoxOperadores);
			this.groupControl3.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.Controls.CustomHeaderButton[] {
            new DevExpress.XtraEditors.Controls.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.groupControl3.Dock=System.Windows.Forms.DockStyle.Left;
			this.groupControl3.DockPadding.Bottom=10;
			this.groupControl3.DockPadding.Left=10;
			this.groupControl3.DockPadding.Right=10;
			this.groupControl3.DockPadding.Top=10;
			this.groupControl3.Location=new System.Drawing.Point(692,0);
			this.groupControl3.Name="groupControl3";
			this.groupControl3.ShowCaption=false;
			this.groupControl3.Size=new System.Drawing.Size(84,344);
			this.groupControl3.TabIndex=7;
			// 
			// listBoxOperadores
			// 
			this.listBoxOperadores.Dock=System.Windows.Forms.DockStyle.Fill;
			this.listBoxOperadores.ItemHeight=15;
			this.listBoxOperadores.Location=new System.Drawing.Point(10,10);
			this.listBoxOperadores.Name="listBoxOperadores";
			this.listBoxOperadores.Size=new System.Drawing.Size(64,324);
			this.listBoxOperadores.TabIndex=6;
			this.listBoxOperadores.DoubleClick+=new System.EventHandler(this.ListBoxOperadoresDoubleClick);
			// 
			// groupControl6
			// 
			this.groupControl6.Controls.Add(this.label6);
			this.groupControl6.Controls.Add(this.label5);
			this.groupControl6.Controls.Add(this.label4);
			this.groupControl6.Controls.Add(this.txtEjemplo);
			this.groupControl6.Controls.Add(this.txtDescripcion);
			this.groupControl6.Controls.Add(this.txtPrototipo);
			this.groupControl6.CustomHeaderButtons.AddRange(new DevExpress.XtraEditors.Controls.CustomHeaderButton[] {
            new DevExpress.XtraEditors.Controls.CustomHeaderButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.groupControl6.Dock=System.Windows.Forms.DockStyle.Bottom;
			this.groupControl6.DockPadding.Bottom=10;
			this.groupControl6.DockPadding.Left=10;
			this.groupControl6.DockPadding.Right=10;
			this.groupControl6.DockPadding.Top=10;
			this.groupControl6.Location=new System.Drawing.Point(0,170);
			this.groupControl6.Name="groupControl6";
			this.groupControl6.ShowCaption=false;
			this.groupControl6.Size=new System.Drawing.Size(692,174);
			this.groupControl6.TabIndex=222;
			// 
			// label6
			// 
			this.label6.AutoSize=true;
			this.label6.Location=new System.Drawing.Point(104,0);
			this.label6.Name="label6";
			this.label6.Size=new System.Drawing.Size(53,13);
			this.label6.TabIndex=222;
			this.label6.Text="Descripción";
			// 
			// label5
			// 
			this.label5.AutoSize=true;
			this.label5.Location=new System.Drawing.Point(104,80);
			this.label5.Name="label5";
			this.label5.Size=new System.Drawing.Size(39,13);
			this.label5.TabIndex=221;
			this.label5.Text="Ejemplo";
			// 
			// label4
			// 
			this.label4.AutoSize=true;
			this.label4.Location=new System.Drawing.Point(104,40);
			this.label4.Name="label4";
			this.label4.Size=new System.Drawing.Size(53,13);
			this.label4.TabIndex=220;
			this.label4.Text="Prototipo";
			// 
			// txtEjemplo
			// 
			this.txtEjemplo.Location=new System.Drawing.Point(104,96);
			this.txtEjemplo.Name="txtEjemplo";
			this.txtEjemplo.Size=new System.Drawing.Size(448,64);
			this.txtEjemplo.TabIndex=219;
			this.txtEjemplo.Text="label4";
			this.txtEjemplo.TextAlign=System.Drawing.ContentAlignment.TopLeft;
			// 
			// txtDescripcion
			// 
			this.txtDescripcion.Location=new System.Drawing.Point(104,16);
			this.txtDescripcion.Name="txtDescripcion";
			this.txtDescripcion.Size=new System.Drawing.Size(448,64);
			this.txtDescripcion.TabIndex=218;
			this.txtDescripcion.Text="label3";
			this.txtDescripcion.TextAlign=System.Drawing.ContentAlignment.TopLeft;
			// 
			// txtPrototipo
			// 
			this.txtPrototipo.Location=new System.Drawing.Point(104,56);
			this.txtPrototipo.Name="txtPrototipo";
			this.txtPrototipo.Size=new System.Drawing.Size(448,24);
			this.txtPrototipo.TabIndex=217;
			this.txtPrototipo.Text="label2";
			// 
			// groupControl7
			// 
			this.groupControl7.Controls.Add(this.textFormula);
			this.groupControl7.Dock=System.Windows.Forms.DockStyle.Fill;
			this.groupControl7.DockPadding.Bottom=10;
			this.groupControl7.DockPadding.Left=10;
			this.groupControl7.DockPadding.Right=10;
			this.groupControl7.DockPadding.Top=10;
			this.groupControl7.Location=new System.Drawing.Point(0,0);
			this.groupControl7.Name="groupControl7";
			this.groupControl7.ShowCaption=false;
			this.groupControl7.Size=new System.Drawing.Size(692,170);
			this.groupControl7.TabIndex=7;
			// 
			// textFormula
			// 
			this.textFormula.Dock=System.Windows.Forms.DockStyle.Fill;
			this.textFormula.Location=new System.Drawing.Point(10,10);
			this.textFormula.Name="textFormula";
			this.textFormula.Properties.ScrollBars=System.Windows.Forms.ScrollBars.Vertical;
			this.textFormula.Size=new System.Drawing.Size(672,150);
			this.textFormula.TabIndex=2;
			this.textFormula.ToolTip="Escriba la fórmula a calcular";
			// 
			// ExpressionsDialog
			// 
			this.AutoScaleBaseSize=new System.Drawing.Size(5,13);
			// The lists docked on the left take 676 of the width; the formula and the function's
			// details fill what is left beside them.
			this.ClientSize=new System.Drawing.Size(976,392);
			this.Controls.Add(this.groupControl7);
			this.Controls.Add(this.groupControl6);
			this.Controls.Add(this.groupControl3);
			this.Controls.Add(this.groupControl2);
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.groupControl5);
			this.Controls.Add(this.panelControl1);
			this.AcceptButton=this.buttonAceptar;
			this.FormClosing+=new System.Windows.Forms.FormClosingEventHandler(this.ExpressionsDialogFormClosing);
			this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview=true;
			this.MaximizeBox=false;
			this.MinimizeBox=false;
			this.Name="ExpressionsDialog";
			this.ShowInTaskbar=false;
			this.StartPosition=System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)this.panelControl1).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.groupControl5).EndInit();
			this.groupControl5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.groupControl1).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.gridControl).EndInit();
			((System.ComponentModel.ISupportInitialize)this.gridView).EndInit();
			((System.ComponentModel.ISupportInitialize)this.groupControl2).EndInit();
			this.groupControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.groupControlCategories).EndInit();
			this.groupControlCategories.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.groupControl3).EndInit();
			this.groupControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.groupControl6).EndInit();
			this.groupControl6.ResumeLayout(false);
			this.groupControl6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.groupControl7).EndInit();
			((System.ComponentModel.ISupportInitialize)this.textFormula.Properties).EndInit();
			this.ResumeLayout(false);
		}
	}
}
