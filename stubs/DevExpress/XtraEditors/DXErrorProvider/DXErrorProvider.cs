// Stand-in for DevExpress XtraEditors.DXErrorProvider: DXErrorProvider, error icons beside controls, over ErrorProvider.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : ErrorProvider
    {
        private readonly HashSet<Control> withErrors = new HashSet<Control>();
        private ErrorBlinkStyle blinkStyle;

        /// <summary>The icons stand still, as DevExpress draws them (Mono's blinking leaves them hidden).</summary>
        public DXErrorProvider()
        {
            base.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
        }

        public DXErrorProvider(IContainer container)
            : base(container)
        {
            base.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
        }

        /// <summary>Whether any control has an error text set.</summary>
        public bool HasErrors => withErrors.Count > 0;

        public bool BlinkingEnabled { get; set; }

        public ErrorProviderFocusVisiblePreference FocusVisiblePreference { get; set; }

        public new ErrorBlinkStyle BlinkStyle
        {
            get { return blinkStyle; }
            set
            {
                blinkStyle = value;
                base.BlinkStyle = value == ErrorBlinkStyle.AlwaysBlink ? System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink
                    : value == ErrorBlinkStyle.NeverBlink ? System.Windows.Forms.ErrorBlinkStyle.NeverBlink : System.Windows.Forms.ErrorBlinkStyle.BlinkIfDifferentError;
            }
        }

        public new void SetError(Control control, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                withErrors.Remove(control);
            }
            else
            {
                withErrors.Add(control);
            }
            base.SetError(control, value);
        }

        /// <summary>Whether a control's error icon is hidden; the icon always shows here.</summary>
        public void SetSuppressErrorDisplay(Control control, bool suppress)
        {
        }
    }
}
