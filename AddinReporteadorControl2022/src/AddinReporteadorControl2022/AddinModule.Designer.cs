namespace AddinReporteadorControl2022 {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using AddinExpress.MSO;
    using AddinExpress.XL;
    
    /// <summary>
    ///   Represents the AddinExpress Add-in Module class
    /// </summary>
    [ProgId("AddinReporteadorControl2022.AddinModule")]
    [Guid("62503E89-C574-411D-8D55-79F0DD309ED6")]
    public class AddinModule : ADXAddinModule
    {
        private ADXExcelTaskPanesManager adxExcelTaskPanesManager1;
        private ADXExcelTaskPanesCollectionItem adxExcelTaskPanesCollectionItem1;
        private IContainer components;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AddinModule()
        {
            Application.EnableVisualStyles();
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("es");
            // The key with which the main program encrypted the credentials of the project to report on.
            CatalogoGeneral.Utils.EncryptionService.Key = System.Configuration.ConfigurationManager.AppSettings["EncryptionServiceKey"];
            CatalogoGeneral.Utils.EncryptionService.IV = System.Configuration.ConfigurationManager.AppSettings["EncryptionServiceIV"];
            InitializeComponent();
        }
        
#region Add-in Express automatic code
        
        // Required by Add-in Express - do not modify
        // the methods within this region
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent() {
            this.components = new Container();
            this.adxExcelTaskPanesManager1 = new ADXExcelTaskPanesManager(components);
            this.adxExcelTaskPanesCollectionItem1 = new ADXExcelTaskPanesCollectionItem(components);
            
            // adxExcelTaskPanesManager1
            // 
            this.adxExcelTaskPanesManager1.Items.Add(this.adxExcelTaskPanesCollectionItem1);
            this.adxExcelTaskPanesManager1.SetOwner(this);
            // 
            // adxExcelTaskPanesCollectionItem1
            // 
            this.adxExcelTaskPanesCollectionItem1.AlwaysShowHeader = true;
            this.adxExcelTaskPanesCollectionItem1.Position = ADXExcelTaskPanePosition.Bottom;
            this.adxExcelTaskPanesCollectionItem1.TaskPaneClassName = "AddinReporteadorControl2022.ADXExcelTaskPane1";
            this.adxExcelTaskPanesCollectionItem1.UseOfficeThemeForBackground = true;
            // 
            // AddinModule
            // 
            this.AddinName = "AddinReporteadorControl2022";
            this.LoadBehavior = AddinExpress.MSO.ADXLoadBehavior.lbDisconnected;
            this.SupportedApps = (AddinExpress.MSO.ADXOfficeHostApp)(AddinExpress.MSO.ADXOfficeHostApp.ohaExcel);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override IContainer GetContainer()
        {
            if (components == null)
                components = new Container();
            return components;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [ComRegisterFunction]
        public static void AddinRegister(Type t) {
            ADXAddinModule.ADXRegister(t);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [ComUnregisterFunction]
        public static void AddinUnregister(Type t) {
            ADXAddinModule.ADXUnregister(t);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void UninstallControls()
        {
            base.UninstallControls();
        }
#endregion

        #region Declarations

        #endregion

        public static AddinModule CurrentInstance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return ADXAddinModule.CurrentInstance as AddinModule;
            }
        }
        
        /// <summary>
        ///   Represents the strongly typed application object
        /// </summary>
        public Excel._Application ExcelApp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (HostApplication as Excel._Application);
            }
        }
    }
}
