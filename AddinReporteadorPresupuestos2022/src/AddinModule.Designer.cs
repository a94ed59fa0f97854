namespace AddinReporteadorPresupuestos2022
{
	partial class AddinModule
	{
		/// <summary>
		/// Add-in Express Automation Module Designer
		/// </summary>
		private System.ComponentModel.IContainer components;
        private AddinExpress.XL.ADXExcelTaskPanesManager adxExcelTaskPanesManager1;
        private AddinExpress.XL.ADXExcelTaskPanesCollectionItem panelItem1;

		/// <summary>
		/// This method is required by Add-in Express designer
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.adxExcelTaskPanesManager1 = new AddinExpress.XL.ADXExcelTaskPanesManager(this.components);
            this.panelItem1 = new AddinExpress.XL.ADXExcelTaskPanesCollectionItem(this.components);
            #region ADXExcelTaskPane objects initializations
            this.adxExcelTaskPanesManager1.Items.Add(this.panelItem1);
            #endregion

            // 
            // adxExcelTaskPanesManager1
            // 
            this.adxExcelTaskPanesManager1.SetOwner(this);
            // 
            // panelItem1
            // 
            this.panelItem1.AlwaysShowHeader = true;
            this.panelItem1.Position = AddinExpress.XL.ADXExcelTaskPanePosition.Right;
            this.panelItem1.TaskPaneClassName = "AddinReporteadorPresupuestos2022.ADXExcelReporterPane";
            this.panelItem1.UseOfficeThemeForBackground = true;

            // 
			// AddinModule
			// 
			this.AddinName = "AddinReporteadorPresupuestos2022";
			this.LoadBehavior = AddinExpress.MSO.ADXLoadBehavior.lbNeverLoaded;
			this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaExcel;
		}
    }
}
