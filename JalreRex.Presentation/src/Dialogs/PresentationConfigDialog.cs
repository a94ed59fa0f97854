/*
 * Defines a DevExpress dialog form with no minimize or maximize buttons, whose caption, double
 * buffering and 501 by 573 client size are set by InitializeComponent when the constructor runs.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using JalreRex.Commons;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JalreRex.Presentation.Dialogs
{
    public class PresentationConfigDialog : XtraForm
    {
        private IContainer components;

        public PresentationConfigDialog()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The component container is released only on managed disposal and only when it is not
            // null, and the base form cleanup runs either way.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PresentationConfigDialog
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(501, 573);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PresentationConfigDialog";
            this.Text = "Definir Columnas";
            this.ResumeLayout(false);
        }

        #endregion

    }
}
