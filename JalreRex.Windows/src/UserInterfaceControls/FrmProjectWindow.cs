/*
 * Hosts project views as tabs of a skinned DevExpress form, one tab per main view, each holding a
 * NestedViewContainer tree that child containers are added to. Tabs and containers are looked up
 * by their control Name, so the names given when adding are the keys every later select, close and
 * child call uses. Closing a tab disposes its page, which raises ViewClosed through the
 * container's Disposed handler. Closing the form goes through CloseProjectWindow, which first asks
 * the IMainForm resolved from the IoC container to run CerrarPanelesHabilitados and then raises
 * ProjectWindowClosing and ProjectWindowClosed.
 */
using System;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.XtraTab;
using JalreRex.Windows.UserInterfaceControls.ViewControls;
using Castle.MicroKernel;
using JalreRex.Windows.Core.EventArguments;
using Castle.Windsor;
using Jalrerex.Container;

namespace JalreRex.Windows.UserInterfaceControls
{
	public class FrmProjectWindow : DevExpress.XtraEditors.XtraForm
	{
		public event DataEventHandler<string> ViewPageClosed;
		public event EventHandler<ViewClosedEventArgs> ViewClosed;
		public event DataEventHandler<string> ViewPageSelectedChanged;
		public event DataEventHandler<string> FocusedViewChanged;
		public event DataEventHandler<string> DetailViewPageAdded;
		public event FormClosedEventHandler ProjectWindowClosed;
		public event FormClosingEventHandler ProjectWindowClosing;

		private System.ComponentModel.IContainer components;
		protected XtraTabControl tabControl;


		public FrmProjectWindow()
		{
			InitializeComponent();

			// Runs the system Control colour through the current skin so the tab control's
			// background matches the skin instead of the raw system colour.
			var color = DevExpress.Skins.CommonSkins.GetSkin(this.tabControl.LookAndFeel).TranslateColor(System.Drawing.SystemColors.Control);
			this.tabControl.Appearance.BackColor = color;
			this.tabControl.Appearance.Options.UseBackColor = true;

			// Every real form close is routed through CloseProjectWindow, so the main form is
			// notified and both project-window events fire.
			FormClosing += FrmProjectWindow_FormClosing;
		}

		public void CloseProjectWindow()
		{
			try
			{
				// A missing IEventLauncher registration or a failed IoC type initializer is caught
				// below, so the main-form step is skipped and the closing events still fire.
				IEventLauncher eventLauncher = IocContainer.Instance.GetContainer().Resolve<IEventLauncher>();
				if (eventLauncher != null)
				{
					IMainForm mainForm = (IMainForm) eventLauncher.GetItem("MainForm");
					if (mainForm != null)
					{
						mainForm.CerrarPanelesHabilitados();
					}
				}
			}
			catch (ComponentNotFoundException)                                                
            {
                
            }
			catch (TypeInitializationException)
			{

			}
			

			// Cancel starts false, so ProjectWindowClosed fires unless a ProjectWindowClosing
			// handler sets Cancel to true.
			var closingArgs = new FormClosingEventArgs(CloseReason.UserClosing, false);
			OnProjectWindowClosing(closingArgs);
			if (!closingArgs.Cancel)
			{
				OnProjectWindowClosed(new FormClosedEventArgs(CloseReason.UserClosing));
			}
			
		}

		/// <summary>
		/// Matches Name with an ordinal, case-sensitive comparison and returns the first match, so
		/// a duplicate name hides later pages; returns null when nothing matches.
		/// </summary>
		public XtraTabPage FindViewPage(string name)
		{
			foreach (XtraTabPage tabPage in this.tabControl.TabPages)
			{
				if (string.Equals(tabPage.Name, name))
				{
					return tabPage;
				}
			}
			return null;
		}

		public NestedViewContainer AddMainViewContainer(int index, string name, string title)
		{
			var tabPage = new XtraTabPage();
			tabPage.Name = name;
			tabPage.Text = title;

			// The container's Name is the same as the page's, and GetRootViewContainer relies on
			// it being the page's first control.
			var viewContainer = CreateNestedViewContainer(name);
			tabPage.Controls.Add(viewContainer);
			tabControl.TabPages.Add(tabPage);

			return viewContainer;
		}

		public NestedViewContainer AddChildViewContainer(string rootView, string parent, string childName, string childTitle)
		{
			NestedViewContainer rootViewContainer = GetRootViewContainer(rootView);
			if (rootViewContainer != null)
			{
				NestedViewContainer parentVc = rootViewContainer.FindContainer(parent);
				var childVc = CreateNestedViewContainer(childName);

				// Relayout runs from the parent so the new child gets space inside the root tree.
				parentVc.AddChild(parentVc, childVc);
				rootViewContainer.AdjustAllContainers(parentVc);

				return childVc;
			}
			return null;
		}

		public void SelectViewPage(string name)
		{
			XtraTabPage tabPage = FindViewPage(name);
			tabControl.SelectedTabPage = tabPage;
		}

		public void CloseViewPage(string name)
		{
			XtraTabPage tabPage = FindViewPage(name);
			if (tabPage != null)
			{
				this.tabControl.TabPages.Remove(tabPage);
				// Disposing the page also disposes its child controls, which raises ViewClosed
				// through nestedViewContainer_Disposed.
				tabPage.Dispose();

				// Only runs when a page with this name was found and removed.
				IEventLauncher eventLauncher = IocContainer.Instance.GetContainer().Resolve<IEventLauncher>();
				if (eventLauncher != null)
				{
					IMainForm mainForm = (IMainForm) eventLauncher.GetItem("MainForm");
					if (mainForm != null)
					{
						mainForm.ValidaLogoutM2(name);
					}
				}
			}
		}

		public void CloseViewContainer(string rootView, string viewContainerName)
		{
			NestedViewContainer rootViewContainer = GetRootViewContainer(rootView);

			if (rootViewContainer != null)
			{
				NestedViewContainer viewContainer = rootViewContainer.FindContainer(viewContainerName);
				if (viewContainer != null)
				{
					viewContainer.CloseContainer();
				}
			}
		}

		private NestedViewContainer CreateNestedViewContainer(string name)
		{
			NestedViewContainer vc = new NestedViewContainer();
			// Entering Panel1 reports this container as the focused view through Panel1_Enter.
			vc.Panel1.Enter += Panel1_Enter;
			vc.Name = name;
			vc.Dock = DockStyle.Fill;
			// Only Panel1 is shown until a child is added.
			vc.Panel2Collapsed = true;
			vc.TabIndex = 0;
			vc.Disposed += nestedViewContainer_Disposed;

			return vc;
		}

		private void nestedViewContainer_Disposed(object sender, System.EventArgs e)
		{
			var nestedViewContainer = (NestedViewContainer) sender;

			// Fires for each disposed container, carrying its own name and the name of the root
			// found through GetRootContainer.
			OnViewClosed(new ViewClosedEventArgs
			             	{
			             		ViewName = nestedViewContainer.Name,
			             		RootViewName = nestedViewContainer.GetRootContainer().Name
			             	});
		}

		private NestedViewContainer GetRootViewContainer(string viewPageName)
		{
			NestedViewContainer viewContainer = null;

			XtraTabPage tabPage = FindViewPage(viewPageName);
			if (tabPage != null)
			{
				// Assumes the root container is the page's first control, as AddMainViewContainer
				// adds it; any other control type there gives null.
				viewContainer = tabPage.Controls[0] as NestedViewContainer;
			}

			return viewContainer;
		}

		private void Panel1_Enter(object sender, System.EventArgs e)
		{
			// Reports the Name of the entered panel's parent control, which is the container
			// created in CreateNestedViewContainer.
			OnFocusedViewChanged(new DataEventArgs<string>(((Control) sender).Parent.Name));
		}

		#region Events
		protected virtual void OnProjectWindowClosed(FormClosedEventArgs eventArgs)
		{
			if (ProjectWindowClosed != null)
			{
				ProjectWindowClosed(this, eventArgs);
			}
		}

		protected virtual void OnProjectWindowClosing(FormClosingEventArgs eventArgs)
		{
			if (ProjectWindowClosing != null)
			{
				ProjectWindowClosing(this, eventArgs);
			}
		}

		protected virtual void OnViewClosed(ViewClosedEventArgs e)
		{
			if (ViewClosed != null)
			{
				ViewClosed(this, e);
			}
		}

		protected virtual void OnViewPageClosed(DataEventArgs<string> e)
		{
			if (ViewPageClosed != null)
			{
				ViewPageClosed(this, e);
			}
		}

		protected virtual void OnFocusedViewChanged(DataEventArgs<string> e)
		{
			if (FocusedViewChanged != null)
			{
				FocusedViewChanged(this, e);
			}
		}

		protected virtual void OnViewPageSelectedChanged(DataEventArgs<string> e)
		{
			if (ViewPageSelectedChanged != null)
			{
				ViewPageSelectedChanged(this, e);
			}
		}

		protected virtual void OnDetailViewPageAdded(DataEventArgs<string> e)
		{
			if (DetailViewPageAdded != null)
			{
				DetailViewPageAdded(this, e);
			}
		}

		private void tabControl_CloseButtonClick(object sender, System.EventArgs e)
		{
			if (tabControl.SelectedTabPage != null)
			{
				// Only raises ViewPageClosed with the selected page's name; the page stays until
				// CloseViewPage is called for it.
				OnViewPageClosed(new DataEventArgs<string>(tabControl.SelectedTabPage.Name));
			}
		}

		private void tabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			if (e.Page != null)
			{
				OnViewPageSelectedChanged(new DataEventArgs<string>(e.Page.Name));
			}
		}
		#endregion

		private void FrmProjectWindow_FormClosing(object sender, FormClosingEventArgs e)
		{
			CloseProjectWindow();
		}

	    protected override void Dispose(bool disposing)
	    {
	        if (disposing && (this.components != null))
	        {
	            this.components.Dispose();
	        }

	        base.Dispose(disposing);
	    }

		private void InitializeComponent()
		{
			this.tabControl = new DevExpress.XtraTab.XtraTabControl();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InActiveTabPageAndTabControlHeader;
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.HeaderButtons = DevExpress.XtraTab.TabButtons.None;
			this.tabControl.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.Never;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.Size = new System.Drawing.Size(525, 411);
			this.tabControl.TabIndex = 0;
			this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl_SelectedPageChanged);
			this.tabControl.CloseButtonClick += new System.EventHandler(this.tabControl_CloseButtonClick);
			// 
			// FrmProjectWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(525, 411);
			this.Controls.Add(this.tabControl);
			this.LookAndFeel.SkinName = "Blue";
			this.Name = "FrmProjectWindow";
			this.Text = "FrmMDIChild";
			this.Activated += FrmProjectWindow_Activated;
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.ResumeLayout(false);

		}

		private void FrmProjectWindow_Activated(object sender, System.EventArgs e)
		{
			Activar();
		}

		public void Activar()
		{
			// Does nothing when no page is selected; otherwise focus moves to the tab control and
			// then to the selected page.
			if (tabControl == null || tabControl.SelectedTabPage == null)
				return;
			this.ActiveControl = tabControl;
			tabControl.Focus();
			tabControl.SelectedTabPage.Focus();
		}
	}

	public class ViewClosedEventArgs : EventArgs
	{
		public string ViewName { get; set; }
		public string RootViewName { get; set; }
	}
}
