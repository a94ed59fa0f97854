/*
 * Warns the user with a modal message box, then clears CuentaEDCId on every PlanDeEjecucion row
 * whose Tipo is not 2, and finally calls the base Update. The message box blocks until OK is
 * pressed, so the data change waits for the user.
 */
using System.Data;
using System.Data.SqlClient;
using JalreRex.DataBaseUpdate;
using DevExpress.XtraEditors;

namespace Opus.Control.DataBaseUpdate
{
    public class Strategy_3_0_0_27 : BasicUpdateStrategy
    {
        public override void Update(string version)
        {
            XtraMessageBox.Show("Se acutalizará la estructura de trabajos, " +
                                  "se eliminará la estructura de costos de los agrupadores.",
                                  "OPUS CONTROL INTEGRAL",
                                  System.Windows.Forms.MessageBoxButtons.OK,
                                  System.Windows.Forms.MessageBoxIcon.Asterisk);

            string cmdText = "UPDATE PlanDeEjecucion SET  CuentaEDCId = null WHERE Tipo <> 2"; //Que elimine la estructura de costos de los agrupadores
            
            // The inherited connection may arrive closed, and ExecuteNonQuery needs an open
            // connection.
            if (this.connection.State != ConnectionState.Open)
            {
                this.connection.Open();
            }
            
            SqlCommand command = new SqlCommand(cmdText, this.connection);
            command.ExecuteNonQuery();
            // The base Update runs only after the data change has succeeded.
            base.Update(version);
        }

    }
}
