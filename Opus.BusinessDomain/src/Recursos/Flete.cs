/*
 * A Recurso created with the Flete type, whose constructor marks its composition as simple.
 */
namespace Opus.BusinessDomain.Recursos
{
    public class Flete : Recurso
    {
        #region [ CONSTRUCTORES ]

        public Flete()
            : base(TipoDeRecurso.Flete)
        {
            Composicion = ComposicionDeRecurso.Simple;
        }

        #endregion
    }
}
