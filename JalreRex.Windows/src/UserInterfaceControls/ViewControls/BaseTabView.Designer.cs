namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    partial class BaseTabView
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Contains the tab control for the required Admin Views
		/// </summary>
		protected DevExpress.XtraTab.XtraTabControl xtraTabView;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.xtraTabView = new DevExpress.XtraTab.XtraTabControl();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabView)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabView
            // 
            this.xtraTabView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabView.Location = new System.Drawing.Point(0, 0);
            this.xtraTabView.Name = "xtraTabView";
            this.xtraTabView.Size = new System.Drawing.Size(686, 389);
            this.xtraTabView.TabIndex = 0;
            // 
            // BaseTabView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabView);
            this.Name = "BaseTabView";
            this.Size = new System.Drawing.Size(686, 389);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
