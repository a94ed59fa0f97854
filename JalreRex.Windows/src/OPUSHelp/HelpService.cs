namespace JalreRex.Windows.OPUSHelp
{
    using System.Windows.Forms;

    /// <summary>
    /// Muestra los temas del archivo de ayuda de la aplicación.
    /// </summary>
    public class HelpService
    {
        public HelpService(string helpFile)
        {
            HelpFile = helpFile;
        }

        public string HelpFile { get; }

        /// <summary>
        /// Abre la ayuda en el tema con la palabra clave dada.
        /// </summary>
        public void ShowRelatedHelpTopic(string topic)
        {
            Help.ShowHelp(Form.ActiveForm, HelpFile, HelpNavigator.KeywordIndex, topic);
        }
    }
}
