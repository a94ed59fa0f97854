using System.Windows.Forms;

namespace JalreRex.Commons
{
    /// <summary>
    /// Specializes the base exception dialog: each constructor runs its own InitializeComponent to
    /// relabel the header and button, then sets TipoDeEvento to "Error".
    /// </summary>
    public class ExceptionHandledMessageDialog : ExceptionMessageDialog
    {
        public ExceptionHandledMessageDialog()
        {
            InitializeComponent();
            TipoDeEvento = "Error";
        }

        public ExceptionHandledMessageDialog(string msgError, string logError)
            : base(msgError, logError)
        {
            InitializeComponent();
            TipoDeEvento = "Error";
        }

        public ExceptionHandledMessageDialog(string msgOperacion, string msgError, string logError)
            : base(msgOperacion, msgError, logError) 
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so the operation message replaces the designer's
            // default header text rather than being overwritten by it.
            textEditEtiqueta.Text = msgOperacion;
            TipoDeEvento = "Error";
        }

        /// <summary>
        /// Creates the dialog, shows it modally with details expanded, disposes it on return and
        /// passes back the user's DialogResult.
        /// </summary>
        public static DialogResult Mostrar(string mensaje, string excepcion)
        {
            using (ExceptionHandledMessageDialog dlg = new ExceptionHandledMessageDialog(mensaje, excepcion))
            {
                dlg.ShowDetails = true;
                return dlg.ShowDialog(); 
            }
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// The designer container is released only when disposing is true, then the base dialog
        /// releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // textEditEtiqueta
            //
            this.textEditEtiqueta.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.textEditEtiqueta.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.textEditEtiqueta.Size = new System.Drawing.Size(527, 13);
            this.textEditEtiqueta.Text = "Ocurrió el siguiente error al realizar la operación:";
            //
            // buttonAbort
            //
            this.buttonAbort.Location = new System.Drawing.Point(446, 6);
            this.buttonAbort.Text = "Continuar";
            //
            // ExceptionHandledMessageDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(533, 172);
            this.Name = "ExceptionHandledMessageDialog";
            this.Text = "Microsoft® Visual Studio® 2010 - Excepción";
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
