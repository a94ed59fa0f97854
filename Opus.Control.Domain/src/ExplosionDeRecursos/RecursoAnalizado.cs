/*
 * Holds one analysed resource line of a resource breakdown. Its quantities, unit cost, unit,
 * family, percentage data, weight and labour pay figures each sit behind a virtual property over a
 * private field. Three read-only properties compute their values from this state and the attached
 * Recurso on every read, and nothing is cached. A line can hold child lines of the same type along
 * with its budget row and structure level, so lines can form a tree. No setter validates its
 * input, so callers decide what values are meaningful.
 */
using JalreRex.Domain;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.Recursos;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Opus.Control.Domain.ExplosionDeRecursos
{
    /// <summary>
    /// One resource line in a resource breakdown, with its quantity, cost, unit, family and labour
    /// wage figures.
    /// </summary>
    public class RecursoAnalizado : EntidadDesglosable
    {
        /// <summary>
        /// Only Cantidad feeds the two labour totals below; CantidadEnMatriz is stored but no
        /// computation in this class reads it.
        /// </summary>
        private decimal _cantidad;
        private decimal _cantidadEnMatriz;
        private decimal _costoUnitario;
        /// <summary>
        /// Only the Total property reads or writes this field, and nothing here recomputes it from
        /// Cantidad or CostoUnitario.
        /// </summary>
        private decimal _totalSalario;
        private UnidadMedida _unidad;
        private TipoUnidadMedida _tipoUnidad;
        /// <summary>
        /// EsPorcentaje and _porcentajeParticipacion are stored independently; nothing here keeps
        /// them consistent with each other.
        /// </summary>
        private bool _esPorcentaje;
        private decimal _porcentajeParticipacion;
        private Familia _familia;
        private Recurso _recurso;
        private decimal _peso;
        private decimal _salarioDestajoMaximoPagable;

        /// <summary>
        /// Every accessor in the class is marked NoInlining, so the JIT keeps each one as a real
        /// call rather than inlining it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RecursoAnalizado()
        {
        }

        /// <summary>
        /// Multiplies into both TotalDestajoMaximo and TotalSalarioBase, so changing it changes
        /// both totals on their next read.
        /// </summary>
        public virtual decimal Cantidad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._cantidad;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._cantidad = value;
            }
        }

        public virtual decimal CantidadEnMatriz
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._cantidadEnMatriz;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._cantidadEnMatriz = value;
            }
        }

        /// <summary>
        /// Stored as given; no total in this class multiplies it by Cantidad.
        /// </summary>
        public virtual decimal CostoUnitario
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._costoUnitario;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._costoUnitario = value;
            }
        }

        public virtual bool EsPorcentaje
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._esPorcentaje;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._esPorcentaje = value;
            }
        }

        public virtual Familia Familia
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._familia;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._familia = value;
            }
        }

        public virtual decimal PorcentajeParticipacion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._porcentajeParticipacion;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._porcentajeParticipacion = value;
            }
        }

        public virtual decimal Peso
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._peso;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._peso = value;
            }
        }

        /// <summary>
        /// The derived totals and Administrable read this resource live on each access, so swapping
        /// it changes their results immediately.
        /// </summary>
        public virtual Recurso Recurso
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._recurso;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._recurso = value;
            }
        }

        /// <summary>
        /// Is the per-unit rate for TotalDestajoMaximo, and applies only while the resource is
        /// labour.
        /// </summary>
        public virtual decimal SalarioDestajoMaximoPagable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._salarioDestajoMaximoPagable;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._salarioDestajoMaximoPagable = value;
            }
        }

        /// <summary>
        /// Set separately from Unidad; nothing here derives one from the other.
        /// </summary>
        public virtual TipoUnidadMedida TipoUnidad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._tipoUnidad;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._tipoUnidad = value;
            }
        }

        /// <summary>
        /// Total reads and writes the _totalSalario field.
        /// </summary>
        public virtual decimal Total
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._totalSalario;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._totalSalario = value;
            }
        }

        /// <summary>
        /// Recurso must be set before reading this; a null Recurso throws here, unlike
        /// Administrable. Only Mano_de_obra resources give a non-zero value: Cantidad 10 and
        /// SalarioDestajoMaximoPagable 3 give 30.
        /// </summary>
        public virtual decimal TotalDestajoMaximo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.Recurso.TipoRecurso == TipoRecurso.Mano_de_obra)
                {
                    // Decimal multiplication with no sign check, so a negative quantity or rate
                    // gives a negative total, and a product too large for decimal throws
                    // OverflowException.
                    return (this.Cantidad * this.SalarioDestajoMaximoPagable);
                }
                return 0M;
            }
        }

        /// <summary>
        /// Recurso must be set before reading this. Only Mano_de_obra resources count, priced at
        /// the resource's SalarioBase: Cantidad 10 and SalarioBase 2.5 give 25.
        /// </summary>
        public virtual decimal TotalSalarioBase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.Recurso.TipoRecurso == TipoRecurso.Mano_de_obra)
                {
                    // SalarioBase comes from the resource, not from this line, so two lines
                    // sharing one Recurso use the same base rate.
                    return (this.Cantidad * this.Recurso.SalarioBase);
                }
                return 0M;
            }
        }

        public virtual UnidadMedida Unidad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._unidad;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._unidad = value;
            }
        }

        /// <summary>
        /// Read-only and derived, so it can't be set on the line itself; change it through the
        /// resource.
        /// </summary>
        public virtual bool Administrable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // With no Recurso the line is treated as not administrable, so this getter never
                // throws for a missing resource.
                if (this.Recurso == null)
                {
                    return false;
                }
                // Otherwise the resource's flag is passed through unchanged.
                return this.Recurso.Administrable;
            }
        }

        /// <summary>
        /// Budget row and level of the line, the lines it breaks into, and whether the explosion
        /// keeps only those of them that stand as price units.
        /// </summary>
        public virtual int NumeroFila { get; set; }

        public virtual int NivelEstructura { get; set; }

        /// <summary>
        /// Self-referencing child lines; an auto-property, so it is null until assigned, and
        /// nothing in this class reads or sums it.
        /// </summary>
        public virtual IEnumerable<RecursoAnalizado> Cantidades { get; set; }

        /// <summary>
        /// Defaults to false until set; nothing in this class reads it.
        /// </summary>
        public virtual bool ExplotarPU { get; set; }
    }
}
