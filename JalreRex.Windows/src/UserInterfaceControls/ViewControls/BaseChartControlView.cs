/*
 * Hosts a DevExpress ChartControl inside a BaseColumnView so that a chart can fill a slot where a
 * column view is expected. The chart is created in InitializeComponent and kept pointed at the
 * inherited bindingSource, which BindDataSource refills. The IView events and Focus are routed to
 * the underlying WinForms control. Status queries return false and the selection count is zero.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraReports.UI;
using JalreRex.Commons.Services;
using JalreRex.Presentation;
using JalreRex.Windows.Views;
using JalreRex.Windows.Views.DataTransfer;
using System.Drawing;

namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    public class BaseChartControlView : BaseColumnView, IActiveTextEditorInfo, IColumnsView
    {
        /// <summary>
        /// These fields are readonly and never assigned, so IsEditorActive, CanShowFormatRow and
        /// SelectedText always report false, false and null.
        /// </summary>
        private readonly bool isEditorActive;
        private readonly string selectedText;
        private readonly bool isFormatRow;
        private IContainer components;
        public ChartControl chartControl;

        public BaseChartControlView()
        {
            InitializeComponent();
        }

        public bool IsEditorActive { get { return isEditorActive; } }
        public string SelectedText { get { return selectedText; } }

        public void ExecuteActiveEditorOperation(DataTransferOperation operation)
        {
            throw new System.NotImplementedException();
        }

        public bool CanShowFormatRow { get { return isFormatRow; } }

        public void BestFitColumns()
        {
            
        }

        public void ShowColumnChooser()
        {
            
        }

        public void ShowFilterEditor()
        {
            
        }

        public bool EstatusFiltrosAutomaticos()
        {
            return false;
        }

        public void HabilitarFiltrosAutomaticos()
        {
            
        }

        public void HabilitarFindPanel()
        {
            
        }

        public bool EstatusPanelFilter()
        {
            return false;
        }

        /// <summary>
        /// The base call runs first so that bindingSource already holds the new source and member.
        /// The chart is then set again to that same bindingSource, which InitializeComponent had
        /// also assigned.
        /// </summary>
        public override void BindDataSource(object dataSource, string dataMember)
        {
            base.BindDataSource(dataSource, dataMember);
            chartControl.DataSource = bindingSource;
        }

        public override int GetSelectedItemsCount()
        {
            return 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SetChildIndex 0 brings the chart to the front of the z-order, so with DockStyle.Fill it
        /// docks last and fills whatever space any inherited docked controls leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.chartControl = new DevExpress.XtraCharts.ChartControl();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
            this.SuspendLayout();
            // 
            // chartControl
            // 
            this.chartControl.DataSource = this.bindingSource;
            this.chartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl.Location = new System.Drawing.Point(0, 0);
            this.chartControl.Name = "chartControl";
            this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            this.chartControl.Size = new System.Drawing.Size(1502, 809);
            this.chartControl.TabIndex = 4;
            // 
            // BaseChartControlView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chartControl);
            this.Name = "BaseChartControlView";
            this.Size = new System.Drawing.Size(1502, 809);
            this.Controls.SetChildIndex(this.chartControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// These explicit implementations forward IView subscribers to the control's own Enter and
        /// Leave events, and IView.Focus returns the result of Control.Focus.
        /// </summary>
        event EventHandler IView.Enter
        {
            add { Enter += value; }
            remove { Enter -= value; }
        }

        event EventHandler IView.Leave
        {
            add { Leave += value; }
            remove { Leave -= value; }
        }

        bool IView.Focus()
        {
            return Focus();
        }
    }
}
