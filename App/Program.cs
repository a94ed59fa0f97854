using System;
using System.Configuration;
using System.Windows.Forms;
using CatalogoGeneral.Utils;
using Castle.Windsor;
using Jalrerex.Container;
using JalreRex.Windows;

/// <summary>
/// Arranque de la ventana principal. El contenedor se configura desde la sección &lt;castle&gt;
/// del archivo de configuración del programa.
/// </summary>
public static class Program
{
    public static IWindsorContainer Container
    {
        get { return IocContainer.Instance.GetContainer(); }
    }

    [STAThread]
    public static void Main()
    {
        // La llave con que se cifran las credenciales y los parámetros es la de esta instalación.
        EncryptionService.Key = ConfigurationManager.AppSettings["EncryptionServiceKey"];
        EncryptionService.IV = ConfigurationManager.AppSettings["EncryptionServiceIV"];
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        // Como en el arranque de 037: una excepción que termina un clic se muestra y el programa sigue.
        Application.ThreadException += (sender, e) => DevExpress.XtraEditors.XtraMessageBox.Show(e.Exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        Application.Run(new MainForm(Container));
    }
}
