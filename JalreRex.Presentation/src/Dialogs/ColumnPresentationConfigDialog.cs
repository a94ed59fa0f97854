/*
 * Lets the user edit a cloned ControlPresentation in a modal form: one tab lists the
 * non-navigation columns through bindingSourceColumns, with editors bound to the current column,
 * and the other shows the row levels in a grid through bindingSourceRows. The constructor clones,
 * builds the controls, fills and binds both lists, and wires the events last. Many handlers push a
 * control's value into the current column and then call EndEdit. The header and row previews
 * refresh on position and focus changes. OK is set by the accept button's DialogResult, after
 * which the caller reads Presentation; a small static helper adds prefixes and suffixes to format
 * strings.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using System.ComponentModel;
using System.Drawing;
using JalreRex.Presentation.OpusTypes;
using System.Drawing.Imaging;
using System.Drawing.Text;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using FontConverter = JalreRex.Presentation.OpusTypes.FontConverter;

namespace JalreRex.Presentation.Dialogs
{
    /// <summary>
    /// Edits a clone of a ControlPresentation: the column settings on one tab and the row-level
    /// fonts and colours on the other.
    /// </summary>
    public class ColumnPresentationConfigDialog : XtraForm
    {

        /// <summary>
        /// The clone built in the constructor; every editor and both binding sources read and write
        /// it, never the caller's object.
        /// </summary>
        private readonly ControlPresentation presentation;
        private readonly Dictionary<string, TextAlignment> alignmentDictionary;
        private bool enlazandoDatos;
        /// <summary>
        /// The presenter passed in, kept for the Presenter property.
        /// </summary>
        private ColumnConfigPresenter presenter;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton buttonAyuda;
        private DevExpress.XtraEditors.SimpleButton buttonCancelar;
        private DevExpress.XtraEditors.SimpleButton buttonAceptar;
        private DevExpress.XtraEditors.ListBoxControl listBoxControlColumnas;
        private DevExpress.XtraEditors.CheckEdit checkEditMostrarNoVisibles;
        private DevExpress.XtraEditors.SimpleButton buttonSubir;
        private DevExpress.XtraEditors.SimpleButton buttonBajar;
        private DevExpress.XtraEditors.TextEdit textEditAnchoCelda;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAlineacionCelda;
        private DevExpress.XtraEditors.ColorEdit colorEditCelda;
        private DevExpress.XtraEditors.TextEdit textEditPrefijo;
        private DevExpress.XtraEditors.TextEdit textEditMascara;
        private DevExpress.XtraEditors.TextEdit textEditSufijo;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.SimpleButton buttonFontCelda;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.GroupControl groupControlPropiedades;
        private DevExpress.XtraEditors.GroupControl groupControlColumnas;
        private DevExpress.XtraEditors.CheckEdit checkEditJustificado;
        private DevExpress.XtraEditors.CheckEdit checkEditParrafo;
        private DevExpress.XtraEditors.CheckEdit checkEditImprimible;
        private DevExpress.XtraEditors.CheckEdit checkEditVisible;
        private DevExpress.XtraEditors.GroupControl groupControlEncabezado;
        private DevExpress.XtraEditors.SimpleButton buttonFuenteEncabezado;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAlineacionEncabezado;
        private DevExpress.XtraEditors.TextEdit textEditTitulo;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.PanelControl panelEncabezado;
        /// <summary>
        /// Its Current item is the column that every editor on the columns tab edits; its
        /// DataSource is replaced when the list is re-sorted or reordered.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSourceColumns;
        /// <summary>
        /// One FontDialog shared by the cell font, header font and row font buttons, so the font it
        /// last showed carries over to its next use.
        /// </summary>
        private System.Windows.Forms.FontDialog fontDialog;
        private DevExpress.XtraEditors.LabelControl labelEncabezado;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraTab.XtraTabControl tabControlFormatos;
        private DevExpress.XtraTab.XtraTabPage tabPageColumns;
        private DevExpress.XtraTab.XtraTabPage tabPageRows;
        /// <summary>
        /// Bound to bindingSourceRows in the designer and rebound in RefreshDataSource.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewRows;
        private System.Windows.Forms.GroupBox groupBoxVistaPrevia;
        private DevExpress.XtraEditors.PanelControl panelRowPreview;
        /// <summary>
        /// The four designer columns; their FieldName values are assigned in code, not in the
        /// designer.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn columnNivel;
        private DevExpress.XtraGrid.Columns.GridColumn columnEtiqueta;
        private DevExpress.XtraGrid.Columns.GridColumn columnFuente;
        private DevExpress.XtraGrid.Columns.GridColumn columnColorFondo;
        /// <summary>
        /// Editor for the background colour column, which CustomDrawCell also paints by hand.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorEdit;
        private System.Windows.Forms.BindingSource bindingSourceRows;
        /// <summary>
        /// Editor for the font column; its single Ellipsis button opens the shared font dialog.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit;
        private DevExpress.XtraEditors.LabelControl labelRowPreview;
        private DevExpress.XtraEditors.SimpleButton buttonQuitarNivel;
        private DevExpress.XtraEditors.SimpleButton buttonAgregarNivel;
        private DevExpress.XtraEditors.TextEdit textEditCelda;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        /// <summary>
        /// Its item 1 shows the row preview label and item 0 scrolls the rows grid to the top.
        /// </summary>
        protected DevExpress.XtraEditors.RadioGroup radioGroupSeleccionFormato;
        private DevExpress.XtraEditors.PanelControl panelControlTipoDeFormato;

        /// <summary>
        /// focusedColumn is matched against column names to pick the starting column;
        /// commandRenglones switches the dialog to the rows tab.
        /// </summary>
        public ColumnPresentationConfigDialog(ControlPresentation somePresentation, string focusedColumn, ColumnConfigPresenter presenter, bool commandRenglones, bool mostrarFormatoRenglones)
        {
            // Works on a clone, so closing with Cancel leaves the caller's presentation as it was.
            presentation = (ControlPresentation) somePresentation.Clone();
            this.presenter = presenter;
            // InitializeComponent must run first, because the binding and event steps below use
            // the controls it creates.
            InitializeComponent();
            // Filled before binding, so both combos already list every TextAlignment name when the
            // first column's values are bound to them.
            FillAlignmentEditors();
            // Binding the columns also selects focusedColumn and draws its header preview.
            BindColumnsPresentation(focusedColumn);
            BindRowsPresentation();
            // Events are wired after binding, so setting the initial values and the initial
            // position does not raise these handlers.
            InitializeEvents();

            // In row mode the columns tab is hidden. The TextChanged handlers are removed in case
            // they are attached; the Leave handlers stay.
            if (commandRenglones)
            {
                tabControlFormatos.SelectedTabPage = tabPageRows;
                tabPageColumns.Visible = false;

                textEditSufijo.TextChanged -= new System.EventHandler(this.PrefixSufixEditorLeave);
                textEditPrefijo.TextChanged -= new System.EventHandler(this.PrefixSufixEditorLeave);
                textEditMascara.TextChanged -= new System.EventHandler(this.PrefixSufixEditorLeave);
            }

        }

        internal ColumnConfigPresenter Presenter { get => presenter; private set => presenter = value; }

        /// <summary>
        /// The clone the dialog edits.
        /// </summary>
        internal ControlPresentation Presentation => presentation;

        /// <summary>
        /// Cast of the binding source's current item; Current is null when the list is empty.
        /// </summary>
        private ColumnPresentation ColumnPresentation => (ColumnPresentation) bindingSourceColumns.Current;

        /// <summary>
        /// Attaches the runtime handlers; the Up and Down buttons are wired in InitializeComponent
        /// instead, so they are live before this runs.
        /// </summary>
        private void InitializeEvents()
        {
            listBoxControlColumnas.SelectedIndexChanged += new EventHandler(ListBoxControlColumnasSelectedIndexChanged);
            // The check boxes use CheckedChanged, so each click writes to the current column at
            // once.
            checkEditParrafo.CheckedChanged += CheckEditParrafoOnValidated;
            checkEditJustificado.CheckedChanged += CheckEditJustificadoOnValidated;
            checkEditImprimible.CheckedChanged += CheckEditImprimibleOnValidated;
            checkEditVisible.CheckedChanged += CheckEditVisibleOnValidated;
            // The width is applied when the box validates, which happens as focus leaves it.
            textEditAnchoCelda.Validated += TextEditAnchoCeldaValidated;
            buttonCancelar.Click += ButtonCancelarClick;
            buttonFontCelda.Click += ButtonFontCeldaClick;
            buttonFuenteEncabezado.Click += ButtonFuenteEncabezadoClick;
            comboBoxEditAlineacionCelda.SelectedIndexChanged += new EventHandler(ComboBoxEditAlineacionCeldaSelectedIndexChanged);
            comboBoxEditAlineacionEncabezado.SelectedIndexChanged += new EventHandler(ComboBoxEditAlineacionEncabezadoSelectedIndexChanged);
            colorEditCelda.EditValueChanged += ColorEditCeldaEditValueChanged;
            // Both this and the list's SelectedIndexChanged refresh the header preview; the second
            // call finds the title already shown and returns early.
            bindingSourceColumns.PositionChanged += BindingSourcePositionChanged;
            listBoxControlColumnas.DrawItem += ListBoxControlColumnasDrawItem;
            checkEditMostrarNoVisibles.CheckedChanged += CheckEditMostrarNoVisiblesCheckedChanged;
            // After prefix, mask or suffix editing, the controls re-read the current column.
            textEditPrefijo.Leave += PrefixSufixEditorLeave;
            textEditMascara.Leave += PrefixSufixEditorLeave;
            textEditSufijo.Leave += PrefixSufixEditorLeave;
            buttonAgregarNivel.Click += ButtonAgregarNivelClick;
            buttonQuitarNivel.Click += ButtonQuitarNivelClick;
            // Rewrites the row grid's label text for display.
            gridViewRows.CustomColumnDisplayText += GridViewRowsCustomColumnDisplayText;
            repositoryItemButtonEdit.ButtonClick += RepositoryItemButtonEditButtonClick;
            gridViewRows.FocusedRowChanged += GridViewRowsFocusedRowChanged;
            // CellValueChanged fires after the new value is stored in the row, even though the
            // handler name says Changing.
            gridViewRows.CellValueChanged += GridViewRowsCellValueChanging;
            // Paints the background colour column as a filled swatch.
            gridViewRows.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GridViewRowsCustomDrawCell);
            this.radioGroupSeleccionFormato.SelectedIndexChanged += new System.EventHandler(this.radioGroupSeleccionFormato_SelectedIndexChanged);
        }

        /// <summary>
        /// The list box is bound to bindingSourceColumns, so a new selection also moves Current
        /// before the preview is rebuilt.
        /// </summary>
        private void ListBoxControlColumnasSelectedIndexChanged(object sender, EventArgs e)
        {
            BindPropertiesColumnControls();
        }

        private void FillAlignmentEditors()
        {
            // One entry per TextAlignment name, so the bound EditValue is a name string.
            comboBoxEditAlineacionCelda.Properties.Items.AddRange(Enum.GetNames(typeof(TextAlignment)));
            comboBoxEditAlineacionEncabezado.Properties.Items.AddRange(Enum.GetNames(typeof(TextAlignment)));
        }

        private void BindColumnsPresentation(string focusedColumn)
        {
            // Navigation columns are left out and the rest are shown in position order.
            bindingSourceColumns.DataSource = OrdenService.OrdenarPorPosicion(presentation.Columns.Where (c => !c.EsDeNavegacion));
            // formattingEnabled is true on every binding here, so values pass through type
            // conversion between the control and the property.
            comboBoxEditAlineacionCelda.DataBindings.Add("EditValue", bindingSourceColumns, "AlineacionCelda", true);
            comboBoxEditAlineacionEncabezado.DataBindings.Add("EditValue", bindingSourceColumns, "AlineacionEncabezado", true);
            checkEditImprimible.DataBindings.Add("Checked", bindingSourceColumns, "Imprimible", true);
            // Set before the CheckedChanged handler is attached, so the handler does not rebuild
            // the list here.
            checkEditMostrarNoVisibles.CheckState = CheckState.Checked;
            // Paragraph, justify and visible are bound and also written directly by their
            // CheckedChanged handlers.
            checkEditParrafo.DataBindings.Add("Checked", bindingSourceColumns, "MostrarTextoEnVariosRenglones", true);
            checkEditJustificado.DataBindings.Add("Checked", bindingSourceColumns, "JustificarTexto", true);
            checkEditVisible.DataBindings.Add("Checked", bindingSourceColumns, "Visible", true);
            // OnPropertyChanged pushes each colour pick at once, while the text editors default to
            // pushing on validation.
            colorEditCelda.DataBindings.Add("EditValue", bindingSourceColumns, "ColorCelda", true, DataSourceUpdateMode.OnPropertyChanged);
            // Width is bound as text; its Validated handler also writes it through SetAnchoCelda.
            textEditAnchoCelda.DataBindings.Add("Text", bindingSourceColumns, "AnchoEnPixels", true);
            // Caption pushes on validation, the same as the default mode the other text editors
            // use.
            textEditCelda.DataBindings.Add("Text", bindingSourceColumns, "Caption", true, DataSourceUpdateMode.OnValidation);
            textEditMascara.DataBindings.Add("Text", bindingSourceColumns, "Formato", true);
            textEditPrefijo.DataBindings.Add("Text", bindingSourceColumns, "Prefijo", true);
            textEditSufijo.DataBindings.Add("Text", bindingSourceColumns, "Sufijo", true);
            textEditTitulo.DataBindings.Add("Text", bindingSourceColumns, "Titulo", true);
            // The panel above the columns list shows the view's name.
            panelControl2.Text = presentation.ViewName;
            // Runs after DataSource is set, because it searches the bound list.
            SelectFocusedColumn(focusedColumn);
        }

        /// <summary>
        /// Refreshes the header preview; a translation for the column name, when present and
        /// non-empty, takes precedence over Titulo.
        /// </summary>
        private void BindPropertiesColumnControls()
        {
            // With an empty list, ColumnPresentation is null and this line throws.
            string name = ColumnPresentation.Name;
            string marker;
            // For a column named "Total" with the translation "Importe", the preview shows
            // "Importe"; with a missing or empty translation it falls back to the column's Titulo.
            var titulo =
                LocalizationDictionary.Instance.Translations.TryGetValue(name, out marker) && !string.IsNullOrEmpty(marker)
                    ? marker : ColumnPresentation.Titulo;
            // Returns early when the preview text is already this title, which also skips the font
            // update below.
            if (labelEncabezado.Text == titulo)
            {
                return;
            }

            // Forces a layout pass before the label is measured.
            labelEncabezado.PerformLayout();
            // Measured with a 500 by 200 limit and centred before the new text is assigned, so the
            // size comes from the previous text.
            labelEncabezado.Size = Size.Round(labelEncabezado.GetPreferredSize(new Size(500, 200)));
            labelEncabezado.MinimumSize = labelEncabezado.Size;
            // Centred on the group's size: with the designer's 375 by 170 group and a 100 by 20
            // label, Left = 187 - 50 = 137 and Top = 85 - 10 = 75, using integer division.
            labelEncabezado.Left = groupControlEncabezado.Width / 2 - labelEncabezado.Width / 2;
            labelEncabezado.Top = groupControlEncabezado.Height / 2 - labelEncabezado.Height / 2;
            labelEncabezado.Text = titulo;
            // A column's own header font wins; otherwise the presentation's base header font is
            // used.
            if (ColumnPresentation.TituloFuente != null)
            {
                labelEncabezado.Font = ColumnPresentation.TituloFuente;
            }
            else
            {
                labelEncabezado.Font = presentation.FuenteBaseEncabezado;
            }
        }

        private void BindRowsPresentation()
        { 
            // The grid shows the clone's RowPresentations through this source, so adds and removes
            // made through bindingSourceRows change the clone.
            bindingSourceRows.DataSource = presentation.RowPresentations;
            // The grid matches these names to RowPresentation's Level, Label, Font and
            // BackgroundColor properties.
            columnNivel.FieldName = "Level";
            columnEtiqueta.FieldName = "Label";
            columnFuente.FieldName = "Font";
            columnColorFondo.FieldName = "BackgroundColor";
        }

        /// <summary>
        /// Rebinding the grid regenerates its columns, so the four known field names are set again
        /// and only the first four columns shown.
        /// </summary>
        private void RefreshDataSource() {
            // BeginInit and EndInit bracket the rebind so the grid is updated once.
            gridControl.BeginInit();
            // Clearing DataSource first forces a full rebind even though the same source object is
            // set again.
            gridControl.DataSource = null;
            gridControl.DataSource = bindingSourceRows;
            gridControl.RefreshDataSource();
            gridControl.EndInit();
            // Every column, designer or generated, is hidden first, so only the four shown below
            // end up visible.
            DevExpress.XtraGrid.Columns.GridColumn[] columns = gridViewRows.Columns.ToArray();
            for (int i = 0; i < columns.Length; i++)
            {
                columns[i].Visible = false;
            }
            columnNivel.FieldName = "Level";
            columnEtiqueta.FieldName = "Label";
            columnFuente.FieldName = "Font";
            columnColorFondo.FieldName = "BackgroundColor";
            // Assumes at least four columns exist after rebinding; fewer would throw here.
            gridViewRows.Columns.ToArray()[0].Visible = true;
            gridViewRows.Columns.ToArray()[1].Visible = true;
            gridViewRows.Columns.ToArray()[2].Visible = true;
            gridViewRows.Columns.ToArray()[3].Visible = true;
        }

        private void CheckEditParrafoOnValidated(object sender, EventArgs eventArgs)
        {
            // Writes straight to the current column, then EndEdit commits the binding source's
            // pending edit.
            ColumnPresentation.MostrarTextoEnVariosRenglones = checkEditParrafo.Checked;
            bindingSourceColumns.EndEdit();
        }

        private void CheckEditJustificadoOnValidated(object sender, EventArgs eventArgs)
        {
            ColumnPresentation.JustificarTexto = checkEditJustificado.Checked;
            bindingSourceColumns.EndEdit();
        }

        private void CheckEditImprimibleOnValidated(object sender, EventArgs eventArgs)
        {
            ColumnPresentation.Imprimible = checkEditImprimible.Checked;
            bindingSourceColumns.EndEdit();
        }

        private void CheckEditVisibleOnValidated(object sender, EventArgs eventArgs)
        {
            // Unchecking the only visible column: Any finds none, the box is checked again,
            // CheckedChanged raises this handler once more, and Visible goes back to true.
            ColumnPresentation.Visible = checkEditVisible.Checked;
            // Checks the whole presentation, not only the listed columns: when no column is
            // visible, the box is checked again so at least one stays visible.
            if (!presentation.Columns.Any(c => c.Visible))
            {
                checkEditVisible.CheckState = CheckState.Checked;

            }

            bindingSourceColumns.EndEdit();
        }

        /// <summary>
        /// Runs when the width box validates as focus leaves it.
        /// </summary>
        private void TextEditAnchoCeldaValidated(object sender, EventArgs e)
        {
            ColumnPresentation.SetAnchoCelda(textEditAnchoCelda.Text);
            bindingSourceColumns.EndEdit();
        }

        private void ButtonCancelarClick(object sender, EventArgs e)
        {
            // Closing a modal form without a DialogResult leaves it as Cancel, so the presenter's
            // ShowDialog returns false.
            Close();
        }

        private void ButtonFontCeldaClick(object sender, EventArgs e)
        {
            // With no cell font set, the dialog starts from the form's own font.
            fontDialog.Font = ColumnPresentation.CeldaFuente ?? Font;
            // Only an OK result changes the cell font; the chosen Font is stored on the clone's
            // current column.
            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                ColumnPresentation.CeldaFuente = fontDialog.Font;
            }
        }

        private void ButtonFuenteEncabezadoClick(object sender, EventArgs e)
        {
            // Starts from the column's header font or, without one, from the font the preview now
            // shows.
            fontDialog.Font = ColumnPresentation.TituloFuente ?? labelEncabezado.Font;
            if (fontDialog.ShowDialog() == DialogResult.OK)
            {
                ColumnPresentation.TituloFuente = fontDialog.Font;
            }
        }

        private void ComboBoxEditAlineacionCeldaSelectedIndexChanged(object sender, EventArgs e)
        {
            // Commits the current column's pending edit once a new cell alignment is picked.
            bindingSourceColumns.EndEdit();
        }

        private void ComboBoxEditAlineacionEncabezadoSelectedIndexChanged(object sender, EventArgs e)
        {
            // Same commit for the header alignment.
            bindingSourceColumns.EndEdit();
        }

        private void ColorEditCeldaEditValueChanged(object sender, EventArgs e)
        {
            // The colour binding pushes on property change, so the pick is already in the column
            // before this commit.
            bindingSourceColumns.EndEdit();
        }

        private void BindingSourcePositionChanged(object sender, EventArgs e)
        {
            BindPropertiesColumnControls();
        }

        private void ListBoxControlColumnasDrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            // e.Item is the bound ColumnPresentation, since the list's items come from
            // bindingSourceColumns.
            var columnPresentation = (ColumnPresentation) e.Item;
            // A hidden column named "Total" is drawn bold italic in blue as "Total *".
            if (!columnPresentation.Visible)
            {
                e.Appearance.FontStyleDelta = FontStyle.Bold | FontStyle.Italic;
                e.Appearance.ForeColor = Color.Blue;
                e.DisplayText += " *";
            }
        }


        private void CheckEditMostrarNoVisiblesCheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds the list by Orden instead of by position, and this handler shows every
            // non-navigation column whether the box is checked or not.
            bindingSourceColumns.DataSource = presentation.Columns.Where(c => !c.EsDeNavegacion).OrderBy(c => c.Orden);
        }

        private void SelectFocusedColumn(string focusedColumnName)
        {
            // Matched with EndsWith, so for example "Total" also matches a column named
            // "SubTotal"; the first match in list order wins.
            var column =
                ((List<ColumnPresentation>) bindingSourceColumns.List).FirstOrDefault(
                    c => c.Name.EndsWith(focusedColumnName));
            if(column != null)
            {
                // IndexOf uses the same list order as the search above, so Position lands on the
                // matched column.
                bindingSourceColumns.Position = bindingSourceColumns.IndexOf(column);
            }
            // Runs even with no match, so the preview shows whichever column is current, the first
            // one by default.
            BindPropertiesColumnControls();
        }

        /// <summary>
        /// Re-reads the current item into the controls. Assigning SelectedIndex to itself is
        /// intended to make the combo pick up the refreshed value.
        /// </summary>
        private void PrefixSufixEditorLeave(object sender, EventArgs e)
        {
            // ResetCurrentItem makes every control bound to the current column read its values
            // again.
            bindingSourceColumns.ResetCurrentItem();
            comboBoxEditAlineacionCelda.SelectedIndex = comboBoxEditAlineacionCelda.SelectedIndex;
        }

        private void ChangePositionButtonClick(object sender, EventArgs e)
        {
            // Up and Down share this handler; the sender picks the direction.
            SwapColumns(sender == buttonSubir ? SwapDirection.Up : SwapDirection.Down);
        }

        /// <summary>
        /// Moves the current column up or down one place, with wrap-around.
        /// </summary>
        private void SwapColumns(SwapDirection direction)
        {
            if(bindingSourceColumns.Current == null)
            {
                return;
            }
            // The move is done on a copy of the bound list, in the order shown, so the position
            // taken from it names the same column.
            var source = bindingSourceColumns.List.Cast<ColumnPresentation>().ToList();
            int currentPosition = bindingSourceColumns.Position;

            // Up subtracts one and Down adds one; -1 and Count are the two wrap-around cases
            // below.
            int newPosition = currentPosition + (direction == SwapDirection.Up ? -1 : 1);
            if(newPosition == -1)
            {
                // Moving the first item up puts it before the last slot. For 5 items, item 0 goes
                // to index 3 and the last item stays at index 4.
                source.Insert(source.Count - 1, source[currentPosition]);
                source.RemoveAt(currentPosition);
                newPosition = source.Count - 2;
            } 
            else if (newPosition == source.Count)
            {
                // Moving the last item down puts it first.
                source.Insert(0, source[currentPosition]);
                // Inserting at 0 shifts the old copy to currentPosition + 1, so that index is
                // removed: for 5 items, item 4 goes in at 0 and its old copy, now at 5, is
                // removed.
                source.RemoveAt(currentPosition + 1);
                newPosition = 0;
            }
            else
            {
                // The middle case swaps neighbours: with Position 2 and Up, items 1 and 2 trade
                // places and Position becomes 1.
                var temp = source[currentPosition];
                source[currentPosition] = source[newPosition];
                source[newPosition] = temp;
            }
            // The list becomes a plain List; only the dialog's list changes order, since the
            // clone's Columns collection is not touched here.
            bindingSourceColumns.DataSource = source;
            // ResetBindings(false) tells bound controls the list changed, so the list box redraws
            // in the new order.
            bindingSourceColumns.ResetBindings(false);
            // Set after rebinding so the moved column stays selected.
            bindingSourceColumns.Position = newPosition;
        }

        private void GridViewRowsCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            string text = e.DisplayText;
            // A marker is swapped for a line break only when the text ends with it, and then every
            // occurrence of it is replaced.
            if(text.EndsWith(MarcasRegionales.BOL))
            {
                // For text that ends with BOL, a BOL earlier in the text is replaced as well.
                text = text.Replace(MarcasRegionales.BOL, Environment.NewLine);
            }
            if(text.EndsWith(MarcasRegionales.EOL))
            {
                text = text.Replace(MarcasRegionales.EOL, Environment.NewLine);
            }
            e.DisplayText = text;
        }

        private void RepositoryItemButtonEditButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Only the ellipsis button opens the font dialog; the designer gives the editor just
            // that one button.
            if(e.Button.Kind != ButtonPredefines.Ellipsis)
            {
                return;
            }

            // The comparison starts from the dialog's last font, not from the row's stored font.
            var font = fontDialog.Font;

            bool fuenteCambiada = false;

            try
            {
                // Apply is hidden for this dialog and shown again in the finally block, so the
                // shared FontDialog is left as it was for the column buttons.
                fontDialog.ShowApply = false;
                if (
                    fontDialog.ShowDialog() == DialogResult.OK && font != fontDialog.Font)
                {
                    font = fontDialog.Font;
                    fuenteCambiada = true;
                }

                // With no rows, Current is null and the assignment below throws, while the finally
                // block still restores ShowApply.
                var rowPresentation = (RowPresentation)bindingSourceRows.Current;
                rowPresentation.Font = fuenteCambiada
                    ? font
                    : rowPresentation.Font;
                // The preview label takes the row's font at once.
                labelRowPreview.Font = rowPresentation.Font;
            }
            finally
            {
                fontDialog.ShowApply = true;
            }
        }

        private void GridViewRowsFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The focused handle can point at a row with no data object, and then GetFocusedRow
            // returns null.
            var row = (RowPresentation) gridViewRows.GetFocusedRow();

            // When the focus falls on a row with no data and is past the first handle, it moves
            // back one row.
            if (row == null && gridViewRows.FocusedRowHandle > 0)
            {
                gridViewRows.FocusedRowHandle = gridViewRows.FocusedRowHandle-1;
                row = (RowPresentation)gridViewRows.GetFocusedRow();
            }

            // Uses the form's background colour when there is no row, so the preview never shows a
            // stale colour.
            Color backgroundColor = row == null ? BackColor : Color.FromArgb(row.BackgroundColor);
            if(labelRowPreview == null || bindingSourceRows == null || gridViewRows==null)
            {
                return;
            }

            labelRowPreview.BackColor = backgroundColor;
        }

        private void GridViewRowsCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // For handle 3, focus goes to 2 and back to 3, raising FocusedRowChanged twice.
            var focusedRowHandle = gridViewRows.FocusedRowHandle;
            // Moving the focus away and back raises FocusedRowChanged, so the preview refreshes
            // once a cell's new value is in the row.
            gridViewRows.FocusedRowHandle = focusedRowHandle -1;
            gridViewRows.FocusedRowHandle = focusedRowHandle;
        }

        /// <summary>
        /// When the presentation is not a TreeControlPresentation, the as cast hands the new row a
        /// null.
        /// </summary>
        private void ButtonAgregarNivelClick(object sender, EventArgs eventArgs)
        {
            // RowPresentation has no public parameterless constructor for AddNew to call, so the
            // new level, numbered after those listed, is built here.
            bindingSourceRows.Add(new RowPresentation(presentation as TreeControlPresentation, bindingSourceRows.Count));
            // The grid is rebound so the new level appears.
            RefreshDataSource();
        }

        private void ButtonQuitarNivelClick(object sender, EventArgs eventArgs)
        {
            RowPresentation current = (RowPresentation) bindingSourceRows.Current;
            // Level 0 is never removed, so at least the base level stays.
            if (current == null || current.Level == 0)
            {
                return;
            }
            // Removes the level from the clone's RowPresentations through the binding source.
            bindingSourceRows.RemoveCurrent();
            // Rebinding refreshes the grid after the removal.
            RefreshDataSource();
        }

        private void GridViewRowsCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Only the background colour column is drawn here; the other cells keep the grid's own
            // drawing.
            if (e.Column.Equals(columnColorFondo))
            {
                var pRect = e.Bounds;
                // Leaves a one-pixel margin at the right and bottom of the cell.
                pRect.Width -= 1;
                pRect.Height -= 1;
                // Assumes the cell value is an int ARGB; a null or any other type throws on this
                // cast.
                var color = (int) e.CellValue;
                using (var brush = new SolidBrush(Color.FromArgb(color)))
                {
                    e.Graphics.FillRectangle(brush, pRect);
                }
                // Marks the cell handled so the grid draws only the filled rectangle and not its
                // own cell content.
                e.Handled = true;
            }
        }



        private void radioGroupSeleccionFormato_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 is "Columnas seleccionadas" in the designer's items.
            if (radioGroupSeleccionFormato.SelectedIndex == 1)
            {
                labelRowPreview.Visible = true;

            }
            else
            {
                gridViewRows.TopRowIndex = 0;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds both binding sources, so disposing it disposes them too.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonAyuda = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.buttonAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.listBoxControlColumnas = new DevExpress.XtraEditors.ListBoxControl();
            this.checkEditMostrarNoVisibles = new DevExpress.XtraEditors.CheckEdit();
            this.buttonSubir = new DevExpress.XtraEditors.SimpleButton();
            this.buttonBajar = new DevExpress.XtraEditors.SimpleButton();
            this.textEditAnchoCelda = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditAlineacionCelda = new DevExpress.XtraEditors.ComboBoxEdit();
            this.colorEditCelda = new DevExpress.XtraEditors.ColorEdit();
            this.textEditPrefijo = new DevExpress.XtraEditors.TextEdit();
            this.textEditMascara = new DevExpress.XtraEditors.TextEdit();
            this.textEditSufijo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.buttonFontCelda = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.groupControlPropiedades = new DevExpress.XtraEditors.GroupControl();
            this.groupControlColumnas = new DevExpress.XtraEditors.GroupControl();
            this.checkEditJustificado = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditParrafo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditImprimible = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditVisible = new DevExpress.XtraEditors.CheckEdit();
            this.groupControlEncabezado = new DevExpress.XtraEditors.GroupControl();
            this.buttonFuenteEncabezado = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditAlineacionEncabezado = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textEditTitulo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.panelEncabezado = new DevExpress.XtraEditors.PanelControl();
            this.bindingSourceColumns = new System.Windows.Forms.BindingSource(this.components);
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.labelEncabezado = new DevExpress.XtraEditors.LabelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.tabControlFormatos = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageColumns = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageRows = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridViewRows = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.groupBoxVistaPrevia = new System.Windows.Forms.GroupBox();
            this.panelRowPreview = new DevExpress.XtraEditors.PanelControl();
            this.columnNivel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnEtiqueta = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnFuente = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnColorFondo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemColorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.bindingSourceRows = new System.Windows.Forms.BindingSource(this.components);
            this.repositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.labelRowPreview = new DevExpress.XtraEditors.LabelControl();
            this.buttonQuitarNivel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonAgregarNivel = new DevExpress.XtraEditors.SimpleButton();
            this.textEditCelda = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.radioGroupSeleccionFormato = new DevExpress.XtraEditors.RadioGroup();
            this.panelControlTipoDeFormato = new DevExpress.XtraEditors.PanelControl();
            this.SuspendLayout();
            // 
            // buttonAyuda
            // 
            this.buttonAyuda.Location = new System.Drawing.Point(12, 525);
            this.buttonAyuda.Name = "buttonAyuda";
            this.buttonAyuda.Size = new System.Drawing.Size(90, 23);
            this.buttonAyuda.Text = "Ayuda";
            // 
            // buttonAceptar
            // 
            this.buttonAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonAceptar.Location = new System.Drawing.Point(444, 525);
            this.buttonAceptar.Name = "buttonAceptar";
            this.buttonAceptar.Size = new System.Drawing.Size(90, 23);
            this.buttonAceptar.Text = "Aceptar";
            // 
            // buttonCancelar
            // 
            this.buttonCancelar.Location = new System.Drawing.Point(538, 525);
            this.buttonCancelar.Name = "buttonCancelar";
            this.buttonCancelar.Size = new System.Drawing.Size(90, 23);
            this.buttonCancelar.Text = "Cancelar";
            // 
            // tabControlFormatos
            // 
            this.tabControlFormatos.Location = new System.Drawing.Point(12, 12);
            this.tabControlFormatos.Name = "tabControlFormatos";
            this.tabControlFormatos.Size = new System.Drawing.Size(616, 500);
            this.tabControlFormatos.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageColumns,
            this.tabPageRows});
            this.tabControlFormatos.SelectedTabPage = this.tabPageColumns;
            // 
            // tabPageColumns
            // 
            this.tabPageColumns.Controls.Add(this.groupControlPropiedades);
            this.tabPageColumns.Controls.Add(this.groupControlEncabezado);
            this.tabPageColumns.Controls.Add(this.groupControlColumnas);
            this.tabPageColumns.Controls.Add(this.panelControl2);
            this.tabPageColumns.Name = "tabPageColumns";
            this.tabPageColumns.Text = "Columnas";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.panelControlTipoDeFormato);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(610, 45);
            // 
            // panelControlTipoDeFormato
            // 
            this.panelControlTipoDeFormato.Controls.Add(this.radioGroupSeleccionFormato);
            this.panelControlTipoDeFormato.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlTipoDeFormato.Name = "panelControlTipoDeFormato";
            // 
            // radioGroupSeleccionFormato
            // 
            this.radioGroupSeleccionFormato.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioGroupSeleccionFormato.Name = "radioGroupSeleccionFormato";
            this.radioGroupSeleccionFormato.Properties.Columns = 2;
            this.radioGroupSeleccionFormato.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Todas las columnas"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Columnas seleccionadas")});
            this.radioGroupSeleccionFormato.SelectedIndex = 0;
            // 
            // groupControlColumnas
            // 
            this.groupControlColumnas.Controls.Add(this.listBoxControlColumnas);
            this.groupControlColumnas.Controls.Add(this.checkEditMostrarNoVisibles);
            this.groupControlColumnas.Controls.Add(this.buttonSubir);
            this.groupControlColumnas.Controls.Add(this.buttonBajar);
            this.groupControlColumnas.Location = new System.Drawing.Point(5, 50);
            this.groupControlColumnas.Name = "groupControlColumnas";
            this.groupControlColumnas.Size = new System.Drawing.Size(220, 415);
            this.groupControlColumnas.Text = "Columnas";
            // 
            // listBoxControlColumnas
            // 
            this.listBoxControlColumnas.DataSource = this.bindingSourceColumns;
            this.listBoxControlColumnas.Location = new System.Drawing.Point(5, 25);
            this.listBoxControlColumnas.Name = "listBoxControlColumnas";
            this.listBoxControlColumnas.Size = new System.Drawing.Size(210, 320);
            // 
            // checkEditMostrarNoVisibles
            // 
            this.checkEditMostrarNoVisibles.Location = new System.Drawing.Point(5, 350);
            this.checkEditMostrarNoVisibles.Name = "checkEditMostrarNoVisibles";
            this.checkEditMostrarNoVisibles.Properties.Caption = "Mostrar columnas no visibles";
            this.checkEditMostrarNoVisibles.Size = new System.Drawing.Size(210, 19);
            // 
            // buttonSubir
            // 
            this.buttonSubir.Location = new System.Drawing.Point(5, 380);
            this.buttonSubir.Name = "buttonSubir";
            this.buttonSubir.Size = new System.Drawing.Size(100, 23);
            this.buttonSubir.Text = "Subir";
            this.buttonSubir.Click += new System.EventHandler(this.ChangePositionButtonClick);
            // 
            // buttonBajar
            // 
            this.buttonBajar.Location = new System.Drawing.Point(115, 380);
            this.buttonBajar.Name = "buttonBajar";
            this.buttonBajar.Size = new System.Drawing.Size(100, 23);
            this.buttonBajar.Text = "Bajar";
            this.buttonBajar.Click += new System.EventHandler(this.ChangePositionButtonClick);
            // 
            // groupControlEncabezado
            // 
            this.groupControlEncabezado.Controls.Add(this.labelControl1);
            this.groupControlEncabezado.Controls.Add(this.textEditTitulo);
            this.groupControlEncabezado.Controls.Add(this.labelControl2);
            this.groupControlEncabezado.Controls.Add(this.comboBoxEditAlineacionEncabezado);
            this.groupControlEncabezado.Controls.Add(this.buttonFuenteEncabezado);
            this.groupControlEncabezado.Controls.Add(this.labelControl3);
            this.groupControlEncabezado.Controls.Add(this.panelEncabezado);
            this.groupControlEncabezado.Location = new System.Drawing.Point(230, 50);
            this.groupControlEncabezado.Name = "groupControlEncabezado";
            this.groupControlEncabezado.Size = new System.Drawing.Size(375, 170);
            this.groupControlEncabezado.Text = "Encabezado";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(10, 30);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "Título:";
            // 
            // textEditTitulo
            // 
            this.textEditTitulo.Location = new System.Drawing.Point(90, 27);
            this.textEditTitulo.Name = "textEditTitulo";
            this.textEditTitulo.Size = new System.Drawing.Size(270, 20);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(10, 56);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "Alineación:";
            // 
            // comboBoxEditAlineacionEncabezado
            // 
            this.comboBoxEditAlineacionEncabezado.Location = new System.Drawing.Point(90, 53);
            this.comboBoxEditAlineacionEncabezado.Name = "comboBoxEditAlineacionEncabezado";
            this.comboBoxEditAlineacionEncabezado.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAlineacionEncabezado.Size = new System.Drawing.Size(150, 20);
            // 
            // buttonFuenteEncabezado
            // 
            this.buttonFuenteEncabezado.Location = new System.Drawing.Point(250, 52);
            this.buttonFuenteEncabezado.Name = "buttonFuenteEncabezado";
            this.buttonFuenteEncabezado.Size = new System.Drawing.Size(110, 23);
            this.buttonFuenteEncabezado.Text = "Fuente...";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(10, 85);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Text = "Vista previa:";
            // 
            // panelEncabezado
            // 
            this.panelEncabezado.Controls.Add(this.labelEncabezado);
            this.panelEncabezado.Location = new System.Drawing.Point(90, 82);
            this.panelEncabezado.Name = "panelEncabezado";
            this.panelEncabezado.Size = new System.Drawing.Size(270, 80);
            // 
            // labelEncabezado
            // 
            this.labelEncabezado.Location = new System.Drawing.Point(10, 10);
            this.labelEncabezado.Name = "labelEncabezado";
            // 
            // groupControlPropiedades
            // 
            this.groupControlPropiedades.Controls.Add(this.labelControl10);
            this.groupControlPropiedades.Controls.Add(this.textEditCelda);
            this.groupControlPropiedades.Controls.Add(this.labelControl4);
            this.groupControlPropiedades.Controls.Add(this.textEditAnchoCelda);
            this.groupControlPropiedades.Controls.Add(this.labelControl5);
            this.groupControlPropiedades.Controls.Add(this.comboBoxEditAlineacionCelda);
            this.groupControlPropiedades.Controls.Add(this.labelControl6);
            this.groupControlPropiedades.Controls.Add(this.colorEditCelda);
            this.groupControlPropiedades.Controls.Add(this.labelControl7);
            this.groupControlPropiedades.Controls.Add(this.textEditPrefijo);
            this.groupControlPropiedades.Controls.Add(this.labelControl8);
            this.groupControlPropiedades.Controls.Add(this.textEditMascara);
            this.groupControlPropiedades.Controls.Add(this.labelControl9);
            this.groupControlPropiedades.Controls.Add(this.textEditSufijo);
            this.groupControlPropiedades.Controls.Add(this.buttonFontCelda);
            this.groupControlPropiedades.Controls.Add(this.checkEditVisible);
            this.groupControlPropiedades.Controls.Add(this.checkEditImprimible);
            this.groupControlPropiedades.Controls.Add(this.checkEditParrafo);
            this.groupControlPropiedades.Controls.Add(this.checkEditJustificado);
            this.groupControlPropiedades.Location = new System.Drawing.Point(230, 225);
            this.groupControlPropiedades.Name = "groupControlPropiedades";
            this.groupControlPropiedades.Size = new System.Drawing.Size(375, 240);
            this.groupControlPropiedades.Text = "Celda";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(10, 30);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Text = "Texto:";
            // 
            // textEditCelda
            // 
            this.textEditCelda.Location = new System.Drawing.Point(90, 27);
            this.textEditCelda.Name = "textEditCelda";
            this.textEditCelda.Size = new System.Drawing.Size(270, 20);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(10, 56);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Text = "Ancho:";
            // 
            // textEditAnchoCelda
            // 
            this.textEditAnchoCelda.Location = new System.Drawing.Point(90, 53);
            this.textEditAnchoCelda.Name = "textEditAnchoCelda";
            this.textEditAnchoCelda.Size = new System.Drawing.Size(80, 20);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(10, 82);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Text = "Alineación:";
            // 
            // comboBoxEditAlineacionCelda
            // 
            this.comboBoxEditAlineacionCelda.Location = new System.Drawing.Point(90, 79);
            this.comboBoxEditAlineacionCelda.Name = "comboBoxEditAlineacionCelda";
            this.comboBoxEditAlineacionCelda.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAlineacionCelda.Size = new System.Drawing.Size(150, 20);
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(10, 108);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Text = "Color:";
            // 
            // colorEditCelda
            // 
            this.colorEditCelda.Location = new System.Drawing.Point(90, 105);
            this.colorEditCelda.Name = "colorEditCelda";
            this.colorEditCelda.Size = new System.Drawing.Size(150, 20);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(10, 134);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Text = "Prefijo:";
            // 
            // textEditPrefijo
            // 
            this.textEditPrefijo.Location = new System.Drawing.Point(90, 131);
            this.textEditPrefijo.Name = "textEditPrefijo";
            this.textEditPrefijo.Size = new System.Drawing.Size(80, 20);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(10, 160);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Text = "Máscara:";
            // 
            // textEditMascara
            // 
            this.textEditMascara.Location = new System.Drawing.Point(90, 157);
            this.textEditMascara.Name = "textEditMascara";
            this.textEditMascara.Size = new System.Drawing.Size(150, 20);
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(10, 186);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Text = "Sufijo:";
            // 
            // textEditSufijo
            // 
            this.textEditSufijo.Location = new System.Drawing.Point(90, 183);
            this.textEditSufijo.Name = "textEditSufijo";
            this.textEditSufijo.Size = new System.Drawing.Size(80, 20);
            // 
            // buttonFontCelda
            // 
            this.buttonFontCelda.Location = new System.Drawing.Point(250, 104);
            this.buttonFontCelda.Name = "buttonFontCelda";
            this.buttonFontCelda.Size = new System.Drawing.Size(110, 23);
            this.buttonFontCelda.Text = "Fuente...";
            // 
            // checkEditVisible
            // 
            this.checkEditVisible.Location = new System.Drawing.Point(250, 130);
            this.checkEditVisible.Name = "checkEditVisible";
            this.checkEditVisible.Properties.Caption = "Visible";
            this.checkEditVisible.Size = new System.Drawing.Size(110, 19);
            // 
            // checkEditImprimible
            // 
            this.checkEditImprimible.Location = new System.Drawing.Point(250, 155);
            this.checkEditImprimible.Name = "checkEditImprimible";
            this.checkEditImprimible.Properties.Caption = "Imprimible";
            this.checkEditImprimible.Size = new System.Drawing.Size(110, 19);
            // 
            // checkEditParrafo
            // 
            this.checkEditParrafo.Location = new System.Drawing.Point(250, 180);
            this.checkEditParrafo.Name = "checkEditParrafo";
            this.checkEditParrafo.Properties.Caption = "Párrafo";
            this.checkEditParrafo.Size = new System.Drawing.Size(110, 19);
            // 
            // checkEditJustificado
            // 
            this.checkEditJustificado.Location = new System.Drawing.Point(250, 205);
            this.checkEditJustificado.Name = "checkEditJustificado";
            this.checkEditJustificado.Properties.Caption = "Justificado";
            this.checkEditJustificado.Size = new System.Drawing.Size(110, 19);
            // 
            // tabPageRows
            // 
            this.tabPageRows.Controls.Add(this.labelControl11);
            this.tabPageRows.Controls.Add(this.gridControl);
            this.tabPageRows.Controls.Add(this.buttonAgregarNivel);
            this.tabPageRows.Controls.Add(this.buttonQuitarNivel);
            this.tabPageRows.Controls.Add(this.groupBoxVistaPrevia);
            this.tabPageRows.Name = "tabPageRows";
            this.tabPageRows.Text = "Renglones";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(10, 10);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Text = "Niveles de renglones:";
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.bindingSourceRows;
            this.gridControl.Location = new System.Drawing.Point(10, 30);
            this.gridControl.MainView = this.gridViewRows;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit,
            this.repositoryItemButtonEdit});
            this.gridControl.Size = new System.Drawing.Size(590, 250);
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewRows});
            // 
            // gridViewRows
            // 
            this.gridViewRows.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnNivel,
            this.columnEtiqueta,
            this.columnFuente,
            this.columnColorFondo});
            this.gridViewRows.GridControl = this.gridControl;
            this.gridViewRows.Name = "gridViewRows";
            this.gridViewRows.OptionsView.ShowGroupPanel = false;
            // 
            // columnNivel
            // 
            this.columnNivel.Caption = "Nivel";
            this.columnNivel.Name = "columnNivel";
            this.columnNivel.OptionsColumn.AllowEdit = false;
            this.columnNivel.Visible = true;
            this.columnNivel.VisibleIndex = 0;
            // 
            // columnEtiqueta
            // 
            this.columnEtiqueta.Caption = "Etiqueta";
            this.columnEtiqueta.Name = "columnEtiqueta";
            this.columnEtiqueta.Visible = true;
            this.columnEtiqueta.VisibleIndex = 1;
            // 
            // columnFuente
            // 
            this.columnFuente.Caption = "Fuente";
            this.columnFuente.ColumnEdit = this.repositoryItemButtonEdit;
            this.columnFuente.Name = "columnFuente";
            this.columnFuente.Visible = true;
            this.columnFuente.VisibleIndex = 2;
            // 
            // columnColorFondo
            // 
            this.columnColorFondo.Caption = "Color de fondo";
            this.columnColorFondo.ColumnEdit = this.repositoryItemColorEdit;
            this.columnColorFondo.Name = "columnColorFondo";
            this.columnColorFondo.Visible = true;
            this.columnColorFondo.VisibleIndex = 3;
            // 
            // repositoryItemColorEdit
            // 
            this.repositoryItemColorEdit.AutoHeight = false;
            this.repositoryItemColorEdit.Name = "repositoryItemColorEdit";
            // 
            // repositoryItemButtonEdit
            // 
            this.repositoryItemButtonEdit.AutoHeight = false;
            this.repositoryItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.repositoryItemButtonEdit.Name = "repositoryItemButtonEdit";
            // 
            // buttonAgregarNivel
            // 
            this.buttonAgregarNivel.Location = new System.Drawing.Point(10, 287);
            this.buttonAgregarNivel.Name = "buttonAgregarNivel";
            this.buttonAgregarNivel.Size = new System.Drawing.Size(110, 23);
            this.buttonAgregarNivel.Text = "Agregar nivel";
            // 
            // buttonQuitarNivel
            // 
            this.buttonQuitarNivel.Location = new System.Drawing.Point(125, 287);
            this.buttonQuitarNivel.Name = "buttonQuitarNivel";
            this.buttonQuitarNivel.Size = new System.Drawing.Size(110, 23);
            this.buttonQuitarNivel.Text = "Quitar nivel";
            // 
            // groupBoxVistaPrevia
            // 
            this.groupBoxVistaPrevia.Controls.Add(this.panelRowPreview);
            this.groupBoxVistaPrevia.Location = new System.Drawing.Point(10, 320);
            this.groupBoxVistaPrevia.Name = "groupBoxVistaPrevia";
            this.groupBoxVistaPrevia.Size = new System.Drawing.Size(590, 140);
            this.groupBoxVistaPrevia.TabStop = false;
            this.groupBoxVistaPrevia.Text = "Vista previa";
            // 
            // panelRowPreview
            // 
            this.panelRowPreview.Controls.Add(this.labelRowPreview);
            this.panelRowPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRowPreview.Name = "panelRowPreview";
            // 
            // labelRowPreview
            // 
            this.labelRowPreview.Location = new System.Drawing.Point(10, 10);
            this.labelRowPreview.Name = "labelRowPreview";
            this.labelRowPreview.Text = "Texto de ejemplo";
            // 
            // ColumnPresentationConfigDialog
            // 
            this.AcceptButton = this.buttonAceptar;
            this.CancelButton = this.buttonCancelar;
            this.ClientSize = new System.Drawing.Size(640, 560);
            this.Controls.Add(this.tabControlFormatos);
            this.Controls.Add(this.buttonAyuda);
            this.Controls.Add(this.buttonAceptar);
            this.Controls.Add(this.buttonCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColumnPresentationConfigDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Formato de columnas";
            this.ResumeLayout(false);
        }

        #endregion
    }

    static class PrefixSufixService
    {
        /// <summary>
        /// A null prefix leaves the format as it is. A format that already starts with the prefix
        /// is not prefixed again, so "$" with "$#,##0" stays "$#,##0".
        /// </summary>
        internal static string GetFormatWithPrefix(string prefix, string formatString)
        {
            // A null formatString with a non-null prefix throws on StartsWith.
            if (prefix == null) { return formatString; }

            // String.StartsWith(string) compares with the current culture, and an empty prefix
            // always matches, so it returns the format unchanged.
            return formatString.StartsWith(prefix)
                ? formatString
                : prefix + formatString;
        }

        /// <summary>
        /// Same rule at the end: "%" with "0.00" gives "0.00%", and with "0.00%" it stays "0.00%".
        /// </summary>
        internal static string GetFormatWithSufix(string sufix, string formatString)
        {
            // As with the prefix, a null formatString with a non-null sufix throws on EndsWith.
            if (sufix == null) { return formatString; }

            // EndsWith also compares with the current culture, and an empty suffix always matches.
            return formatString.EndsWith(sufix)
                ? formatString
                : formatString + sufix;
        }

    }
}
