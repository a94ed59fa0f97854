// Stand-in for DevExpress XtraReports (not served by any registry): the panel that asks for the
// values of a report's parameters: one editor a parameter, and submit, reset and cancel buttons.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Native
{
    public class ParametersControl : UserControl
    {
        protected SimpleButton submitButton;
        private readonly SimpleButton resetButton;
        private readonly SimpleButton cancelButton;
        private readonly TableLayoutPanel editors;
        private XtraReport report;
        private List<ParameterInfo> parameters = new List<ParameterInfo>();

        public ParametersControl(bool showCancelButton)
        {
            editors = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            submitButton = new SimpleButton { Text = "Submit", DialogResult = DialogResult.OK };
            resetButton = new SimpleButton { Text = "Reset" };
            cancelButton = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Visible = showCancelButton };
            buttons.Controls.AddRange(new Control[] { cancelButton, submitButton, resetButton });
            submitButton.Click += (s, e) => Submit();
            resetButton.Click += (s, e) => Reset();
            Controls.Add(editors);
            Controls.Add(buttons);
        }

        public Size BestSize => new Size(Math.Max(360, editors.PreferredSize.Width + 20), editors.PreferredSize.Height + 60);

        /// <summary>Shows one labelled editor a parameter, holding the parameter's value.</summary>
        public void Update(XtraReport report, PrintControl printControl, List<ParameterInfo> parametersInfo)
        {
            this.report = report;
            parameters = parametersInfo ?? new List<ParameterInfo>();
            report?.RaiseParametersRequestBeforeShow(new ParametersRequestEventArgs(parameters.ToArray()));
            editors.Controls.Clear();
            editors.RowCount = parameters.Count;
            foreach (var info in parameters)
            {
                var label = new Label { Text = info.Parameter.Description ?? info.Parameter.Name, AutoSize = true, Anchor = AnchorStyles.Left };
                editors.Controls.Add(label);
                info.Editor.Width = 200;
                editors.Controls.Add(info.Editor);
                // A value the parameter's type refuses is told under its name and fails the dialog's validation.
                var editor = info;
                info.Editor.Validating += (s, e) =>
                {
                    bool refused = !Accepts(editor);
                    label.Text = (editor.Parameter.Description ?? editor.Parameter.Name) + (refused ? "\nInvalid value" : "");
                    label.ForeColor = refused ? Color.Red : ForeColor;
                    e.Cancel |= refused;
                };
            }
            // The panel takes the size its editors and buttons need, which the dialog that holds it reads.
            Size = BestSize;
            Reset();
        }

        private void Reset()
        {
            foreach (var info in parameters)
                ((BaseEdit)info.Editor).EditValue = info.Parameter.Value;
        }

        private void Submit()
        {
            foreach (var info in parameters)
                if (!(info.Editor is CheckEdit) && Accepts(info))
                    info.Parameter.Value = ((BaseEdit)info.Editor).EditValue;
            report?.RaiseParametersRequestSubmit(new ParametersRequestEventArgs(parameters.ToArray()));
        }

        /// <summary>Whether the parameter's type reads the editor's value ("abc" is no number); one it refuses is not stored.</summary>
        private static bool Accepts(ParameterInfo info)
        {
            try
            {
                new Parameter { Type = info.Parameter.Type }.Value = ((BaseEdit)info.Editor).EditValue;
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex.InnerException is FormatException || ex.InnerException is OverflowException)
            {
                return false;
            }
        }

        /// <summary>The editor for a parameter's type.</summary>
        internal static Control CreateEditor(Parameter parameter)
        {
            var type = parameter.Type;
            if (type == typeof(bool)) return new CheckEdit();
            if (type == typeof(DateTime)) return new DateEdit();
            if (type.IsEnum)
            {
                var combo = new ImageComboBoxEdit();
                // An alias (Diario = Diaria) is the same value: one item.
                foreach (var value in Enum.GetValues(type).Cast<object>().Distinct()) combo.Properties.Items.Add(new ImageComboBoxItem(value.ToString(), value, -1));
                return combo;
            }
            return new TextEdit();
        }
    }
}
