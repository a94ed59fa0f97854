using System.ComponentModel;
using DevExpress.XtraReports.UI;

namespace Opus.Planet.AdministradorReportes.Reportes
{
    partial class ReporteEscalatoriaInidices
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DatoAgrupador = new DevExpress.XtraReports.UI.CalculatedField();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(Opus.Planet.AdministradorReportes.Datos.DatosReporteEscalatoriaIndices);
            // 
            // DatoAgrupador
            // 
            this.DatoAgrupador.DataMember = "Relativo";
            this.DatoAgrupador.Expression = "iif(ToInt([Parameters.Agrupacion])==1, [Naturaleza], iif(ToInt([Parameters.Agrupacion])==2, [Familia],iif(ToInt([Parameters.Agrupacion])==3,[FamiliaDeIndices], \'\')))" +
    "" +
    "";
            this.DatoAgrupador.Name = "DatoAgrupador";
            // 
            // ReporteEscalatoriaIndices
            // 
            this.CalculatedFields.AddRange(new DevExpress.XtraReports.UI.CalculatedField[] {
            this.DatoAgrupador});
            this.DataMember = "Relativo";
            this.Version = "13.2";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        #endregion
        private CalculatedField DatoAgrupador;
    }
}
