/*
 * Pairs a Recurso with a supplied quantity, a cap quantity and a Perseguido flag, next to
 * descriptive and cost values. Only Recurso, Clave, Descripcion, CantidadSuministrada,
 * CantidadTope and Perseguido can be set. The remaining get-only properties have nothing assigning
 * them here.
 */
using JalreRex.Commons.Localization;
using JalreRex.Domain;
using NHibernate.Validator;
using Opus.Control.Domain.ExplosionDeRecursos;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Domain.Bodega {
    public class RecursoPerseguido : Entity {

        public RecursoPerseguido(RecursoAnalizado explotado) {

        }
        /// <summary>
        /// No parameterless constructor is declared, so every instance has to be built through one
        /// of these two overloads.
        /// </summary>
        public RecursoPerseguido(Recurso recurso, decimal cantidad) {

        }

        public Recurso Recurso { get; set;}
        public decimal CantidadSuministrada { get; set; }
        /// <summary>
        /// Defaults to true. Administrable also starts as true and has no setter, so it stays true
        /// unless a subclass overrides it.
        /// </summary>
        public bool Perseguido { get; set; } = true;

        public int RecursoId { get { return default(int); } }
        public override string Clave { get; set;}
        public override string Descripcion { get; set;}
        public virtual string Unidad { get;}
        public virtual decimal CostoUnitario { get;}
        public virtual decimal Total { get;}
        public virtual decimal TotalPerseguido { get;}
        public virtual TipoRecurso Tipo { get;}
        public virtual decimal CantidadTope { get; set; }
        public virtual bool Administrable { get; } = true;
    }

}
