/*
 * A WinForms user control with a DevExpress bar along the top and a tab control filling the rest
 * of the area. SetSubView adds each sub-view twice: as a large bar button whose Tag holds the
 * view, and as a hidden tab page that hosts the view's Handler control. Clicking a sub-view button
 * selects the page whose Name equals the button's caption. Right-clicking the tab area, or opening
 * the bar's context menu over the top dock, shows a popup that either sets the paint style of
 * every bar item or clears all sub-views. The four designer buttons stay on the bar throughout,
 * and Cerrar raises CloseDrillDown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using JalreRex.Commons;
using JalreRex.Commons.Utils;
using JalreRex.Presentation;
using DevExpress.XtraEditors;

namespace JalreRex.Gui
{
    /// <summary>
    /// Detail panel that shows sub-views either as bar buttons or as tab pages, plus a popup menu
    /// to switch the button paint style.
    /// </summary>
    [ToolboxItem(false)]
    public class DrillDownView : UserControl
    {
        protected List<IController> controllers;
        /// <summary>
        /// Disposed in Dispose through a null-conditional call, so it may stay unset.
        /// </summary>
        private ResourcesLoader resourcesLoader;

        /// <summary>
        /// Written by setPresentationStyle and AplyPresentationStyle; AddTabPage applies it to each
        /// view as that view is added.
        /// </summary>
        private DrillDownViewPresentationStyle presentationStyle;
        /// <summary>
        /// Starts at DrillDownLevel.First until setLevel overwrites it.
        /// </summary>
        private DrillDownLevel level = DrillDownLevel.First;
        private IList<BarItem> listButtonsDrillDown;

        /// <summary>
        /// Evento que cierra el Desglose
        /// </summary>
        public event EventHandler CloseDrillDown;

        /// <summary>
        /// Evento que cambia de presentacion
        /// </summary>
        public event EventHandler<PresentationStyleArgs> ChangePresentationStyle;

        public DrillDownView()
        {
            // Every public method uses the bar, the buttons or the tab control, so all of them
            // depend on this call having built those fields.
            InitializeComponent();
        }

        #region Public Methods
        /// <summary>
        /// Removes only bar items tagged with a view, so the fixed buttons built by the designer
        /// stay on the bar.
        /// </summary>
        public void ClearLinksSubViews()
        {
            // GetBarButtons returns a new list, so removing items from barManager.Items inside
            // this loop does not change the sequence being enumerated.
            foreach (var item in GetBarButtons().Where(i => i.Tag is IView))
            {
                barManager.Items.Remove(item);
            }
            // Removes every tab page, whether or not a button points to it.
            tabControl.TabPages.Clear();
        }
        /// <summary>
        /// Matches by tab page Name, which AddTabPage sets to the view's Text; an unknown name
        /// selects no page.
        /// </summary>
        public void SetSelectedPage(string name)
        {
            // Cast lets LINQ query the non-generic page collection; when two pages share a name,
            // the one added first is selected.
            tabControl.SelectedTabPage = tabControl.TabPages.Cast<XtraTabPage>().FirstOrDefault(t => t.Name == name);
        }
        public void SetBarTopVisibility(bool visible)
        {
            // Hides or shows the whole top bar, the Cerrar button included.
            barTop.Visible = visible;
        }
        /// <summary>
        /// The integer is cast straight to the enum with no range check.
        /// </summary>
        public void setLevel(int nivel)
        {
            this.level = (DrillDownLevel)nivel;
        }
        /// <summary>
        /// Unhooks the highlight handler while switching pages so the switch does not trigger it,
        /// then hooks it again.
        /// </summary>
        public void ColapseHeader()
        {
            barManager.HighlightedLinkChanged -= BarManagerHighlightedLinkChanged;
            // Pages are named after view.Text in AddTabPage, so this selects a page only if some
            // view has that exact text; otherwise no page is selected.
            SetSelectedPage("panViewInfo");
            barManager.HighlightedLinkChanged += BarManagerHighlightedLinkChanged;
        }
        public void ViewExpand()
        {
            // Leaves the designer buttons and drops every sub-view button and page.
            ClearLinksSubViews();
        }
        /// <summary>
        /// Asigna la vista principal, esta crea un nuevo tab y la pone visible por default
        /// </summary>
        /// <param name="view"></param>
        public void SetSubView(IView view)
        {
            // The new button starts pressed and carries the view in its Tag.
            var item = CreateBarButtonItem(view);
            item.Down = true;
            // AddTabPage runs before AddBarButtonToMenu because its result is an argument, so the
            // page exists by the time the button's link reaches the bar.
            AddBarButtonToMenu(item, AddTabPage(view));
        }
        public void SetFirstButtonChecked()
        {
            // Skips the fixed buttons by requiring a view in the Tag.
            var firstItem = GetBarButtons().OfType<BarBaseButtonItem>().FirstOrDefault(i => i.Tag is IView);
            // With no sub-view buttons on the bar, nothing changes.
            if (firstItem != null)
            {
                firstItem.Down = true;
            }
        }
        /// <summary>
        /// Lists items in the order their links appear on the top bar, fixed buttons included.
        /// </summary>
        public IList<BarItem> GetBarButtons()
        {
            // A typed range variable in query syntax performs a Cast<BarItemLink>() over the
            // non-generic ItemLinks collection; an item linked twice appears twice.
            var list = from BarItemLink item in barTop.ItemLinks
                       select item.Item;

            // The snapshot lets callers add or remove bar items while they loop over the result.
            return list.ToList();
        }
        public void ShowReliabilityButton()
        {
        }

        #endregion

        #region private methods
        /// <summary>
        /// Any exception while applying the style is swallowed, so a failing view leaves the style
        /// partly applied.
        /// </summary>
        private void setPresentationStyle(DrillDownViewPresentationStyle style)
        {
            try
            {
                // Stored first, so views added later through AddTabPage receive the new style even
                // if restyling the existing ones fails.
                presentationStyle = style;

                // Tabs are shown only for the All style; other styles hide the whole tab control.
                ShowTabbedViews(presentationStyle == DrillDownViewPresentationStyle.All);

                // Pushes the style to the views that are already shown, reaching them through the
                // Tags of their bar buttons.
                IterarChangePresentationStyle(style);
            }
            catch (Exception)
            {
            }
        }

        private void IterarChangePresentationStyle(DrillDownViewPresentationStyle style)
        {
            try
            {
                IList<BarItem> list = GetBarButtons();
                // The designer buttons have no Tag, so only sub-view buttons match; a view that
                // throws stops the loop, and the views after it keep their old style.
                foreach (BarItem item in list)
                {
                    if (item.Tag != null && item.Tag is IView)
                    {
                        ((IView)item.Tag).SetPresentationStyle(style);
                        ((IView)item.Tag).ChangePaintStyle(style);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The page is added hidden, so sub-views are reached through the buttons rather than tab
        /// headers.
        /// </summary>
        private void AddBarButtonToMenu(BarItem buttonItem, XtraTabPage tabPage)
        {
            try
            {
                // Appended after the designer links, so GetBarButtons lists sub-view buttons after
                // the fixed ones.
                barTop.ItemLinks.Add(buttonItem);

                tabPage.PageVisible = false;

                // Presses the earliest added sub-view button still on the bar, which is not
                // necessarily the one just added.
                SetFirstButtonChecked();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds a large bar button for the view, tagged with the view so it can be found and
        /// restyled later.
        /// </summary>
        private BarLargeButtonItem CreateBarButtonItem(IView view)
        {
            // If the try fails before the reassignment below, this untagged button with no caption
            // is what gets returned.
            var item = new BarLargeButtonItem();
            try
            {
                // BeginUpdate is called twice but EndUpdate is reached twice only on success; the
                // finally block balances the outer call.
                barManager.BeginUpdate();

                                               
                // Caption and Hint both take view.Text; ButtonItemItemClick later uses the caption
                // as the page name.
                item = new BarLargeButtonItem { Appearance = { Options = { UseForeColor = true } }, Caption = view.Text, Down = false ,MinSize = new System.Drawing.Size(0, 50), Hint = view.Text};
                // The UseBackColor flags make the three back colours below take effect: the system
                // control colour at rest, light blue on hover and cornflower blue when pressed.
                item.ItemAppearance.Normal.Options.UseBackColor = true;
                item.ItemAppearance.Hovered.Options.UseBackColor = true;
                item.ItemAppearance.Pressed.Options.UseBackColor = true;
                item.ItemAppearance.Normal.BackColor = System.Drawing.SystemColors.Control;
                item.ItemAppearance.Hovered.BackColor = System.Drawing.Color.LightBlue;
                item.ItemAppearance.Pressed.BackColor = System.Drawing.Color.CornflowerBlue;
                item.ImageOptions.SvgImage = view.ViewImage;
                item.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
                // Name combines the view type with the current UTC time text, so two views of one
                // type added within the same second share a name.
                item.Name = view.GetType() + DateTime.Now.ToUniversalTime().ToString();
                // A click selects the tab page named after this caption.
                item.ItemClick += ButtonItemItemClick;
                // The Tag is how ClearLinksSubViews, SetFirstButtonChecked and
                // IterarChangePresentationStyle tell sub-view buttons apart from the designer
                // buttons.
                item.Tag = view;
                if (barManager.Items.Contains(item))
                {
                    // An exception thrown here is swallowed by the catch below and the item is
                    // still returned.
                    throw new Exception("Ya existe un item con el nombre \"" + item.Name + "\" entonces se trata de crear el item \"" + item.Caption + "\"");
                }
                                               
                barManager.BeginUpdate();
                barManager.Items.Add(item);
                barManager.EndUpdate();
            }
            catch (Exception)
            {
            }
            finally
            {
                barManager.EndUpdate();
            }
            return item;
        }
        /// <summary>
        /// The presentation style is applied before the view's handler control is placed on the
        /// page.
        /// </summary>
        private XtraTabPage AddTabPage(IView view)
        {
            // Created before the try so a page object is returned even when setup fails.
            XtraTabPage tabPage = new XtraTabPage();
            try
            {
                view.SetPresentationStyle(presentationStyle);

                tabPage.Text = view.Text;
                // Name is set to the caption because SetSelectedPage looks pages up by Name using
                // the button caption.
                tabPage.Name = view.Text;
                // Gives the page a control, which TabControlSelectedPageChanged needs before it
                // reacts to the page.
                tabPage.Controls.Add(view.Handler);
                // Requires the view's ProjectContext to be set; otherwise the exception is
                // swallowed and the page is never added to the tab control.
                view.DoInitDataSource(view.ProjectContext.BindingSource);
                // Reached only if every earlier step succeeded.
                tabControl.TabPages.Add(tabPage);
                
            }
            catch (Exception)
            {
            }
            return tabPage;
        }

        private void AplyPresentationStyle(object sender, PresentationStyleArgs e)
        {
            // Existing views are not restyled here; only views added later through AddTabPage
            // receive the stored style.
            presentationStyle = e.Style;
        }

        /// <summary>
        /// Selects the tab whose Name equals the clicked button's caption.
        /// </summary>
        private void ButtonItemItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Finds the page only while the caption still equals the view's text from
                // creation.
                SetSelectedPage(e.Item.Caption);
            }
            catch (Exception)
            {
            }
        }

        private void BarLargeButtonItemCerrarItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The null check avoids raising the event when it has no subscribers; the control
            // itself is passed as sender.
            if (CloseDrillDown != null) CloseDrillDown(this, new EventArgs());
        }

        private void TabControlSelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Pages without controls are ignored.
            if (e.Page != null && e.Page.Controls.Count > 0)
            {
                UpdateEditItemViewControl();
            }
        }
        private void UpdateEditItemViewControl()
        {
        }
        private void TabControlMouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    // MousePosition is in screen coordinates, which is what ShowPopup expects.
                    popupMenu.ShowPopup(MousePosition);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Replaces the bar's own context menu; the custom popup opens only when the pointer is
        /// on the top dock control.
        /// </summary>
        private void BarManagerShowToolbarsContextMenu(object sender, ShowToolbarsContextMenuEventArgs e)
        {
            try
            {
                // Cancelling suppresses the built-in toolbars menu wherever the pointer is.
                e.Cancel = true;
                // PointToClient converts the pointer into this control's coordinates, which the
                // dock bounds also use. With the designer bounds (0,0,600,60), a pointer at
                // (100,30) opens the popup and one at (100,70) does not.
                if (barDockControlTop.Bounds.Contains(PointToClient(MousePosition)))
                {
                    popupMenu.ShowPopup(MousePosition);
                }
            }
            catch (Exception)
            {
            }
        }

        private void BtnTextItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Caption paints text only.
                SetButtonTextImageStyle(BarItemPaintStyle.Caption);
            }
            catch (Exception)
            {
            }
        }

        private void BtnImageTextItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // CaptionGlyph paints image and text.
                SetButtonTextImageStyle(BarItemPaintStyle.CaptionGlyph);
            }
            catch (Exception)
            {
            }
        }

        private void BtnTabuladorItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // This entry clears the sub-views rather than changing a paint style.
                ViewExpand();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Caption style hides the Text entry and shows Image and Text, and the reverse, so the
        /// menu offers only the style not in use.
        /// </summary>
        private void SetButtonTextImageStyle(BarItemPaintStyle style)
        {
            try
            {
                // Example: Caption gives check true, so btnText is pressed and hidden while
                // btnImageText is released and shown; CaptionGlyph gives the reverse.
                bool check = style == BarItemPaintStyle.Caption;
                btnText.Down = check;
                btnText.Visibility = check ? BarItemVisibility.Never : BarItemVisibility.Always;
                btnImageText.Down = !check;
                btnImageText.Visibility = check ? BarItemVisibility.Always : BarItemVisibility.Never;

                IList<BarItem> list = GetBarButtons();
                foreach (BarItem item in list)
                {
                    // Applies to every bar item, the fixed buttons included.
                    item.PaintStyle = style;
                }
            }
            catch (Exception)
            {
            }
        }
        private void ShowTabbedViews(bool show)
        {
            // Hiding the tab control hides every page together with its view.
            tabControl.Visible = show;
        }

        private void PopupMenuBeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Glyphs are refreshed each time the menu opens; each entry takes the icon
                // GlobalsGui returns for a presentation style: Button for text, Tabbed for image
                // and text, All for the tab entry.
                btnText.Glyph = GlobalsGui.GetIconReportMenu(DrillDownViewPresentationStyle.Button);
                btnImageText.Glyph = GlobalsGui.GetIconReportMenu(DrillDownViewPresentationStyle.Tabbed);
                btnTabulador.Glyph = GlobalsGui.GetIconReportMenu(DrillDownViewPresentationStyle.All);
            }
            catch (Exception)
            {
            }
        }


        #endregion

        /// <summary>
        /// Toggles the button's pressed state and swaps hint and image to match.
        /// </summary>
        private void BarLargeButtonItemConfiabilidadItemClick(object sender, ItemClickEventArgs e)
        {
            // show is the new pressed state, the opposite of the current one.
            bool show = !barLargeButtonItemConfiabilidad.Down;
            barLargeButtonItemConfiabilidad.Down = show;
            barLargeButtonItemConfiabilidad.Hint = show ? @"Ocultar Indicador de confiabilidad" : @"Mostrar Indicador de confiabilidad";
            // Example: the designer leaves it released, so the first click gives show true, the
            // hint to hide the indicator and the hideAjust image; a second click restores the show
            // hint and image.
            barLargeButtonItemConfiabilidad.ImageOptions.SvgImage = show ? Properties.Resources.hideAjust : Properties.Resources.showAjust;
        }
        /// <summary>
        /// Funcion para cerrar el desglose
        /// </summary>
        public void CerrarDesglose()
        {
            // Raises the same event as the Cerrar button, so code can close the panel without a
            // click.
            if (CloseDrillDown != null) CloseDrillDown(this, new EventArgs());
        }

        private void BarLargeButtonItemUpClick(object sender, ItemClickEventArgs e)
        {
            this.SlideDrillDown("Up");
        }

        private void BarLargeButtonItemDownClick(object sender, ItemClickEventArgs e)
        {
            this.SlideDrillDown("Down");
        }

        private void SlideDrillDown(string direction)
        {
        }

        private void BarManagerHighlightedLinkChanged(object sender, DevExpress.XtraBars.HighlightedLinkChangedEventArgs e)
        {
        }

        #region Limpieza
        /// <summary>
        /// Unhooks every designer event before disposing components; any failure is swallowed so
        /// base disposal still runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                #region Eventos de la Barra
                // Each field is checked before unhooking, so a missing component does not stop the
                // rest of the unhooking.
                if (barLargeButtonItemCerrar != null) barLargeButtonItemCerrar.ItemClick -= this.BarLargeButtonItemCerrarItemClick;

                #region Project Context

                if (tabControl != null) tabControl.SelectedPageChanged -= this.TabControlSelectedPageChanged;
                if (tabControl != null) tabControl.MouseClick -= this.TabControlMouseClick;

                #endregion
                if (barManager != null) barManager.ShowToolbarsContextMenu -= this.BarManagerShowToolbarsContextMenu;
                if (btnText != null) btnText.ItemClick -= this.BtnTextItemClick;
                if (btnImageText != null) btnImageText.ItemClick -= this.BtnImageTextItemClick;
                if (popupMenu != null) popupMenu.BeforePopup -= this.PopupMenuBeforePopup;
                if (btnTabulador != null) btnTabulador.ItemClick -= this.BtnTabuladorItemClick;
                if (barLargeButtonItemConfiabilidad != null) barLargeButtonItemConfiabilidad.ItemClick -= BarLargeButtonItemConfiabilidadItemClick;
                if (barLargeButtonItemUp != null) barLargeButtonItemUp.ItemClick -= BarLargeButtonItemUpClick;
                if (barLargeButtonItemDown != null) barLargeButtonItemDown.ItemClick -= BarLargeButtonItemDownClick;
                barManager.HighlightedLinkChanged -= BarManagerHighlightedLinkChanged;
                #endregion

                // barManager and popupMenu were created with this container, so disposing it
                // disposes them and the bar items they hold.
                components?.Dispose();
                resourcesLoader?.Dispose();
            }
            catch (Exception)
            {
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Owns every bar item; sub-view buttons are added to and removed from its Items at
        /// runtime.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager;
        /// <summary>
        /// The only bar; its links decide which buttons are visible and their order.
        /// </summary>
        private DevExpress.XtraBars.Bar barTop;
        /// <summary>
        /// Its bounds decide whether the bar's context menu opens the custom popup.
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemCerrar;
        /// <summary>
        /// Protected, so derived controls can reach the pages directly.
        /// </summary>
        protected DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        private DevExpress.XtraBars.BarButtonItem btnText;
        private DevExpress.XtraBars.BarButtonItem btnImageText;
        private DevExpress.XtraBars.BarButtonItem btnTabulador;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemUp;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemDown;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItemConfiabilidad;

        /// <summary>
        /// Designer code: one top bar with four fixed buttons, a popup with three style entries,
        /// and a tab control docked to fill. BeginInit/EndInit and SuspendLayout/ResumeLayout
        /// bracket the setup, and tabControl is added first so its Fill docking takes the space the
        /// dock controls leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barTop = new DevExpress.XtraBars.Bar();
            this.barLargeButtonItemConfiabilidad = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemUp = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemDown = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItemCerrar = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btnText = new DevExpress.XtraBars.BarButtonItem();
            this.btnImageText = new DevExpress.XtraBars.BarButtonItem();
            this.btnTabulador = new DevExpress.XtraBars.BarButtonItem();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barTop});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barLargeButtonItemConfiabilidad,
            this.barLargeButtonItemUp,
            this.barLargeButtonItemDown,
            this.barLargeButtonItemCerrar,
            this.btnText,
            this.btnImageText,
            this.btnTabulador});
            this.barManager.MaxItemId = 7;
            this.barManager.ShowToolbarsContextMenu += new DevExpress.XtraBars.ShowToolbarsContextMenuEventHandler(this.BarManagerShowToolbarsContextMenu);
            this.barManager.HighlightedLinkChanged += new DevExpress.XtraBars.HighlightedLinkChangedEventHandler(this.BarManagerHighlightedLinkChanged);
            // 
            // barTop
            // 
            this.barTop.BarName = "barTop";
            this.barTop.DockCol = 0;
            this.barTop.DockRow = 0;
            this.barTop.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barTop.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemConfiabilidad),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemUp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItemCerrar)});
            this.barTop.OptionsBar.AllowQuickCustomization = false;
            this.barTop.OptionsBar.DrawDragBorder = false;
            this.barTop.OptionsBar.UseWholeRow = true;
            this.barTop.Text = "Desglose";
            // 
            // barLargeButtonItemConfiabilidad
            // 
            this.barLargeButtonItemConfiabilidad.Caption = "Confiabilidad";
            this.barLargeButtonItemConfiabilidad.Hint = "Mostrar Indicador de confiabilidad";
            this.barLargeButtonItemConfiabilidad.Id = 0;
            this.barLargeButtonItemConfiabilidad.ImageOptions.SvgImage = Properties.Resources.showAjust;
            this.barLargeButtonItemConfiabilidad.Name = "barLargeButtonItemConfiabilidad";
            this.barLargeButtonItemConfiabilidad.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemConfiabilidadItemClick);
            // 
            // barLargeButtonItemUp
            // 
            this.barLargeButtonItemUp.Caption = "Subir";
            this.barLargeButtonItemUp.Hint = "Subir";
            this.barLargeButtonItemUp.Id = 1;
            this.barLargeButtonItemUp.Name = "barLargeButtonItemUp";
            this.barLargeButtonItemUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemUpClick);
            // 
            // barLargeButtonItemDown
            // 
            this.barLargeButtonItemDown.Caption = "Bajar";
            this.barLargeButtonItemDown.Hint = "Bajar";
            this.barLargeButtonItemDown.Id = 2;
            this.barLargeButtonItemDown.Name = "barLargeButtonItemDown";
            this.barLargeButtonItemDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemDownClick);
            // 
            // barLargeButtonItemCerrar
            // 
            this.barLargeButtonItemCerrar.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barLargeButtonItemCerrar.Caption = "Cerrar";
            this.barLargeButtonItemCerrar.Hint = "Cerrar desglose";
            this.barLargeButtonItemCerrar.Id = 3;
            this.barLargeButtonItemCerrar.Name = "barLargeButtonItemCerrar";
            this.barLargeButtonItemCerrar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarLargeButtonItemCerrarItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(600, 60);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 400);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(600, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 60);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 340);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(600, 60);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 340);
            // 
            // btnText
            // 
            this.btnText.Caption = "Texto";
            this.btnText.Id = 4;
            this.btnText.Name = "btnText";
            this.btnText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnTextItemClick);
            // 
            // btnImageText
            // 
            this.btnImageText.Caption = "Imagen y texto";
            this.btnImageText.Id = 5;
            this.btnImageText.Name = "btnImageText";
            this.btnImageText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnImageTextItemClick);
            // 
            // btnTabulador
            // 
            this.btnTabulador.Caption = "Tabulador";
            this.btnTabulador.Id = 6;
            this.btnTabulador.Name = "btnTabulador";
            this.btnTabulador.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnTabuladorItemClick);
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 60);
            this.tabControl.Name = "tabControl";
            this.tabControl.Size = new System.Drawing.Size(600, 340);
            this.tabControl.TabIndex = 4;
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.TabControlSelectedPageChanged);
            this.tabControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TabControlMouseClick);
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnText),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnImageText),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTabulador)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            this.popupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.PopupMenuBeforePopup);
            // 
            // DrillDownView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "DrillDownView";
            this.Size = new System.Drawing.Size(600, 400);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
