/*
 * Supplies the shared settings for explosion reports: the hoja de presupuesto view descriptor, no
 * field-name equivalences, and calculated fields for the "Componente" data member.
 * ProcesaReportCustomCalculatedFields hands a fresh EquivalenciasExplosion map to
 * ServicioCustomCalculatedFields. It then adds fields taken from the "vistaDesgloseRecurso" view
 * for the same data member. Derived reports such as ReporteExplosionPrecioUnitario supply the data
 * and the row handling.
 */
using System;
using Opus.BusinessDomain.ExplosionDeInsumos.DTOS;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraReports.UI;
using Opus.Commons.Services;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    /// <summary>
    /// Reporte de explosion de precio unitario o insumos
    /// </summary>
    public class ReporteExplosionPrecioUnitarioBase : ReporteAnalisisPrecioUnitarioBase
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailBand Detail;

        #region Propiedades
        /// <summary>
        /// Equivalencias para los campos de subformato
        /// </summary>
        protected Dictionary<string, string> EquivalenciasExplosion
        {
            // Builds a new dictionary on every read, so a caller that changes the result does not
            // affect later reads.
            get
            {
                // Each key maps to a member path on a component, either direct ("Total" to
                // "Importe") or nested through Recurso or RecursoManoDeObra ("Recurso_Unidad" to
                // "Recurso.Unidad"). Add throws ArgumentException on a repeated key, so each key
                // must appear only once.
                System.Collections.Generic.Dictionary<string, string>
                    dictEquivalencias = new Dictionary<string, string>();
                dictEquivalencias.Add("Recurso_Composicion", "calculatedFieldComposicion");
                dictEquivalencias.Add("Recurso_Clave", "Clave");
                dictEquivalencias.Add("Recurso_Descripcion", "Descripcion");
                dictEquivalencias.Add("Recurso_Unidad", "Recurso.Unidad");
                dictEquivalencias.Add("ExpresionCantidad", "Cantidad");
                dictEquivalencias.Add("Costo", "CostoUnitario");
                dictEquivalencias.Add("Total", "Importe");
                dictEquivalencias.Add("Recurso_ClaveUsuario", "Recurso.ClaveUsuario");
                dictEquivalencias.Add("Recurso_Comentarios", "Recurso.Comentarios");
                dictEquivalencias.Add("Recurso_CostoBase", "Recurso.CostoBase");
                dictEquivalencias.Add("Recurso_CostoMonedaExtranjera", "Recurso.CostoMonedaExtranjera");
                dictEquivalencias.Add("Recurso_CostoMonedaNacional", "Recurso.CostoMonedaNacional");
                // Currency variants map to the Me and Mn members, for example
                // "CostoMonedaExtranjera" to "CostoUnitarioMe" and "TotalMonedaNacional" to
                // "ImporteMn".
                dictEquivalencias.Add("CostoMonedaExtranjera", "CostoUnitarioMe");
                dictEquivalencias.Add("CostoMonedaNacional", "CostoUnitarioMn");
                dictEquivalencias.Add("Recurso_Familia", "Recurso.Familia");
                dictEquivalencias.Add("Recurso_UltimaActualizacion", "Recurso.UltimaActualizacion");
                dictEquivalencias.Add("Recurso_Indice1", "Recurso.Indice1");
                dictEquivalencias.Add("Recurso_Indice2", "Recurso.Indice2");
                dictEquivalencias.Add("Recurso_Indice3", "Recurso.Indice3");
                dictEquivalencias.Add("Recurso_Indice4", "Recurso.Indice4");
                dictEquivalencias.Add("Recurso_Indice5", "Recurso.Indice5");
                dictEquivalencias.Add("Recurso_Indice6", "Recurso.Indice6");
                dictEquivalencias.Add("Recurso_Peso", "Recurso.Peso");
                dictEquivalencias.Add("PorcentajeParticipacion", "Porcentaje");
                dictEquivalencias.Add("Recurso_Subfamilia", "Recurso.Subfamilia");
                dictEquivalencias.Add("Recurso_Tipo", "Recurso.Tipo");
                // Salary keys read through RecursoManoDeObra instead of Recurso.
                dictEquivalencias.Add("ManoDeObraSalarioBase", "RecursoManoDeObra.SalarioBase");
                dictEquivalencias.Add("ManoDeObraSalarioBaseCotizacion", "RecursoManoDeObra.SalarioBaseCotizacion");
                dictEquivalencias.Add("ManoDeObraSalarioGravable", "RecursoManoDeObra.SalarioGravable");
                dictEquivalencias.Add("TotalMonedaExtranjera", "ImporteMe");
                dictEquivalencias.Add("TotalMonedaNacional", "ImporteMn");
                return dictEquivalencias;
            }
        }

        /// <summary>
        /// Equivalencias de nombres de campo
        /// </summary>
        public override Dictionary<string, string> EquivalenciasFieldName
        {
            get
            {
                // Always null, so any reader of this property gets no field-name equivalences from
                // this class.
                return null;
            }
        }

        /// <summary>
        /// Nombre de la vista que se aplica
        /// </summary>
        public override string viewDescriptorName
        {
            get
            {
                // Every explosion report built on this class uses the hoja de presupuesto view
                // descriptor.
                return Modulo1Const.ViewDescriptorVistaHojaPresupuesto;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ReporteExplosionPrecioUnitarioBase()
        {
            // Only a parameterless constructor exists here, unlike the derived reports, which also
            // accept an IContainer.
            InitializeComponent();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Method that handles all report's Calculated Fields
        /// </summary>
        public override void ProcesaReportCustomCalculatedFields()
        {
            // A new service is created on each call and given this report instance.
            Services.ServicioCustomCalculatedFields ServicioCustomCalculatedFields =
                     new Planet.AdministradorReportes.Services.ServicioCustomCalculatedFields(this);

            // Fields from the explosion map are generated against the Componente data member
            // before the view-based fields.
            ServicioCustomCalculatedFields.GenerarCalculatedFields(EquivalenciasExplosion,"Componente");
            // Adds the fields defined by the vistaDesgloseRecurso view, for the same Componente
            // data member.
            ServicioCustomCalculatedFields.GeneraCalculatedFieldsFromAdus("vistaDesgloseRecurso","Componente");
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the base class always releases its
            // resources.
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
            this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
            this.Detail = new DevExpress.XtraReports.UI.DetailBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // TopMargin
            // 
            this.TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            this.BottomMargin.Name = "BottomMargin";
            // 
            // Detail
            // 
            this.Detail.Name = "Detail";
            // 
            // ReporteExplosionPrecioUnitarioBase
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.TopMargin,
            this.BottomMargin,
            this.Detail});
            this.Font = new System.Drawing.Font("Arial", 9.75F);
            this.Version = "19.1";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
