using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Opus.Modulo1.DatabaseUpdate
{
    /// <summary>
    /// Clase encargada de mostrar un mensaje informativo o uno de decision.
    /// Funcionamiento, cuando se muestra un mensaje informativo, el boton de no no se muestra y el de si muestra OK.
    /// </summary>
    public partial class NotificacionDialog : XtraForm
    {
        public NotificacionDialog()
        {
            InitializeComponent();
        }

        public System.Windows.Forms.DialogResult MostrarDialogo(string mensaje, bool canUpdate)
        {
            Mensaje.Text = mensaje;
            // In notice mode the No button is hidden and Si reads OK; it still returns
            // DialogResult.Yes.
            if (!canUpdate) {
                buttonNo.Visible = false;
                buttonSi.Text = "OK";
            }
            return ShowDialog();
        }
    }
}
