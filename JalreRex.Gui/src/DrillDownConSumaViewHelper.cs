/*
 * Keeps one summed grid column's total and editing mode in step with a drill-down grid view. The
 * constructor subscribes to four view events, and each handler runs UpdateColumnTotalHeader, which
 * sets up the column one of two ways depending on whether the view's SQL model is filterable. When
 * the drill-down component is filled, the helper also copies the column's summary value into the
 * matching column presentation's text and reapplies the presentation.
 */
using System;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace JalreRex.Gui {
      public class DrillDownConSumaViewHelper {
            private BasicGridView view;
            private IDrillDownConSumaController controller;
            private GridColumn column;
            private string header;

            public DrillDownConSumaViewHelper(BasicGridView view, IDrillDownConSumaController controller, GridColumn columnSuma, string header) {
                  this.view = view;
                  this.controller = controller;
                  column = columnSuma;
                  this.header = header;

                  this.view.DataSourceChanged += view_DataSourceChanged;
                  this.view.CellValueChanged += view_CellValueChanged;
                  this.view.FocusedRowChanged += view_FocusedRowChanged;
                  view.DrillDownComponentFilled += view_DrillDownComponentFilled;
            }

            private void view_DrillDownComponentFilled(object sender, EventArgs e) {
                  UpdateColumnTotalHeader();
                  ActualizaTextoDeColumnaEnPresentacion(column);
            }

            private void view_CellValueChanged(object sender, CellValueChangedEventArgs e) {
                  UpdateColumnTotalHeader();
            }

            private void view_DataSourceChanged(object sender, EventArgs e) {
                  UpdateColumnTotalHeader();
            }

            private void view_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
                  UpdateColumnTotalHeader();
            }

            /// <summary>
            /// Rebuilds the column's summary and edit settings from scratch. Summary.Clear runs
            /// first so that repeated calls from the event handlers never stack summary items.
            /// </summary>
            internal void UpdateColumnTotalHeader() {
                  if(column == null) {
                        throw new InvalidOperationException("No se localizó la columna de totalización.");
                  }
                  column.Summary.Clear();
                  // When the model is not filterable, the total comes from GroupSummary2. If that
                  // succeeds, the column goes back to a bound, editable column showing its own
                  // field.
                  if(!view.IsSqlModelFilterable) {
                        object suma;
                        try {
                              suma = view.GroupSummary2(column);
                              column.UnboundExpression = column.FieldName;
                              column.UnboundType = DevExpress.Data.UnboundColumnType.Bound;
                              column.OptionsColumn.AllowEdit = true;
                              column.OptionsColumn.ReadOnly = false;
                        }
                        catch(InvalidCastException invalidCast) {
                              if(column.ColumnType == typeof(string) && column.View.ActiveFilterString == "") {
                                    column.Summary.Add(new GridColumnSummaryItem(SummaryItemType.Custom, header, ""));
                                    column.UnboundExpression = "Sum(Self)";
                                    column.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                                    column.OptionsColumn.AllowEdit = false;
                                    column.OptionsColumn.ReadOnly = true;
                                    suma = column.SummaryItem.SummaryValue;
                              }
                              else {
                                    throw invalidCast;
                              }
                        }
                        // A DevExpress null summary value is turned into 0.
                        if(suma is DevNullSummaryItemValue) {
                              suma = 0;
                        }
                  }
                  else {
                        // Prefixes the field name once, so a second call on the same column keeps
                        // it, for example "Importe" becomes "@sum_Importe" and stays so.
                        if(!column.FieldName.StartsWith("@sum_", StringComparison.Ordinal)) {
                              column.FieldName = "@sum_" + column.FieldName;
                        }
                        // When the model is filterable, the column is read-only and unbound, and
                        // the custom summary item points at the prefixed field name.
                        column.UnboundType = DevExpress.Data.UnboundColumnType.Object;
                        column.OptionsColumn.AllowEdit = false;
                        column.OptionsColumn.ReadOnly = true;
                        column.Summary.Add(new GridColumnSummaryItem(SummaryItemType.Custom, header, ""));
                        column.SummaryItem.FieldName = column.FieldName;
                  }
            }

            /// <summary>
            /// Finds the first column in the current view presentation whose Name equals the given
            /// column's FieldName. It then locates that same object in the schema's
            /// ColumnPresentations and sets its Text from this helper's own summed column.
            /// </summary>
            private void ActualizaTextoDeColumnaEnPresentacion(GridColumn gridColumn) {
                  foreach(CompleteViewColumnPresentation columnPresentation
                                in view.ViewPresentationProvider.CurrentViewPresentation.GetColumns()) {
                        if(columnPresentation.Name == gridColumn.FieldName) {
                              var ind = view.ViewPresentationProvider.PresentationSchema.ColumnPresentations.IndexOf(columnPresentation);
                              view.ViewPresentationProvider.PresentationSchema.ColumnPresentations[ind].Text = this.column.SummaryItem.SummaryValue.ToString();
                              break;
                        }
                  }
                  // The provider must be a ColumnPresentationProvider; any other type throws
                  // InvalidCastException here.
                  var columnPresentationProvider = (ColumnPresentationProvider)view.ViewPresentationProvider;
                  columnPresentationProvider.ApplyViewColumnPresentation();
            }
      }
}
