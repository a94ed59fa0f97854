using System.Windows.Forms;
using JalreRex.Commons.Services.Reporting.Custom;

namespace AddinReporteadorPresupuestos2022
{
    partial class ADXExcelReporterPane
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ReportToolsView reportToolsView1;        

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.reportToolsView1 = new JalreRex.Commons.Services.Reporting.Custom.ReportToolsView();
            this.SuspendLayout();
            // 
            // reportToolsView1
            // 
            this.reportToolsView1.Dock = DockStyle.Fill;            
            this.reportToolsView1.Location = new System.Drawing.Point(0, 0);
            this.reportToolsView1.Name = "reportToolsView1";
            this.reportToolsView1.Size = new System.Drawing.Size(300, 554);
            this.reportToolsView1.TabIndex = 0;
            // 
            // ADXExcelReporterPane
            // 
            this.ClientSize = new System.Drawing.Size(300, 554);
            this.Controls.Add(this.reportToolsView1);                        
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "ADXExcelReporterPane";
            this.Text = "Herramientas de diseño OPUS";
            this.ADXBeforeTaskPaneShow += new AddinExpress.XL.ADXBeforeTaskPaneShowEventHandler(this.ADXExcelReporterPane_ADXBeforeTaskPaneShow);
            this.ResumeLayout(false);


        }

        #endregion
    }
}
