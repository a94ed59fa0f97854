/*
 * Builds a budget report that breaks each budget row's cost down by resource type and adds columns
 * for overheads. After the rows are processed, it runs an input explosion over all of them at
 * every level. The per-type calculated fields declared in the designer read each row's explosion
 * details. "Costo" fields sum each detail's ExplosionRecurso.Importe, while "Total" fields sum the
 * detail's own Importe. Once the project context is set, it also adds two calculated fields for
 * each overhead whose SumaEnTotal is true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services.Reporting.Custom;
using JalreRex.Dao;
using JalreRex.Windows;
using Jalrerex.Container;
using NHibernate;
using Opus.BusinessComponents.Repositories;
using Opus.BusinessComponents.Services.ExplosionDeInsumos;
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Recursos;
using Opus.Planet.AdministradorReportes.Datos;

namespace Opus.Planet.AdministradorReportes.Reportes
{
	[ReportePublico]
	[DisplayName("Presupuesto desglosado")]
	public partial class ReportePresupuestoDesglosado : ReportePresupuesto
	{
	    public ReportePresupuestoDesglosado()
	    {
	        InitializeComponent();
	    }

        /// <summary>
        /// Registers the report with the given container before building its components.
        /// </summary>
        public ReportePresupuestoDesglosado(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

	    protected override void OnAfterProcesaDatosreporte(IList<RenglonDePresupuesto> renglones)
	    {
	        using (var s = ProjectContext.WorkSpaceDataSession.OpenSession())
	        {
	            var generadorExplosion = new ServicioExplosionPorConcepto(ProjectContext.ProjectSessionId,
	                new ParametrosDeExplosionArgs(NivelDeExplosion.Todos));
	            generadorExplosion.ExplotarConceptos(renglones.ToList<IConceptoExplosionable>(), true, false);

	        }
	    }
        protected override void OnSetProjectContext()
        {
	        base.OnSetProjectContext();
	        // Overhead fields need ProjectSessionId to load the budget sheet, so they are
	        // generated only after the base class has applied the context.
	        GeneraCalculatedFieldsSobrecostos(ProjectContext.ProjectSessionId);
	    }

        protected override void OnSetProjectSessionId()
        {
            base.OnSetProjectSessionId();
        }


        /// <summary>
        /// Adds a pair of fields bound to "Concepto" for each overhead that counts toward the
        /// total. "Sobrecosto_&lt;Nombre&gt;" gives the row's amount and
        /// "Sobrecosto_&lt;Variable&gt;" gives the sheet value. The handlers recover the key from
        /// the field name, so the name format must match their parsing.
        /// </summary>
        private void GeneraCalculatedFieldsSobrecostos(string projectSessionId)
        {
            foreach (var sc in new NHHojaDePresupuestoRepository(projectSessionId).ObtenerHojaDePresupuesto().Sobrecostos.Where(s=>s.SumaEnTotal))
            {
                var cfsc = new CalculatedField(bindingSource, "Concepto");
                cfsc.Name = String.Format("{0}_{1}", "Sobrecosto", sc.Nombre);
                cfsc.GetValue += cfsc_GetValue;
                this.CalculatedFields.Add(cfsc);

                var cfpsc = new CalculatedField(bindingSource, "Concepto");
                cfpsc.Name = String.Format("{0}_{1}", "Sobrecosto", sc.Variable);
                cfpsc.GetValue += cfpsc_GetValue;
                this.CalculatedFields.Add(cfpsc);
            }
        }

        private void cfsc_GetValue(object sender, GetValueEventArgs e)
        {
            var cfsc = (CalculatedField) sender;
            // Takes everything after the first underscore. "Sobrecosto_Costo_Indirecto" yields
            // "Costo_Indirecto", so underscores inside Nombre are kept.
            var namesc = cfsc.Name.Substring(cfsc.Name.IndexOf("_") + 1);
            var c = (RenglonDePresupuesto) e.Row;
            // Attaches the row to a fresh session of the project with LockMode.None so its
            // Sobrecostos collection can be read.
            using (ISession s = IocContainer.Instance.GetContainer().Resolve<ISessionsContainer>().GetItem(ProjectContext.ProjectSessionId).OpenSession())
            {
                s.Lock(c, LockMode.None);
                // SingleOrDefault throws if two of the row's overheads share this name; a missing
                // one yields 0.
                var sc = c.Sobrecostos.SingleOrDefault(x => x.Nombre == namesc);
                e.Value = (sc != null) ? sc.ResultadoMo : 0.0m;
            }
        }

        /// <summary>
        /// Returns the same value for every row. It looks up the overhead by Variable in the
        /// project's budget sheet taken from the report's data source and returns ValorMo, or 0
        /// when no overhead matches.
        /// </summary>
        private void cfpsc_GetValue(object sender, GetValueEventArgs e)
        {
            var cfsc = (CalculatedField)sender;
            var namepsc = cfsc.Name.Substring(cfsc.Name.IndexOf("_") + 1);
            var dr = (DatosReportePresupuesto) bindingSource.DataSource;
            var sc = dr.Proyecto.HojaDePresupuesto.Sobrecostos.SingleOrDefault(s => s.Variable == namepsc);
            e.Value = (sc != null) ? sc.ValorMo : 0.0m;
        }

	    /// <summary>
	    /// The eight Costo handlers differ only in the TipoDeRecurso passed to ObtenCostoTipo, one
	    /// per designer field.
	    /// </summary>
	    private void CostoMaterialExp_GetValue(object sender, GetValueEventArgs e)
	    {
	        e.Value = ObtenCostoTipo((RenglonDePresupuesto)e.Row, TipoDeRecurso.Material);
	    }

	    private void CostoManoDeObraExp_GetValue(object sender, GetValueEventArgs e)
	    {
	        e.Value = ObtenCostoTipo((RenglonDePresupuesto)e.Row, TipoDeRecurso.ManoDeObra);
	    }

	    private void CostoHerramientaExp_GetValue(object sender, GetValueEventArgs e)
	    {
	        e.Value = ObtenCostoTipo((RenglonDePresupuesto)e.Row, TipoDeRecurso.Herramienta);
	    }

	    private void CostoEquipoExp_GetValue(object sender, GetValueEventArgs e)
	    {
	        e.Value = ObtenCostoTipo((RenglonDePresupuesto)e.Row, TipoDeRecurso.Equipo);
	    }

	    private void CostoAuxiliaresExp_GetValue(object sender, GetValueEventArgs e)
	    {
	        e.Value = ObtenCostoTipo((RenglonDePresupuesto)e.Row, TipoDeRecurso.Auxiliar);
	    }

        private void CostoConceptosExp_GetValue(object sender, GetValueEventArgs e)
        {
            e.Value = ObtenCostoTipo((RenglonDePresupuesto)e.Row, TipoDeRecurso.Concepto);
        }

        private void CostoFletesExp_GetValue(object sender, GetValueEventArgs e)
        {
            e.Value = ObtenCostoTipo((RenglonDePresupuesto)e.Row, TipoDeRecurso.Flete);
        }

        private void CostoContratosExp_GetValue(object sender, GetValueEventArgs e)
        {
            e.Value = ObtenCostoTipo((RenglonDePresupuesto)e.Row, TipoDeRecurso.Contrato);
        }


        /// <summary>
        /// Filters the row's explosion details by the type of the resource's nature and sums each
        /// detail's ExplosionRecurso.Importe. For example, material details of 10 and 5 give 15,
        /// and a row with no details of that type gives 0.
        /// </summary>
        private decimal ObtenCostoTipo(RenglonDePresupuesto concepto, TipoDeRecurso tipoRecurso)
        {
            return
                ((IEntidadConExplosionAjustable<DetalleExplosionConcepto>)concepto).DetallesExplosionables.Where(d => d.Recurso.Naturaleza.TipoRecurso == tipoRecurso).Sum(d => d.ExplosionRecurso.Importe);
        }

        /// <summary>
        /// The eight Total handlers mirror the Costo ones but call ObtenTotalTipo.
        /// </summary>
        private void TotalMaterialExp_GetValue(object sender, GetValueEventArgs e)
        {
            e.Value = ObtenTotalTipo((RenglonDePresupuesto)e.Row, TipoDeRecurso.Material);
        }

        private void TotalManoDeObraExp_GetValue(object sender, GetValueEventArgs e)
        {
            e.Value = ObtenTotalTipo((RenglonDePresupuesto)e.Row, TipoDeRecurso.ManoDeObra);
        }

        private void TotalHerramientaExp_GetValue(object sender, GetValueEventArgs e)
        {
            e.Value = ObtenTotalTipo((RenglonDePresupuesto)e.Row, TipoDeRecurso.Herramienta);
        }

        private void TotalEquipoExp_GetValue(object sender, GetValueEventArgs e)
        {
            e.Value = ObtenTotalTipo((RenglonDePresupuesto)e.Row, TipoDeRecurso.Equipo);
        }

        private void TotalAuxiliaresExp_GetValue(object sender, GetValueEventArgs e)
        {
            e.Value = ObtenTotalTipo((RenglonDePresupuesto)e.Row, TipoDeRecurso.Auxiliar);
        }

        private void TotalConceptosExp_GetValue(object sender, GetValueEventArgs e)
        {
            e.Value = ObtenTotalTipo((RenglonDePresupuesto)e.Row, TipoDeRecurso.Concepto);
        }

        private void TotalFletesExp_GetValue(object sender, GetValueEventArgs e)
        {
            e.Value = ObtenTotalTipo((RenglonDePresupuesto)e.Row, TipoDeRecurso.Flete);
        }

        private void TotalContratosExp_GetValue(object sender, GetValueEventArgs e)
        {
            e.Value = ObtenTotalTipo((RenglonDePresupuesto)e.Row, TipoDeRecurso.Contrato);
        }

        /// <summary>
        /// Uses the same filter as ObtenCostoTipo but sums the detail's own Importe instead of its
        /// ExplosionRecurso's, which is the only difference between the Total and Costo columns.
        /// </summary>
        private decimal ObtenTotalTipo(RenglonDePresupuesto concepto, TipoDeRecurso tipoRecurso)
        {
            return
                ((IEntidadConExplosionAjustable<DetalleExplosionConcepto>)concepto).DetallesExplosionables.Where(d => d.Recurso.Naturaleza.TipoRecurso == tipoRecurso).Sum(d => d.Importe);
        }
    }
}
