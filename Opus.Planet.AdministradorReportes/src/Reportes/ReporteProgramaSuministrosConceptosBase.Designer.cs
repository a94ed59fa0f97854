using System.Drawing.Printing;
using NHibernate.Impl;
using JalreRex.Commons.Services.Reporting.Custom;
using NHibernate.Persister.Entity;
using NHibernate.Type;

using NHibernate.Util;

using NHibernate.Criterion;

using NHibernate.Loader.Entity;


using System;
using DevExpress.XtraReports.Parameters;
using System.Collections.Generic;
using DevExpress.XtraReports.Native.Data;
using DevExpress.XtraReports.UI;
using DevExpress.Data.Filtering;
using DevExpress.Data;
using System.ComponentModel;
using DevExpress.XtraGrid;


using DevExpress.Utils;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    partial class ReporteProgramaSuministrosConceptosBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.EncabezadoDeActividad = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.EncabezadoDeAgrupador = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeActividad = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.PieDeAgrupador = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.Ordenarpor = new DevExpress.XtraReports.Parameters.Parameter();
            this.CombinarDatosOrdenados = new DevExpress.XtraReports.Parameters.Parameter();
            this.EncabezadoDeTipo = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeTipo = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.IncluirMateriales = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirManoDeObra = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirHerramienta = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirEquipo = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirAuxiliares = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirMatrices = new DevExpress.XtraReports.Parameters.Parameter();
            this.EncabezadoDeInsumo = new DevExpress.XtraReports.UI.GroupHeaderBand();
            this.PieDeInsumo = new DevExpress.XtraReports.UI.GroupFooterBand();
            this.Escala = new DevExpress.XtraReports.Parameters.Parameter();
            this.FormatoEncabezados = new DevExpress.XtraReports.Parameters.Parameter();
            this.ImprimirGuias = new DevExpress.XtraReports.Parameters.Parameter();
            this.BarraPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.CantidadPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.ImportePeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.PorcentajePeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.TipoDePorcentajes = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirFletes = new DevExpress.XtraReports.Parameters.Parameter();
            this.IncluirSubcontratos = new DevExpress.XtraReports.Parameters.Parameter();
            this.FechaInicioPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.FechaFinPeriodo = new DevExpress.XtraReports.UI.CalculatedField();
            this.PorcentajeReporte = new DevExpress.XtraReports.UI.CalculatedField();
            this.PeriodoPrograma = new DevExpress.XtraReports.Parameters.Parameter();
            this.RangoFechaInicio = new DevExpress.XtraReports.Parameters.Parameter();
            this.RangoFechaFin = new DevExpress.XtraReports.Parameters.Parameter();

            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteProgramaSuministros);
            // 
            // EncabezadoDeActividad
            // 
            this.EncabezadoDeActividad.Dpi = 254F;
            this.EncabezadoDeActividad.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Actividad.Oid", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.EncabezadoDeActividad.HeightF = 58.20834F;
            this.EncabezadoDeActividad.Level = 2;
            this.EncabezadoDeActividad.Name = "EncabezadoDeActividad";
            // 
            // EncabezadoDeAgrupador
            // 
            this.EncabezadoDeAgrupador.Dpi = 254F;
            this.EncabezadoDeAgrupador.HeightF = 55.5625F;
            this.EncabezadoDeAgrupador.Level = 3;
            this.EncabezadoDeAgrupador.Name = "EncabezadoDeAgrupador";
            // 
            // PieDeActividad
            // 
            this.PieDeActividad.Dpi = 254F;
            this.PieDeActividad.HeightF = 55.5625F;
            this.PieDeActividad.Level = 2;
            this.PieDeActividad.Name = "PieDeActividad";
            // 
            // PieDeAgrupador
            // 
            this.PieDeAgrupador.Dpi = 254F;
            this.PieDeAgrupador.HeightF = 52.91666F;
            this.PieDeAgrupador.Level = 3;
            this.PieDeAgrupador.Name = "PieDeAgrupador";
            // 
            // Ordenarpor
            // 
            this.Ordenarpor.Description = "Ordernar por";
            this.Ordenarpor.Name = "Ordenarpor";
            this.Ordenarpor.Type = typeof(Opus.Planet.AdministradorReportes.Reportes.ERExplosionConceptosOrden);
            this.Ordenarpor.ValueInfo = "PorInsumo";
            // 
            // CombinarDatosOrdenados
            // 
            this.CombinarDatosOrdenados.Description = "Combinar datos ordenados";
            this.CombinarDatosOrdenados.Name = "CombinarDatosOrdenados";
            this.CombinarDatosOrdenados.Type = typeof(bool);
            this.CombinarDatosOrdenados.ValueInfo = "False";
            // 
            // EncabezadoDeTipo
            // 
            this.EncabezadoDeTipo.Dpi = 254F;
            this.EncabezadoDeTipo.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Recurso.Tipo", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.EncabezadoDeTipo.HeightF = 60.85416F;
            this.EncabezadoDeTipo.Level = 1;
            this.EncabezadoDeTipo.Name = "EncabezadoDeTipo";
            // 
            // PieDeTipo
            // 
            this.PieDeTipo.Dpi = 254F;
            this.PieDeTipo.HeightF = 55.5625F;
            this.PieDeTipo.Level = 1;
            this.PieDeTipo.Name = "PieDeTipo";
            // 
            // IncluirMateriales
            // 
            this.IncluirMateriales.Description = "Incluir materiales";
            this.IncluirMateriales.Name = "IncluirMateriales";
            this.IncluirMateriales.Type = typeof(bool);
            this.IncluirMateriales.ValueInfo = "False";
            // 
            // IncluirManoDeObra
            // 
            this.IncluirManoDeObra.Description = "Incluir mano de obra";
            this.IncluirManoDeObra.Name = "IncluirManoDeObra";
            this.IncluirManoDeObra.Type = typeof(bool);
            this.IncluirManoDeObra.ValueInfo = "False";
            // 
            // IncluirHerramienta
            // 
            this.IncluirHerramienta.Description = "Incluir herramienta";
            this.IncluirHerramienta.Name = "IncluirHerramienta";
            this.IncluirHerramienta.Type = typeof(bool);
            this.IncluirHerramienta.ValueInfo = "False";
            // 
            // IncluirEquipo
            // 
            this.IncluirEquipo.Description = "Incluir equipo";
            this.IncluirEquipo.Name = "IncluirEquipo";
            this.IncluirEquipo.Type = typeof(bool);
            this.IncluirEquipo.ValueInfo = "False";
            // 
            // IncluirAuxiliares
            // 
            this.IncluirAuxiliares.Description = "Incluir auxiliares";
            this.IncluirAuxiliares.Name = "IncluirAuxiliares";
            this.IncluirAuxiliares.Type = typeof(bool);
            this.IncluirAuxiliares.ValueInfo = "False";
            // 
            // IncluirMatrices
            // 
            this.IncluirMatrices.Description = "Incluir matrices";
            this.IncluirMatrices.Name = "IncluirMatrices";
            this.IncluirMatrices.Type = typeof(bool);
            this.IncluirMatrices.ValueInfo = "False";
            // 
            // EncabezadoDeInsumo
            // 
            this.EncabezadoDeInsumo.Dpi = 254F;
            this.EncabezadoDeInsumo.GroupFields.AddRange(new DevExpress.XtraReports.UI.GroupField[] {
            new DevExpress.XtraReports.UI.GroupField("Recurso.Clave", DevExpress.XtraReports.UI.XRColumnSortOrder.Ascending)});
            this.EncabezadoDeInsumo.HeightF = 44.97916F;
            this.EncabezadoDeInsumo.Name = "EncabezadoDeInsumo";
            // 
            // PieDeInsumo
            // 
            this.PieDeInsumo.Dpi = 254F;
            this.PieDeInsumo.HeightF = 58.20834F;
            this.PieDeInsumo.Name = "PieDeInsumo";
            // 
            // Escala
            // 
            this.Escala.Description = "Escala";
            this.Escala.Name = "Escala";
            this.Escala.Type = typeof(JalreRex.Commons.Data.Programacion.Periodicidad);
            this.Escala.ValueInfo = "Diaria";
            // 
            // FormatoEncabezados
            // 
            this.FormatoEncabezados.Description = "Formato de los encabezados";
            this.FormatoEncabezados.Name = "FormatoEncabezados";
            this.FormatoEncabezados.Type = typeof(Opus.Planet.AdministradorReportes.Reportes.FormatoEncabezados);
            this.FormatoEncabezados.ValueInfo = "Calendario";
            // 
            // ImprimirGuias
            // 
            this.ImprimirGuias.Description = "Imprimir guias de períodos";
            this.ImprimirGuias.Name = "ImprimirGuias";
            this.ImprimirGuias.Type = typeof(bool);
            this.ImprimirGuias.ValueInfo = "False";
            this.ImprimirGuias.Visible = false;
            // 
            // BarraPeriodo
            // 
            this.BarraPeriodo.DataMember = "Suministro";
            this.BarraPeriodo.Name = "BarraPeriodo";
            // 
            // CantidadPeriodo
            // 
            this.CantidadPeriodo.DataMember = "Suministro";
            this.CantidadPeriodo.Name = "CantidadPeriodo";
            // 
            // ImportePeriodo
            // 
            this.ImportePeriodo.DataMember = "Suministro";
            this.ImportePeriodo.Name = "ImportePeriodo";
            // 
            // PorcentajePeriodo
            // 
            this.PorcentajePeriodo.DataMember = "Suministro";
            this.PorcentajePeriodo.Name = "PorcentajePeriodo";
            // 
            // TipoDePorcentajes
            // 
            this.TipoDePorcentajes.Description = "Tipo de porcentajes";
            this.TipoDePorcentajes.Name = "TipoDePorcentajes";
            this.TipoDePorcentajes.Type = typeof(Opus.Planet.AdministradorReportes.Reportes.TipoPorcentajes);
            this.TipoDePorcentajes.ValueInfo = "RelativosAlRenglon";
            // 
            // IncluirFletes
            // 
            this.IncluirFletes.Description = "Incluir fletes";
            this.IncluirFletes.Name = "IncluirFletes";
            this.IncluirFletes.Type = typeof(bool);
            this.IncluirFletes.ValueInfo = "False";
            // 
            // IncluirSubcontratos
            // 
            this.IncluirSubcontratos.Description = "Incluir subcontratos";
            this.IncluirSubcontratos.Name = "IncluirSubcontratos";
            this.IncluirSubcontratos.Type = typeof(bool);
            this.IncluirSubcontratos.ValueInfo = "False";
            // 
            // FechaInicioPeriodo
            // 
            this.FechaInicioPeriodo.DisplayName = "FechaInicioPeriodo";
            this.FechaInicioPeriodo.FieldType = DevExpress.XtraReports.UI.FieldType.DateTime;
            this.FechaInicioPeriodo.Name = "FechaInicioPeriodo";
            // 
            // FechaFinPeriodo
            // 
            this.FechaFinPeriodo.DisplayName = "FechaFinPeriodo";
            this.FechaFinPeriodo.FieldType = DevExpress.XtraReports.UI.FieldType.DateTime;
            this.FechaFinPeriodo.Name = "FechaFinPeriodo";
            // 
            // PorcentajeReporte
            // 
            this.PorcentajeReporte.DataMember = "Suministro";
            this.PorcentajeReporte.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.PorcentajeReporte.Name = "PorcentajeReporte";
            this.PorcentajeReporte.GetValue += new DevExpress.XtraReports.UI.GetValueEventHandler(this.PorcentajeReporte_GetValue);
            // 
            // PeriodoPrograma
            // 
            this.PeriodoPrograma.Description = "Período de fechas";
            this.PeriodoPrograma.Name = "PeriodoPrograma";
            this.PeriodoPrograma.Type = typeof(Opus.Planet.AdministradorReportes.Reportes.PeriodoPrograma);
            this.PeriodoPrograma.ValueInfo = "DelProyecto";
            this.PeriodoPrograma.Visible = true;
            // 
            // RangoFechaInicio
            // 
            this.RangoFechaInicio.Description = "Fecha inicio";
            this.RangoFechaInicio.Name = "RangoFechaInicio";
            this.RangoFechaInicio.Type = typeof(System.DateTime);
            this.RangoFechaInicio.Value = System.DateTime.Today;
            // 
            // RangoFechaFin
            // 
            this.RangoFechaFin.Description = "Fecha fin";
            this.RangoFechaFin.Name = "RangoFechaFin";
            this.RangoFechaFin.Type = typeof(System.DateTime);
            this.RangoFechaFin.Value = System.DateTime.Today;

            // 
            // ReporteProgramaSuministrosConceptosBase
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina,
            this.EncabezadoDeActividad,
            this.EncabezadoDeAgrupador,
            this.PieDeActividad,
            this.PieDeAgrupador,
            this.EncabezadoDeTipo,
            this.PieDeTipo,
            this.EncabezadoDeInsumo,
            this.PieDeInsumo});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.BarraPeriodo,
            this.CantidadPeriodo,
            this.ImportePeriodo,
            this.PorcentajePeriodo,
            this.FechaInicioPeriodo,
            this.FechaFinPeriodo,
            this.PorcentajeReporte});
            this.DataMember = "Suministro";

            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.Escala,
            this.TipoDePorcentajes,
            this.IncluirMateriales,
            this.IncluirManoDeObra,
            this.IncluirHerramienta,
            this.IncluirEquipo,
            this.IncluirAuxiliares,
            this.IncluirMatrices,
            this.IncluirFletes,
            this.IncluirSubcontratos,
            this.Ordenarpor,
            this.CombinarDatosOrdenados,
            this.FormatoEncabezados,
            this.ImprimirGuias,
            this.PeriodoPrograma,
            this.RangoFechaInicio,
            this.RangoFechaFin});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "19.1";
            this.Controls.SetChildIndex(this.PieDeInsumo, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeInsumo, 0);
            this.Controls.SetChildIndex(this.PieDeTipo, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeTipo, 0);
            this.Controls.SetChildIndex(this.PieDeAgrupador, 0);
            this.Controls.SetChildIndex(this.PieDeActividad, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeAgrupador, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeActividad, 0);
            this.Controls.SetChildIndex(this.PieDePagina, 0);
            this.Controls.SetChildIndex(this.PieDeReporte, 0);
            this.Controls.SetChildIndex(this.EncabezadoDePagina, 0);
            this.Controls.SetChildIndex(this.EncabezadoDeReporte, 0);
            this.Controls.SetChildIndex(this.Detalle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        protected DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeActividad;
        protected DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeAgrupador;
        protected DevExpress.XtraReports.UI.GroupFooterBand PieDeActividad;
        protected DevExpress.XtraReports.UI.GroupFooterBand PieDeAgrupador;
        protected DevExpress.XtraReports.Parameters.Parameter Ordenarpor;
        protected DevExpress.XtraReports.Parameters.Parameter CombinarDatosOrdenados;
        protected DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeTipo;
        protected DevExpress.XtraReports.UI.GroupFooterBand PieDeTipo;
        protected DevExpress.XtraReports.Parameters.Parameter IncluirMateriales;
        protected DevExpress.XtraReports.Parameters.Parameter IncluirManoDeObra;
        protected DevExpress.XtraReports.Parameters.Parameter IncluirHerramienta;
        protected DevExpress.XtraReports.Parameters.Parameter IncluirEquipo;
        protected DevExpress.XtraReports.Parameters.Parameter IncluirAuxiliares;
        protected DevExpress.XtraReports.Parameters.Parameter IncluirMatrices;
        protected DevExpress.XtraReports.UI.GroupHeaderBand EncabezadoDeInsumo;
        protected DevExpress.XtraReports.UI.GroupFooterBand PieDeInsumo;
        protected DevExpress.XtraReports.Parameters.Parameter Escala;
        protected DevExpress.XtraReports.Parameters.Parameter FormatoEncabezados;
        protected DevExpress.XtraReports.Parameters.Parameter ImprimirGuias;
        protected DevExpress.XtraReports.UI.CalculatedField BarraPeriodo;
        protected CalculatedField CantidadPeriodo;
        protected CalculatedField ImportePeriodo;
        protected CalculatedField PorcentajePeriodo;
        protected DevExpress.XtraReports.Parameters.Parameter TipoDePorcentajes;
        protected DevExpress.XtraReports.Parameters.Parameter IncluirFletes;
        protected DevExpress.XtraReports.Parameters.Parameter IncluirSubcontratos;
        protected CalculatedField FechaInicioPeriodo;
        protected CalculatedField FechaFinPeriodo;
        protected CalculatedField PorcentajeReporte;
        private DevExpress.XtraReports.Parameters.Parameter PeriodoPrograma;
        protected DevExpress.XtraReports.Parameters.Parameter RangoFechaInicio;
        protected DevExpress.XtraReports.Parameters.Parameter RangoFechaFin;

    }
}
