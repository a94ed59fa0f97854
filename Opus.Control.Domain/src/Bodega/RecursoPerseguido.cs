/*
 * Tracks one resource against a cap quantity, exposing the resource's key, description, unit,
 * planning cost and type through read-through properties. The cap can come from a RecursoAnalizado
 * or be passed directly. Only the RecursoAnalizado constructor sets Perseguido, and only when the
 * resource is Administrable. Both totals are recomputed on every read from the resource's current
 * CostoPlaneacion.
 */
#region Using

using JalreRex.Domain;
using Opus.Control.Domain.ExplosionDeRecursos;
using Opus.Control.Domain.Recursos;
using System;
using System.ComponentModel.DataAnnotations;

#endregion

namespace Opus.Control.Domain.Bodega
{
    public class RecursoPerseguido : Entity
    {
        #region Atributos

        private Recurso recurso;
        /// <summary>
        /// Holds the last computed Total, which is returned as is, 0 if never computed, when
        /// recurso is null.
        /// </summary>
        private decimal total;
        private decimal cantidadSuministrada;
        private bool perseguido;
        private decimal cantidadTope;

        #endregion Atributos
        
        #region Constructor

        /// <summary>
        /// Inicializa la instancia de <see cref="RecursoPerseguido"/>.
        /// </summary>
        public RecursoPerseguido(RecursoAnalizado explotado)
        {
            // explotado and its Recurso must be non-null, because Administrable is read right
            // after.
            recurso = explotado.Recurso;
            CantidadTope = explotado.Cantidad;
            if (recurso.Administrable)
            {
                Perseguido = true;
            }
        }

        /// <summary>
        /// Leaves Perseguido false whatever the resource's Administrable flag is.
        /// </summary>
        public RecursoPerseguido(Recurso recurso, decimal cantidad)
        {
            this.recurso = recurso;
            CantidadTope = cantidad;
        }

        #endregion Constructor

        #region Propiedades publicas
        public Recurso Recurso
        {
            get { return recurso; }
            set { recurso = value; }
        }

        public decimal CantidadSuministrada
        {
            get { return cantidadSuministrada; }
            set { cantidadSuministrada = value; }
        }

        public bool Perseguido
        {
            get { return perseguido; }
            set { perseguido = value; }
        }

        public int RecursoId
        {
            // No null check here, unlike Clave and Descripcion, so a null recurso throws on
            // access.
            get { return recurso.Id; }
        }

        public override string Clave
        {
            get
            {
                if (recurso != null) return recurso.Clave;
                return string.Empty;
            }
            // Assignments are discarded; the key always comes from the resource.
            set { }
        }

        public override string Descripcion
        {
            get
            {
                if (recurso != null) return recurso.Descripcion;
                return string.Empty;
            }
            set { }
        }

        public virtual string Unidad
        {
            get { return recurso.ClaveUnidad; }
        }

        public virtual decimal CostoUnitario
        {
            get { return recurso.CostoPlaneacion; }
        }

        public virtual decimal Total
        {
            get
            {
                // For example, CantidadTope 10 at CostoPlaneacion 2.5 gives 25.
                if (recurso != null)
                    total = CantidadTope * CostoUnitario;
                return total;
            }
        }

        public virtual decimal TotalPerseguido
        {
            get
            {
                if (recurso != null)
                    return CantidadSuministrada * CostoUnitario;
                return 0;
            }
        }

        public virtual TipoRecurso Tipo
        {
            get { return recurso.TipoRecurso; }
        }

        public virtual decimal CantidadTope
        {
            get { return cantidadTope; }
            set { cantidadTope = value; }
        }

        public virtual Boolean Administrable
        {
            get
            {
                // Reports false instead of throwing when no resource is attached.
                if (Recurso == null) return false;
                return Recurso.Administrable;
            }
        }
        #endregion Propiedades publicas
    }
}
