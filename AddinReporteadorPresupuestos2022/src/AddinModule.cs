/*
 * Registers a COM-visible Add-in Express module for Excel that hosts the report task pane on the
 * right of the window. It sets the Spanish UI culture before building its components and gives
 * static access to the running module and its Excel host.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AddinExpress.MSO;
using AddinExpress.XL;

namespace AddinReporteadorPresupuestos2022
{
	[ProgId("AddinReporteadorPresupuestos2022.AddinModule")]
	[Guid("2E772DB0-51AC-4A11-8900-679037B5E4B2")]
	public partial class AddinModule : ADXAddinModule    
	{
		public AddinModule()
		{
			System.Windows.Forms.Application.EnableVisualStyles();
			// Set before InitializeComponent so that resources looked up while the components are
			// built resolve to Spanish on this thread.
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("es");
			this.InitializeComponent();			
		}

		#region Add-in Express automatic code
		
		// Required by Add-in Express - do not modify
		// the methods within this region

		public override System.ComponentModel.IContainer GetContainer()
		{
			// Created lazily, so callers get a container even before InitializeComponent has
			// created one.
			if (components == null)
				components = new System.ComponentModel.Container();
			return components;
		}

		/// <summary>
		/// Invoked during COM registration of the assembly, and hands the type to Add-in Express to
		/// register it as an add-in.
		/// </summary>
		[ComRegisterFunction()]
		public static void AddinRegister(Type t)
		{
			ADXAddinModule.ADXRegister(t);
		}
		[ComUnregisterFunction()]
		public static void AddinUnregister(Type t)
		{
			ADXAddinModule.ADXUnregister(t);
		}

		public override void UninstallControls()
		{
			base.UninstallControls();
		}
		#endregion

		public static AddinModule CurrentInstance
		{
			get
			{
				// Null when the running module is not an AddinModule, because the as cast does not
				// throw.
				return ADXAddinModule.CurrentInstance as AddinModule;
			}
		}
		public Excel._Application ExcelApp 
		{
			get
			{
				// Null when the host application is not Excel, for the same reason.
				return this.HostApplication as Excel._Application;
			}
		}
	}
}
