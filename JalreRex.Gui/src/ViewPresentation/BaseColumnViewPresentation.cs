/*
 * Base for handlers that apply a view presentation's column schema to a control of type T.
 * SetSchemaToControl is a fixed sequence: subclasses create the base columns in InitializeColumns,
 * then receive the presentation's columns sorted by Index in AddColumnsToView. Subclasses also
 * supply CreateSchemaFromControl for the reverse direction and ClearOrphanViewColumns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalreRex.Commons;
using JalreRex.Domain;

namespace JalreRex.Gui.ViewPresentation {
      public abstract class BaseColumnViewPresentation<T> : IViewPresentationHandler {
            private IViewPresentation viewPresentation;
            private T dv;
            public abstract void CreateSchemaFromControl();

            public abstract void ClearOrphanViewColumns();

            protected BaseColumnViewPresentation(T presentationTarget) {
                  PresentationTarget = presentationTarget;
            }

            public T PresentationTarget {
                  get { return dv; }
                  set { dv = value; }
            }

            public virtual IViewPresentation ViewPresentation {
                  get { return viewPresentation; }
                  set { viewPresentation = value; }
            }

            public virtual void SetSchemaToControl() {
                  //Crea las columnas de base de datos
                  InitializeColumns();
                  var viewColumnPresentations = GetOrderedColumns();
                  //Aplica las caracteristicas de visualización y edición
                  AddColumnsToView(viewColumnPresentations);
            }

            protected abstract void InitializeColumns();

            protected abstract void AddColumnsToView(List<IViewColumnPresentation> list);

            #region Helpers

            /// <summary>
            /// Has an EventHandler signature and reruns the whole apply sequence.
            /// </summary>
            protected void viewPresentation_Reload(object sender, EventArgs e) {
                  SetSchemaToControl();
            }

            /// <summary>
            /// ViewPresentation must be set before this runs. OrderBy is stable, so columns with
            /// equal Index keep their listed order: indexes 2, 0, 2 give the 0 column first, then
            /// both 2 columns as listed.
            /// </summary>
            private List<IViewColumnPresentation> GetOrderedColumns() {
                  var viewColumnPresentations = new List<IViewColumnPresentation>(ViewPresentation.GetColumns());
                  viewColumnPresentations = viewColumnPresentations.OrderBy(column => column.Index).ToList();
                  return viewColumnPresentations;
            }

            #endregion
      }
}
