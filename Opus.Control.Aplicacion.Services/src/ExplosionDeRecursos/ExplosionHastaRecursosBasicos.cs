/*
 * Walks a tree of resource components down to basic resources and hands each basic resource, with
 * its multiplied quantities, to an accumulator. Explosionar starts at one component.
 * ExplotarRecurso either accumulates a basic resource or, for a composite, calls ExplotarMatriz,
 * which recurses into every child row whose PadreId is that resource. Both lookups read the
 * component and resource lists given to the constructor. Results land in the dictionary passed
 * down, which is RecursosAcumulados when the walk starts from Explosionar.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Opus.Control.Aplicacion.Services.ExplosionDeRecursos.Interfaces;
using Opus.Control.Domain.Comunes;
using Opus.Control.Domain.ExplosionDeRecursos;
using Opus.Control.Domain.Recursos;

namespace Opus.Control.Aplicacion.Services.ExplosionDeRecursos
{
    public class ExplosionHastaRecursosBasicos<TRecurso> where TRecurso : RecursoAnalizado
    {
        #region Attributes

        /// <summary>
        /// A flat list of parent-child rows; the children of a resource are the rows whose PadreId
        /// equals its Id.
        /// </summary>
        IList<VistaComponenteRecurso> componentes;
        IList<Recurso> recursos;
        IAcumuladorDeRecursos<TRecurso> acm;

        #endregion Attributes

        #region Public Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExplosionHastaRecursosBasicos(IAcumuladorDeRecursos<TRecurso> acumuladorDeRecursos, IList<VistaComponenteRecurso> componentes, IList<Recurso> recursos)
        {
            this.AcumuladorDeRecursos = acumuladorDeRecursos;
            this.componentes = componentes;
            this.recursos = recursos;
        }

        public IAcumuladorDeRecursos<TRecurso> AcumuladorDeRecursos
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.acm;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this.acm = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExplotarMatriz(int idPadre, decimal cantidadEnRenglonPrecioUnitario, decimal cantidadAcumuladaAgrupadores, decimal cantidadAcumuladaEnMatrices, Dictionary<int, TRecurso> recursosAcumulados, decimal fsi)
        {
            var listaComponentes = this.componentes.Where(c => c.PadreId == idPadre).ToList();
            decimal cantidadEnAgrupadores;

            foreach (VistaComponenteRecurso componente in listaComponentes)
            {
                // A child whose resource is missing is skipped; SingleOrDefault throws if two
                // resources share the Id.
                var recurso = this.recursos.SingleOrDefault(r => r.Id == componente.RecursoId);

                if(recurso == null)
                    continue;
                
                // The grouping quantity grows only through composite children; because Explosionar
                // starts it at 0, it stays 0 at every level on that path.
                if (recurso.Composicion == Composicion.Compuesto)
                    cantidadEnAgrupadores = cantidadAcumuladaAgrupadores * componente.Cantidad;

                else
                    cantidadEnAgrupadores = 0;

                // The line quantity is multiplied by each level's component quantity, while the
                // local quantity is just this component's own.
                this.ExplotarRecurso(componente.RecursoId,
                                     cantidadEnRenglonPrecioUnitario * componente.Cantidad,
                                     componente.Cantidad,
                                     cantidadAcumuladaEnMatrices,
                                     cantidadEnAgrupadores,
                                     componente.CostoPlaneacion,
                                     componente.Total,
                                     recursosAcumulados,
                                     fsi) ;
            }
        }

        /// <summary>
        /// Explodes one component of a price unit into RecursosAcumulados.
        /// </summary>
        public virtual void Explosionar(VistaComponenteRecurso componente)
        {
            // Starts with an accumulated matrix factor of 1 and FSI of 1. Example: 2 units of
            // composite A whose basic child B has quantity 3. A raises the matrix factor to 2,
            // then B is accumulated with line quantity 6, local quantity 3 and matrix quantity 2 ×
            // 3 = 6.
            this.ExplotarRecurso(componente.RecursoId, componente.Cantidad, componente.Cantidad, 1M, 0M,
                                 componente.CostoPlaneacion, componente.Total, this.RecursosAcumulados, 1M);
        }

        public Dictionary<int, TRecurso> RecursosAcumulados { get; } = new Dictionary<int, TRecurso>();

        #endregion Public Methods

        #region Internal Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExplotarRecurso(int recursoId,
                                     decimal cantidadEnRenglonPrecioUnitario,
                                     decimal cantidadEnMatrizLocal,
                                     decimal cantidadAcumuladaEnMatrices,
                                     decimal cantidadEnAgrupadores,
                                     decimal costoUnitario,
                                     decimal montoTotal,
                                     Dictionary<int, TRecurso> recursosAcumulados,
                                     decimal fsi)
        {
            var recurso = this.recursos.SingleOrDefault(r => r.Id == recursoId);
            if (recurso == null)
                return;

            // Recursion stops only at non-composite resources, so a composite that is its own
            // ancestor in the component rows would recurse without end.
            if (recurso.Composicion != Composicion.Compuesto)
            {
                decimal cantidadEnMatriz = cantidadEnRenglonPrecioUnitario;
                decimal cantidadAcumuladaPorMatricesLocal = cantidadAcumuladaEnMatrices * cantidadEnMatrizLocal;

                this.AcumuladorDeRecursos.Acumular(recurso, cantidadEnMatriz, cantidadEnMatrizLocal, cantidadAcumuladaPorMatricesLocal, cantidadEnAgrupadores, costoUnitario, montoTotal, recursosAcumulados, fsi);
            }
            else
            {
                cantidadAcumuladaEnMatrices *= cantidadEnMatrizLocal;

                this.ExplotarMatriz(recursoId, cantidadEnRenglonPrecioUnitario, cantidadEnAgrupadores, cantidadAcumuladaEnMatrices, recursosAcumulados, fsi);
            }
        }

        #endregion Internal Methods
    }
}
