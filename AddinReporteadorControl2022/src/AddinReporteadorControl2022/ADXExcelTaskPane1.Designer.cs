namespace AddinReporteadorControl2022 
{
    using System;
    using System.Windows.Forms;
    using AddinExpress.XL;
    public class ADXExcelTaskPane1 : ADXExcelTaskPane 
	{
		private System.ComponentModel.IContainer components;
        private JalreRex.Commons.Services.Reporting.Custom.ReportToolsView reportToolsView1;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ADXExcelTaskPane1()
		{
			InitializeComponent();
        }

		Excel.Application ExcelApp
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {return (Excel.Application)this.ExcelAppObj;}
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ADXExcelTaskPane1_ADXBeforeTaskPaneShow(object sender, ADXBeforeTaskPaneShowEventArgs e)
        {
            try 
            {
                JalreRex.Commons.Services.Reporting.Custom.ReportDesignerParams reportDesignerParams =
                    JalreRex.Commons.Services.XmlSerializationService.Deserialize<JalreRex.Commons.Services.Reporting.Custom.ReportDesignerParams>
                        (System.IO.Path.Combine(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData),
                                                                           "Jalrerex\\2022"),
                                                    "ReportDesignerParams.xml"));
                this.Initialize(reportDesignerParams.FilePathReportCfg, reportDesignerParams.CustomParams);
            }
            catch (Exception ex) 
            {
                MessageBox.Show(ex.ToString());
            }           
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void Initialize(string filePathReportCfg, System.Collections.Generic.Dictionary<string, object> customParams) 
        {
            try
            {                
                Opus.Control.AdministradorReportes.Servicios.ServicioReportesUsuarioModulo2 servicioReportesUsuario 
                    = new Opus.Control.AdministradorReportes.Servicios.ServicioReportesUsuarioModulo2();
                this.CreateDomainContext(customParams);
                JalreRex.Commons.Services.Reporting.Custom.ReportTelrovikBase reportTelrovikBase = servicioReportesUsuario.LoadReportToDesign(filePathReportCfg,customParams);
                this.reportToolsView1.Initialize(this.ExcelApp, servicioReportesUsuario,reportTelrovikBase, filePathReportCfg);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void CreateDomainContext(System.Collections.Generic.Dictionary<string, object> customParams)
        {
            // No custom parameters (none, or an empty dictionary as ReportDesignerParams starts with): no project to connect to.
            if(customParams!=null && customParams.Count > 0)
            {
                Castle.Windsor.IWindsorContainer container = new Castle.Windsor.WindsorContainer();
                                
                Jalrerex.Container.IocContainer.Instance
                    .SetContainer(container);
                Jalrerex.Container.IocContainer.Instance
                    .GetContainer().Install(
                            new CommonServicesInstaller());
                Jalrerex.Container.IocContainer.Instance
                    .GetContainer()
                    .Install(
                            new Opus.Control.Config.Installers.NHibernateConfigInstaller());


                string projectId= System.Convert.ToString(customParams["PROJECTID"]);

                JalreRex.Data.DataRepositoryInfo dataRepositoryInfo = new JalreRex.Data.DataRepositoryInfo()
                        {
                            DataBaseName = System.Convert.ToString(customParams["DATABASENAME"]),
                            IntegratedSecurity = System.Convert.ToBoolean(customParams["INTEGRATEDSECURITY"]),
                            Path = System.Convert.ToString(customParams["PATH"]),
                            UserId = CatalogoGeneral.Utils.EncryptionService.Decrypt(System.Convert.ToString(customParams["USERID"])),
                            Password = CatalogoGeneral.Utils.EncryptionService.Decrypt(System.Convert.ToString(customParams["PASSWORD"]))
                        };
                JalreRex.Windows.Commons.WorkSpaceDataSessionBuilder
                    workSpaceDataSessionBuilder = new JalreRex.Windows.Commons.WorkSpaceDataSessionBuilder();

                JalreRex.Dao.DalServiceParameters dalServiceParameters
                    = workSpaceDataSessionBuilder.GetDalServiceParameters(dataRepositoryInfo, null, null);

                JalreRex.Dao.IDataSessionProvider dataSessionProvider
                    = workSpaceDataSessionBuilder.BuildDataSessionProvider(dataRepositoryInfo, null, null);

                JalreRex.Data.Services.UserDefinedFields.Implementation.UserDefinedFieldsService
                    userDefinedFieldsAdoNetService
                    = new JalreRex.Data.Services.UserDefinedFields.Implementation.UserDefinedFieldsService(
                        dalServiceParameters,
                        dataSessionProvider
                        );
                userDefinedFieldsAdoNetService.CreateAduTypeDescriptionProviders();

                Jalrerex.Container.IocContainer.Instance
                          .GetContainer()
                          .Resolve<JalreRex.Dao.ISessionsContainer>()
                          .AddItem(projectId,dataSessionProvider);
            }
        }
        
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose( bool disposing )
		{
			if (disposing) 
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
        #region Designer generated code
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
			this.reportToolsView1 = new JalreRex.Commons.Services.Reporting.Custom.ReportToolsView();
			this.SuspendLayout();
			// 
			// reportToolsView1
			// 
			this.reportToolsView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportToolsView1.Location = new System.Drawing.Point(0, 0);
			this.reportToolsView1.Name = "reportToolsView1";
			this.reportToolsView1.Size = new System.Drawing.Size(300, 554);
			this.reportToolsView1.TabIndex = 0;
            // 
            // ADXExcelTaskPane1
            // 
            this.ClientSize = new System.Drawing.Size(300, 554);
            this.ADXBeforeTaskPaneShow += new AddinExpress.XL.ADXBeforeTaskPaneShowEventHandler(this.ADXExcelTaskPane1_ADXBeforeTaskPaneShow);
			this.Controls.Add(this.reportToolsView1);
			this.Name = "ADXExcelTaskPane1";
			this.Text = "Herramientas de diseño OPUS";
			this.Location = new System.Drawing.Point(0, 0);
			this.ResumeLayout(false);        
        }
        
        #endregion		
    }
}
