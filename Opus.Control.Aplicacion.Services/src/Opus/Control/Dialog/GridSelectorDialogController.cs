/*
 * Drives GridSelectorDialog for an entity type T. It chooses the data, columns, selection mode and
 * filter from T, shows the dialog modally, and hands back the user's selection. MostrarDialogo
 * builds a new dialog on every call and keeps it in a field. The selection, SelectAll,
 * PermiteLimpiar, SetDataSource and SetMultiselect methods all act on that stored dialog, so they
 * need MostrarDialogo to have run first. When no data source is supplied, data are loaded through
 * the project's NHibernate session; types other than the five handled here get no data, columns or
 * filter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using JalreRex.Data;
using Opus.Control.Domain;
using Opus.Control.Domain.Contratos;
using Opus.Control.Domain.EstructuraDeCostos;
using Opus.Control.Domain.EstructuraDeOrganizacion;
using Opus.Control.Domain.PlanDeEjecucion;
using DevExpress.XtraEditors.Controls;


namespace Opus.Control.Dialog
{
    public class GridSelectorDialogController<T>
    {
        private GridSelectorDialog gridSelectorDialog;
        private ProjectDataContext projectDataContext;

        public GridSelectorDialogController(ProjectDataContext projectDataContext)
        {
            this.projectDataContext = projectDataContext;
        }

        public DialogResult MostrarDialogo()
        {
            return MostrarDialogo(null);
        }

        public DialogResult MostrarDialogo(object dataSource)
        {
            return MostrarDialogo(dataSource, false);
        }

        /// <summary>
        /// Columns and filter are applied after the data source has been set and the title
        /// formatted. multiSelect only shows or hides the Limpiar button; InicializaColumnas turns
        /// multi-selection on for each handled type.
        /// </summary>
        public DialogResult MostrarDialogo(object dataSource, bool multiSelect)
        {
            this.gridSelectorDialog = new GridSelectorDialog();
            this.SetDataSource(dataSource);
            this.InicializaColumnas();
            this.InicializaFiltro();
            this.gridSelectorDialog.PermiteLimpiar(multiSelect);

            return this.gridSelectorDialog.ShowDialog();
        }

        public void SetDataSource(object dataSource)
        {
            // A null dataSource makes the controller load the data itself, according to T.
            gridSelectorDialog.SetDataSource(dataSource ?? GetDataSource());
        }

        /// <summary>
        /// Only the two types with a TipoCambio column get a filter and row coloring on that
        /// column. Concepto matches TipoCambioDeConcepto.ConCambio.Descripcion, and
        /// VistaTotalesCuentaEdc matches the literal text shown.
        /// </summary>
        private void InicializaFiltro()
        {
            if (typeof(T) == typeof(Concepto))
            {
                gridSelectorDialog.SetFilter("TipoCambio", TipoCambioDeConcepto.ConCambio.Descripcion);
                gridSelectorDialog.BasicConditionFormat("TipoCambio", TipoCambioDeConcepto.ConCambio.Descripcion,
                                                        FormatConditionEnum.Equal);
            }

            if (typeof(T) == typeof(VistaTotalesCuentaEdc))
            {
                gridSelectorDialog.SetFilter("TipoCambio", "Con Cambio");
                gridSelectorDialog.BasicConditionFormat("TipoCambio", "Con Cambio",
                                                        FormatConditionEnum.Equal);

            }
        }

        public IList<T> GetSelecionados()
        {
            return gridSelectorDialog.GetSeleccionados<T>();
        }

        /// <summary>
        /// In single-select mode the dialog does not use idFieldName and reads Id from the focused
        /// row.
        /// </summary>
        public List<int> GetIdsSelecionados(string idFieldName)
        {
            return gridSelectorDialog.GetIdsSeleccionados(idFieldName);
        }

        public void PermiteLimpiar(bool permite)
        {
            gridSelectorDialog.PermiteLimpiar(permite);
        }

        /// <summary>
        /// Returns a list of rows for the five handled types and null for any other T, which leaves
        /// the grid without data.
        /// </summary>
        private dynamic GetDataSource()
        {
            if (typeof (T)==typeof (CuentaEDC))
            {
                // Every CuentaEDC row is loaded through a Criteria query with no restriction.
                var criteria = projectDataContext.Session.CreateCriteria(typeof(T));

                return criteria.List<T>();
            }

            if (typeof(T) == typeof(Concepto))
            {
                return GetDataSourceConceptos();
            }
            if (typeof(T) == typeof(VistaTotalesCuentaEdc))
            {
                return GetDataSourceEdc();
            }
            if (typeof(T) == typeof(CuentaEDO))
            {
                return GetDataSourceEdo();
            }
            if (typeof(T) == typeof(Contrato))
            {
                return GetDataSourceContrato();
            }
            return null;
        }

        /// <summary>
        /// Fetch joins over several references and collections can repeat a Concepto once per
        /// joined row, so the result goes through Distinct. Only conceptos with a
        /// CatalogoDeConceptosConNivelesYCuentaPadre are returned.
        /// </summary>
        private IList<Concepto> GetDataSourceConceptos()
        {
            const string hql = @"Select c from Concepto c
                                left join fetch c.PartidaPresupuestal PP
                                left join fetch PP.CuentaPlanDeEjecucion CPE
                                left join fetch c.PaquetePlanDeEjecucion PTE
                                left join fetch c.Costo.CuentaPlanDeEjecucion CPE_COSTO
                                left join fetch c.TipoGeneradorDeCosto TGC
                                left join fetch c.Avance.CantidadProgramada.UnidadPrincipal up
                                left join fetch c.Avance.CantidadProgramada.UnidadSecundaria us
                                left join fetch c.PartidaPresupuestal.CuentasPresupuestalPlanDeEjecucion cpp
                                left join fetch cpp.CuentaPlanDeEjecucion cple
                                left join fetch c.CatalogoDeConceptosConNivelesYCuentaPadre
                                left join fetch c.TipoGeneradorDeCosto tg
                                where c.CatalogoDeConceptosConNivelesYCuentaPadre is not null";

            return projectDataContext.Session.CreateQuery(hql).List<Concepto>().Distinct().ToList();
        }
        private IList<VistaTotalesCuentaEdc> GetDataSourceEdc()
        {
            // Each result row is built by the VistaTotalesCuentaEdc constructor from an active
            // account. The outer join to Children can produce the same account more than once, and
            // GetEdcChildLessItems then drops the parents.
            var hql = @"select  new VistaTotalesCuentaEdc(edc, Convert(1,True))
                   from CuentaEDC edc
                   left outer join edc.Children children
                   left join edc.CuentaEDCPadre cuentaEDCPadre
                   join edc.TipoDeCostoRecurso tcr
                   where edc.activo=1 ";
         return   GetEdcChildLessItems(projectDataContext.Session.CreateQuery(hql).List<VistaTotalesCuentaEdc>());
        }
        /// <summary>
        /// Keeps only leaf rows: any item whose Id belongs to an item with children is dropped. A
        /// parent whose NumHijos is zero stays.
        /// </summary>
        private IList<VistaTotalesCuentaEdc> GetEdcChildLessItems(IList<VistaTotalesCuentaEdc> fullItems)
        {
            // Example: rows with Id 1 (NumHijos 2) and Ids 2 and 3 (NumHijos 0) leave only rows 2
            // and 3. Every row with Id 1 is dropped, including repeats from the join.
            IList<int> padres =
                fullItems.Where(i => i.NumHijos > 0).Select(i => i.Id)
                    .ToList();


            return fullItems.Where(i => !padres.Contains(i.Id)).ToList();
        }

        private IList<CuentaEDO> GetDataSourceEdo()
        {
            const string hql = @"Select c from CuentaEDO c";

            return projectDataContext.Session.CreateQuery(hql).List<CuentaEDO>();
        }

        private IList<Contrato> GetDataSourceContrato()
        {
            var hql = @"Select c from Contrato c";

            return projectDataContext.Session.CreateQuery(hql).List<Contrato>();
        }

        /// <summary>
        /// CuentaEDC columns are set inline here. Codigo and Nombre are each added twice, once
        /// visible and once hidden under the caption COD or DES, plus a hidden ID column.
        /// </summary>
        private void InicializaColumnas()
        {
            if (typeof(T) == typeof(CuentaEDC))
            {
                this.gridSelectorDialog.SetMultiselect(true);

                this.gridSelectorDialog.SetWidt(400);
                gridSelectorDialog.InicializaColumnas("Codigo", "Codigo", width: 120);
                gridSelectorDialog.InicializaColumnas("Codigo", "COD", visible: false);
                gridSelectorDialog.InicializaColumnas("Nombre", "Descripción");
                gridSelectorDialog.InicializaColumnas("Nombre", "DES", visible: false);
                gridSelectorDialog.InicializaColumnas("Id", "ID", visible: false);
            }

            if (typeof(T) == typeof(Concepto))
                this.InicializaColumnasConceptos();

            if (typeof(T) == typeof(VistaTotalesCuentaEdc))
                this.InicializaColumnasEdc();

            if (typeof(T) == typeof(CuentaEDO))
                this.InicializaColumnasEdo();

            if (typeof(T) == typeof(Contrato))
                this.InicializaColumnasContrato();
        }

        /// <summary>
        /// Quantity columns use "n2" and amount columns use "c2", both as numeric display formats,
        /// for the current and the revised budget.
        /// </summary>
        private void InicializaColumnasConceptos()
        {
            gridSelectorDialog.SetMultiselect(true);
            this.gridSelectorDialog.SetWidt(500);
            gridSelectorDialog.InicializaColumnas("TipoCambio", "TipoCambio", width: 175);
            gridSelectorDialog.InicializaColumnas("Codigo", "Código", width: 120);
            gridSelectorDialog.InicializaColumnas("Nombre", "Descripción");

            gridSelectorDialog.InicializaColumnas("Costo.Presupuesto.Cantidad", "CantidadActual", "n2", 90);
            gridSelectorDialog.InicializaColumnas("Costo.Presupuesto.Importe", "PrecioActual", "c2");

            gridSelectorDialog.InicializaColumnas("CostoRevisado.Presupuesto.Cantidad", "CantidadRevisada", "n2", 90);
            gridSelectorDialog.InicializaColumnas("CostoRevisado.Presupuesto.Importe", "PrecioRevisado", "c2");
            gridSelectorDialog.InicializaColumnas("UnidadRevisada", "UnidadRevisada");
            

            gridSelectorDialog.InicializaColumnas("UnidadConcepto", "Unidad");
            gridSelectorDialog.InicializaColumnas("NivelConcepto", "Nivel");
        }

        /// <summary>
        /// No width is set for this type, so the dialog keeps its designer width.
        /// </summary>
        private void InicializaColumnasEdc()
        {
            gridSelectorDialog.SetMultiselect(true);
            gridSelectorDialog.InicializaColumnas("Codigo", "Codigo", width: 120);
            gridSelectorDialog.InicializaColumnas("Nombre", "Descripción");
            gridSelectorDialog.InicializaColumnas("TipoCambio", "TipoCambio", width: 175);
            gridSelectorDialog.InicializaColumnas("NivelEdc", "Nivel");
            gridSelectorDialog.InicializaColumnas("Id", "ID", visible: false);
            gridSelectorDialog.InicializaColumnas("UnidadPrincipal", "Unidad");
        }

        private void InicializaColumnasEdo()
        {
            gridSelectorDialog.SetMultiselect(true);
            gridSelectorDialog.InicializaColumnas("Codigo", "Codigo", width: 120);
            gridSelectorDialog.InicializaColumnas("Nombre", "Descripción");
        }

        private void InicializaColumnasContrato()
        {
            gridSelectorDialog.SetMultiselect(true);
            gridSelectorDialog.InicializaColumnas("Codigo", "Codigo", width: 120);
            gridSelectorDialog.InicializaColumnas("Nombre", "Descripción");
        }

        /// <summary>
        /// Returns the focused row cast to T, whether or not multi-select is on.
        /// </summary>
        public T GetItemSeleccionado()
        {
            return this.gridSelectorDialog.GetItemSeleccionado<T>();
        }

        public void SelectAll()
        {
            this.gridSelectorDialog.SelectAll();
        }

        /// <summary>
        /// Localizes the stored dialog through the project context before switching the selection
        /// mode.
        /// </summary>
        public void SetMultiselect(bool multiselect)
        {
            this.projectDataContext.Localize(this.gridSelectorDialog);

            this.gridSelectorDialog.SetMultiselect(multiselect);
        }
    }
}
