using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.StyleFormatConditions;
using JalreRex.Dao;
using JalreRex.Presentation.OpusTypes;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace JalreRex.Presentation
{
    public class TreePresentationService : PresentationService
    {
        private string fieldNameConceptoCompare;
        private object valueConceptoCompare;
        private string fieldNameNivelCompare;
        private TreeList TreeList
        {
            get { return (TreeList)this.Control; }
        }

        public TreePresentationService(TreeList treeList, string sessionId, string descriptorName, string fieldNameConceptoCompare,
            object valueConceptoCompare, string fieldNameNivelCompare, string presentationPath)
            : base(treeList, sessionId, descriptorName, presentationPath)
        {
            this.fieldNameConceptoCompare = fieldNameConceptoCompare;
            this.valueConceptoCompare = valueConceptoCompare;
            this.fieldNameNivelCompare = fieldNameNivelCompare;
        }

        protected override ControlPresentation CreateControlPresentation(string presentationKey)
        {
            return new TreeControlPresentation(this.ControlViewKey, presentationKey);
        }

        protected override void ReAttachAnotherObjectsToSession(NHibernate.ISession session, ControlPresentation controlPresentation)
        {
        }

        protected override void ApplyPresentationToControl(ControlPresentation presentation)
        {
            this.ApplyPresentationToColumns(presentation);

            this.ApplyPresentationToRowsAgrupador((TreeControlPresentation)presentation);
        }

        private void ApplyPresentationToRowsAgrupador(TreeControlPresentation presentation)
        {
            int cantRows = 0;
            var columns = presentation.Columns.Where(c => { return c.ShowOnGroup == true; });
            
            if (columns.Count() == 0)
            {
                //Si el usuario desactuba la agrupacion de las columnas, queda la siguiente logica.
                this.ApplyPresentationToRows(presentation);
            }
            else
            {
                //Se establecen los totales hasta que segundo nivel que muestra,
                //si se cambia de 2 a 3 totales, no muestra nada
                int nivelGroup;

                // The last grouped column's Grouping text must parse as an integer once trailing
                // spaces are trimmed, or int.Parse throws FormatException.
                nivelGroup = int.Parse(columns.Last().Grouping.TrimEnd().ToString());

                if (nivelGroup > 1)
                {
                    // Example: grouping level 3 gives two iterations, for levels 1 and 2; only
                    // level 2 gets a new row added, when the presentation has none for it yet.
                    cantRows = Math.Abs(nivelGroup - 1);

                    for (int i = 0; i < cantRows; i++)
                    {
                        var level = i + 1;
                        RowPresentation rowPresentation;
                        // A level that has its row already keeps it, so applying the same
                        // presentation again adds no duplicate levels.
                        if (level > 1 && presentation.GetPresentationForLevel(level) == null) rowPresentation = presentation.AddRowPresentation(level);

                        rowPresentation = presentation.GetPresentationForLevel(level);
                    }
                }

                this.ApplyPresentationToRows(presentation);
            }
        }

        private void ApplyPresentationToColumns(ControlPresentation presentation)
        {
            IEnumerable<ColumnPresentation> allColumnsInPresentation =
                presentation.Columns.Where(c => true);

            // Setup column positions
            // -- It's necessary to instantiate ToList() here because otherwise positions
            // are not correct
            allColumnsInPresentation.OrderBy(c => c.Position).ToList().ForEach(columnPresentation =>
            {
                // Columns are looked up by name; presentation columns missing from the tree return
                // null and are skipped.
                TreeListColumn column = this.TreeList.Columns[columnPresentation.ColumnName];

                // Ignore if not visible in current control (probably because ILayout functionality)
                if (column != null)
                {
                    this.ApplyPresentationToColumn(column, columnPresentation);
                    // Positions are stored 1-based and VisibleIndex is 0-based, so Position 0
                    // gives -1, which hides the column.
                    column.VisibleIndex = columnPresentation.Position - 1;
                }
            });
        }

        private void ApplyPresentationToColumn(TreeListColumn column, ColumnPresentation columnPresentation)
        {
            column.Caption = columnPresentation.Caption;
            column.ToolTip = columnPresentation.ToolTip;
            column.Visible = columnPresentation.Visible;
            // Reverse lookup on the values of the same table the copy direction reads by key.
            column.SortOrder = SortMappings.Single(p => p.Value == columnPresentation.SortOrder).Key;

            if (!string.IsNullOrEmpty(columnPresentation.FormatString))
            {
                column.Format.FormatType = FormatType.Custom;
                column.Format.FormatString = columnPresentation.FormatString;
            }

            // Set column alignment
            // -- Header alignment
            KeyValuePair<DevExpress.Utils.HorzAlignment, TextAlignment> writeMapping =
            AlignmentMappings.FirstOrDefault(p => p.Value == columnPresentation.HeaderTextAlign);
            column.OptionsColumn.ReadOnly = true;

            // FirstOrDefault yields a default pair when no mapping matches, so an unmatched
            // alignment leaves the control's current alignment unchanged.
            if (writeMapping.Key != HorzAlignment.Default)
                column.AppearanceHeader.TextOptions.HAlignment = writeMapping.Key;

            // -- Cell alignment
            writeMapping = AlignmentMappings.FirstOrDefault(p => p.Value == columnPresentation.CellTextAlign);

            if (writeMapping.Key != HorzAlignment.Default)
                column.AppearanceCell.TextOptions.HAlignment = writeMapping.Key;
        }

        private void ApplyPresentationToRows(TreeControlPresentation presentation)
        {
            IEnumerable<RowPresentation> allRowsIngrid = presentation.Rows.Where(r => { return true; });
            // The row formats of the presentation applied before give way to this one's.
            this.TreeList.FormatConditions.Clear();
            allRowsIngrid.ToList().ForEach(rowPresentation =>
            {
                this.AddRowFormatAgrupador(rowPresentation);
            });


        }

        private void AddRowFormatAgrupador(RowPresentation rowPresentation)
        {
            IEnumerable <TreeListColumn> allColumnsIngrid = this.TreeList.Columns.Where(c => { return c.VisibleIndex >= 0; });
            StyleFormatCondition formatCondition= this.GetFormatByRowType(rowPresentation);

            formatCondition.Appearance.Options.UseFont = true;

            //Se determina toda la fila a formatear
            allColumnsIngrid.ToList().ForEach(column =>
            {
                //Se determinan las propiedades del formato concecional
                SetRowProperties(rowPresentation, formatCondition);
            });
            //Se agrega formato condicional a la fila
            this.TreeList.FormatConditions.Add(formatCondition);
        }
        /// <summary>
        /// Levels 0 to 2 match on the row's Values; any other level matches on its level number.
        /// </summary>
        private StyleFormatCondition GetFormatByRowType(RowPresentation rowPresentation)
        {
            switch (rowPresentation.Level)
            {
                case 0:
                    return BasicConditionFormat("Concepto", rowPresentation.Values);
                case 1:
                    return BasicConditionFormat("Concepto",rowPresentation.Values);
                case 2:
                    return BasicConditionFormat("Concepto", rowPresentation.Values);
                default:
                    return BasicConditionFormat("Nivel", rowPresentation.Level);
            }
        }

        private void AddRowFormatConcepto(RowPresentation rowPresentation,string field, object value)
        {
            IEnumerable<TreeListColumn> allColumnsIngrid = this.TreeList.Columns.Where(c => { return c.VisibleIndex >= 0; });
            StyleFormatCondition formatCondition =  BasicConditionFormat(field, value);

            //Se determina toda la fila a formatear
            allColumnsIngrid.ToList().ForEach(column =>
            {
                //Se determinan las propiedades del formato concecional
                SetRowProperties(rowPresentation, formatCondition);
                //Se agrega formato condicional a la fila
                this.TreeList.FormatConditions.Add(formatCondition);

            });
        }
        private StyleFormatCondition BasicConditionFormat(string fieldName,object valueCondition)
        {
            StyleFormatCondition formatCondition = new StyleFormatCondition();
            formatCondition.Condition = FormatConditionEnum.Equal;
            // The field's column holds the value compared; a tree without that column matches no
            // row. The format is drawn on the whole row.
            formatCondition.Column = this.TreeList.Columns[fieldName];
            formatCondition.ApplyToRow = true;
            formatCondition.Value1 = valueCondition;
            formatCondition.Appearance.Options.UseFont = true;
            return formatCondition;
        }

        private void SetRowProperties(RowPresentation rowPresentation, StyleFormatCondition formatCondition)
        {
            formatCondition.Appearance.BackColor = Color.AliceBlue;
            formatCondition.Appearance.ForeColor = Color.Red;
            // A new Font is created on every call; only the bold style comes from the row.
            formatCondition.Appearance.Font = new Font(this.TreeList.Font, rowPresentation.Bold ? FontStyle.Bold : FontStyle.Regular);

        }

        protected override void CopyControlPropertiesToPresentation(ControlPresentation presentation)
        {
            if (this.Control != null)
            {
                var columns =
                from c in this.TreeList.Columns.ToList<TreeListColumn>()
                where c.VisibleIndex >= 0
                select c;

                columns.ToList().ForEach(c =>
                {
                    // A column the control shows that the presentation lacks yet (a calculated column
                    // added since) is added to it.
                    ColumnPresentation columnPresentation = presentation.GetColumnPresentation(c.FieldName, true);
                    this.CopyColumnPropertiesToPresentation(c, columnPresentation);
                    // The filter keeps only VisibleIndex >= 0, so this always stores VisibleIndex
                    // + 1; the 0 branch is never taken here.
                    columnPresentation.Position = c.VisibleIndex >= 0 ? (c.VisibleIndex + 1) : 0;
                });
            }
        }

        private void CopyColumnPropertiesToPresentation(TreeListColumn column, ColumnPresentation columnPresentation)
        {
            columnPresentation.Caption = column.Caption;
            columnPresentation.ToolTip = column.ToolTip;
            columnPresentation.Visible = column.Visible;
            // Reverse lookup on the keys of the same dictionary used by SortMappings, so both
            // directions share one table.
            columnPresentation.SortOrder = SortDictionary[column.SortOrder];

            // Get header alignment
            KeyValuePair<DevExpress.Utils.HorzAlignment, TextAlignment> readMapping =
            AlignmentMappings.FirstOrDefault(p => p.Key == column.AppearanceHeader.TextOptions.HAlignment);
            // If the control alignment is not mapped, the default TextAlignment value is stored.
            columnPresentation.HeaderTextAlign = readMapping.Value;

            // Get cell alignment
            readMapping = AlignmentMappings.FirstOrDefault(p => p.Key == column.AppearanceCell.TextOptions.HAlignment);
            columnPresentation.CellTextAlign = readMapping.Value;
        }

        protected override bool IsValidColumnPresentation(ColumnPresentation columnPresentation)
        {
            return true;
        }

        public static Dictionary<SortOrder, SortDirection> SortMappings
        {
            get { return SortDictionary; }
        }

        /// <summary>
        /// SortMappings returns this same instance, so changes made through it affect every
        /// service.
        /// </summary>
        private static readonly Dictionary<SortOrder, SortDirection> SortDictionary = new Dictionary<SortOrder, SortDirection>()
        {
            { SortOrder.None, SortDirection.None },
            { SortOrder.Ascending, SortDirection.Ascending },
            { SortOrder.Descending, SortDirection.Descending }
        };
    }
}
