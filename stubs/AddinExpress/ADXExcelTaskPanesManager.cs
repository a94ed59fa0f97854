// Stand-in for Add-in Express (AddinExpress.XL): the task panes of an add-in module. Once the host
// has handed the module its Excel application, each workbook window activated gets a pane of each
// item, created by its class name from the module's assembly and docked in that window; showing
// it raises ADXBeforeTaskPaneShow.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AddinExpress.MSO;
using Excel = Microsoft.Office.Interop.Excel;

namespace AddinExpress.XL
{
    public class ADXExcelTaskPanesManager : Component
    {
        public ADXExcelTaskPanesManager(IContainer container)
        {
            container.Add(this);
        }

        public List<ADXExcelTaskPanesCollectionItem> Items { get; } = new List<ADXExcelTaskPanesCollectionItem>();

        public ADXAddinModule Owner { get; private set; }

        public void SetOwner(ADXAddinModule owner)
        {
            Owner = owner;
            owner.HostConnected += (sender, e) =>
            {
                if (owner.HostApplication is Excel.Application excel)
                    excel.WindowActivate += ShowTaskPanes;
            };
        }

        private void ShowTaskPanes(Excel._Workbook workbook, Excel.Window window)
        {
            Control excelWindow = Control.FromHandle(new IntPtr(window.Hwnd));
            foreach (ADXExcelTaskPanesCollectionItem item in Items)
            {
                var pane = (ADXExcelTaskPane)Activator.CreateInstance(Owner.GetType().Assembly.GetType(item.TaskPaneClassName, true));
                pane.ExcelAppObj = Owner.HostApplication;
                pane.TopLevel = false;
                pane.FormBorderStyle = item.AlwaysShowHeader ? FormBorderStyle.FixedToolWindow : FormBorderStyle.None;
                pane.Dock = item.Position == ADXExcelTaskPanePosition.Right ? DockStyle.Right : DockStyle.Bottom;
                excelWindow.Controls.Add(pane);
                pane.Show();
            }
        }
    }
}
