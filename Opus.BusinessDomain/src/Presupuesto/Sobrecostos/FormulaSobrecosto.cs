/*
 * Pairs a name with a formula text. The parameterless constructor leaves both null until they are
 * set.
 */
namespace Opus.BusinessDomain.Presupuesto.Sobrecostos
{
    public class FormulaSobrecosto
    {
        public FormulaSobrecosto()
        {
        }

        public FormulaSobrecosto(string nombre, string formula)
        {
            Nombre = nombre;
            Formula = formula;
        }

        public string Nombre { get; set; }
        public string Formula { get; set; }
    }
}
