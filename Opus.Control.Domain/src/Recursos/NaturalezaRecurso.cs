/*
 * Describes a resource nature: a resource type, an optional catalog resource and an alias. The
 * type can be read and written either as the enum or as its text label, and Recurso.Naturaleza
 * only accepts a nature whose Tipo equals the resource's own type.
 */
using JalreRex.Commons.Localization;
using JalreRex.Domain;

namespace Opus.Control.Domain.Recursos
{
    public class NaturalezaRecurso : Entity
    {
        private TipoRecurso tipoRecurso;// tipo de recurso por el cual se pueden escoger las naturalezas  (M,Q,H,S,MO)
        private Recurso catalogo;
        private string alias;

        public NaturalezaRecurso()
        {
        }

        public NaturalezaRecurso(TipoRecurso tipoRecurso)
        {
            this.tipoRecurso = tipoRecurso;
        }

        public virtual Recurso Catalogo
        {
            get { return catalogo; }
            set { catalogo = value; }
        }

        public virtual string Alias
        {
            get { return alias; }
            set { alias = value; }
        }

        public virtual TipoRecurso Tipo
        {
            get { return tipoRecurso; }
            set { tipoRecurso = value; }
        }

        /// <summary>
        /// This is a second view of the same tipoRecurso field, so writing the label replaces the
        /// enum value. EnumHelper converts between the enum and its name in both directions.
        /// </summary>
        public virtual string EtiquetaTipoRecurso
        {
            get { return EnumHelper.GetName(tipoRecurso); }
            set { this.tipoRecurso = EnumHelper.GetValue<TipoRecurso>(value); }
        }
    }
}
