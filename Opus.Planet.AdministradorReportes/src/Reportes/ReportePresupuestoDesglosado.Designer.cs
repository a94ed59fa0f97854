using DevExpress.XtraReports.UI;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    partial class ReportePresupuestoDesglosado
    {
        private System.ComponentModel.IContainer components = null;
        private CalculatedField CostoDeMaterialExp;
        private CalculatedField CostoDeManoDeObraExp;
        private CalculatedField CostoDeHerramientaExp;
        private CalculatedField CostoDeEquipoExp;
        private CalculatedField CostoDeAuxiliaresExp;
        private CalculatedField CostoDeConceptosExp;
        private CalculatedField CostoDeFletesExp;
        private CalculatedField CostoDeContratosExp;
        private CalculatedField TotalDeMaterialExp;
        private CalculatedField TotalDeManoDeObraExp;
        private CalculatedField TotalDeHerramientaExp;
        private CalculatedField TotalDeEquipoExp;
        private CalculatedField TotalDeAuxiliaresExp;
        private CalculatedField TotalDeConceptosExp;
        private CalculatedField TotalDeFletesExp;
        private CalculatedField TotalDeContratosExp;
       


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
            this.CostoDeMaterialExp = new DevExpress.XtraReports.UI.CalculatedField();
            this.CostoDeManoDeObraExp = new DevExpress.XtraReports.UI.CalculatedField();
            this.CostoDeHerramientaExp = new DevExpress.XtraReports.UI.CalculatedField();
            this.CostoDeEquipoExp = new DevExpress.XtraReports.UI.CalculatedField();
            this.CostoDeAuxiliaresExp = new DevExpress.XtraReports.UI.CalculatedField();
            this.CostoDeConceptosExp = new DevExpress.XtraReports.UI.CalculatedField();
            this.CostoDeFletesExp = new DevExpress.XtraReports.UI.CalculatedField();
            this.CostoDeContratosExp = new DevExpress.XtraReports.UI.CalculatedField();
            this.TotalDeMaterialExp = new DevExpress.XtraReports.UI.CalculatedField();
            this.TotalDeManoDeObraExp = new DevExpress.XtraReports.UI.CalculatedField();
            this.TotalDeHerramientaExp = new DevExpress.XtraReports.UI.CalculatedField();
            this.TotalDeEquipoExp = new DevExpress.XtraReports.UI.CalculatedField();
            this.TotalDeAuxiliaresExp = new DevExpress.XtraReports.UI.CalculatedField();
            this.TotalDeConceptosExp = new DevExpress.XtraReports.UI.CalculatedField();
            this.TotalDeFletesExp = new DevExpress.XtraReports.UI.CalculatedField();
            this.TotalDeContratosExp = new DevExpress.XtraReports.UI.CalculatedField();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // CostoDeMaterialExp
            // 
            this.CostoDeMaterialExp.DataMember = "Concepto";
            this.CostoDeMaterialExp.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.CostoDeMaterialExp.Name = "CostoDeMaterialExp";
            this.CostoDeMaterialExp.GetValue += new GetValueEventHandler(CostoMaterialExp_GetValue);

            // 
            // CostoDeManoDeObraExp
            // 
            this.CostoDeManoDeObraExp.DataMember = "Concepto";
            this.CostoDeManoDeObraExp.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.CostoDeManoDeObraExp.Name = "CostoDeManoDeObraExp";
            this.CostoDeManoDeObraExp.GetValue += new GetValueEventHandler(CostoManoDeObraExp_GetValue);

            
            // 
            // CostoDeHerramientaExp
            // 
            this.CostoDeHerramientaExp.DataMember = "Concepto";
            this.CostoDeHerramientaExp.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.CostoDeHerramientaExp.Name = "CostoDeHerramientaExp";
            this.CostoDeHerramientaExp.GetValue += new GetValueEventHandler(CostoHerramientaExp_GetValue);
            // 

            // CostoDeEquipoExp
            // 
            this.CostoDeEquipoExp.DataMember = "Concepto";
            this.CostoDeEquipoExp.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.CostoDeEquipoExp.Name = "CostoDeEquipoExp";
            this.CostoDeEquipoExp.GetValue += new GetValueEventHandler(CostoEquipoExp_GetValue);

            // 
            // CostoDeAuxiliaresExp
            // 
            this.CostoDeAuxiliaresExp.DataMember = "Concepto";
            this.CostoDeAuxiliaresExp.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.CostoDeAuxiliaresExp.Name = "CostoDeAuxiliaresExp";
            this.CostoDeAuxiliaresExp.GetValue += new GetValueEventHandler(CostoAuxiliaresExp_GetValue);
            // 
            // CostoDeConceptosExp
            // 
            this.CostoDeConceptosExp.DataMember = "Concepto";
            this.CostoDeConceptosExp.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.CostoDeConceptosExp.Name = "CostoDeConceptosExp";
            this.CostoDeConceptosExp.GetValue += new GetValueEventHandler(CostoConceptosExp_GetValue);

            // 
            // CostoDeFletesExp
            // 
            this.CostoDeFletesExp.DataMember = "Concepto";
            this.CostoDeFletesExp.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.CostoDeFletesExp.Name = "CostoDeFletesExp";
            this.CostoDeFletesExp.GetValue += new GetValueEventHandler(CostoFletesExp_GetValue);
            // 
            // CostoDeContratosExp
            // 
            this.CostoDeContratosExp.DataMember = "Concepto";
            this.CostoDeContratosExp.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.CostoDeContratosExp.Name = "CostoDeContratosExp";
            this.CostoDeContratosExp.GetValue += new GetValueEventHandler(CostoContratosExp_GetValue);
            // 
            // TotalDeMaterialExp
            // 
            this.TotalDeMaterialExp.DataMember = "Concepto";
            this.TotalDeMaterialExp.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.TotalDeMaterialExp.Name = "TotalDeMaterialExp";
            this.TotalDeMaterialExp.GetValue += new GetValueEventHandler(TotalMaterialExp_GetValue);

            // 
            // TotalDeManoDeObraExp
            // 
            this.TotalDeManoDeObraExp.DataMember = "Concepto";
            this.TotalDeManoDeObraExp.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.TotalDeManoDeObraExp.Name = "TotalDeManoDeObraExp";
            this.TotalDeManoDeObraExp.GetValue += new GetValueEventHandler(TotalManoDeObraExp_GetValue);
            // 
            // TotalDeHerramientaExp
            // 
            this.TotalDeHerramientaExp.DataMember = "Concepto";
            this.TotalDeHerramientaExp.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.TotalDeHerramientaExp.Name = "TotalDeHerramientaExp";
            this.TotalDeHerramientaExp.GetValue += new GetValueEventHandler(TotalHerramientaExp_GetValue);
            // 
            // TotalDeEquipoExp
            // 
            this.TotalDeEquipoExp.DataMember = "Concepto";
            this.TotalDeEquipoExp.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.TotalDeEquipoExp.Name = "TotalDeEquipoExp";
            this.TotalDeEquipoExp.GetValue += new GetValueEventHandler(TotalEquipoExp_GetValue);
            // 
            // TotalDeAuxiliaresExp
            // 
            this.TotalDeAuxiliaresExp.DataMember = "Concepto";
            this.TotalDeAuxiliaresExp.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.TotalDeAuxiliaresExp.Name = "TotalDeAuxiliaresExp";
            this.TotalDeAuxiliaresExp.GetValue += new GetValueEventHandler(TotalAuxiliaresExp_GetValue);
            // 
            // TotalDeConceptosExp
            // 
            this.TotalDeConceptosExp.DataMember = "Concepto";
            this.TotalDeConceptosExp.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.TotalDeConceptosExp.Name = "TotalDeConceptosExp";
            this.TotalDeConceptosExp.GetValue += new GetValueEventHandler(TotalConceptosExp_GetValue);
            // 
            // TotalDeFletesExp
            // 
            this.TotalDeFletesExp.DataMember = "Concepto";
            this.TotalDeFletesExp.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.TotalDeFletesExp.Name = "TotalDeFletesExp";
            this.TotalDeFletesExp.GetValue += new GetValueEventHandler(TotalFletesExp_GetValue);
            // 
            // TotalDeContratosExp
            // 
            this.TotalDeContratosExp.DataMember = "Concepto";
            this.TotalDeContratosExp.FieldType = DevExpress.XtraReports.UI.FieldType.Decimal;
            this.TotalDeContratosExp.Name = "TotalDeContratosExp";
            this.TotalDeContratosExp.GetValue += new GetValueEventHandler(TotalContratosExp_GetValue);
            // 
            // ReportePresupuestoDesglosado
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detalle,
            this.EncabezadoDeReporte,
            this.EncabezadoDePagina,
            this.PieDeReporte,
            this.PieDePagina});
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.CostoDeMaterialExp,
            this.CostoDeManoDeObraExp,
            this.CostoDeHerramientaExp,
            this.CostoDeEquipoExp,
            this.CostoDeAuxiliaresExp,
            this.CostoDeConceptosExp,
            this.CostoDeFletesExp,
            this.CostoDeContratosExp,
            this.TotalDeMaterialExp,
            this.TotalDeManoDeObraExp,
            this.TotalDeHerramientaExp,
            this.TotalDeEquipoExp,
            this.TotalDeAuxiliaresExp,
            this.TotalDeConceptosExp,
            this.TotalDeFletesExp,
            this.TotalDeContratosExp});
            this.ReportPrintOptions.PrintOnEmptyDataSource = false;
            this.Version = "13.2";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
    }
}
