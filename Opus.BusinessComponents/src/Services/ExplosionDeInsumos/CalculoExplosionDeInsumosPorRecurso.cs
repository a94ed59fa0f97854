/*
 * Expands root resources into their component lines. For each root worth estimating, it looks up
 * that root's components and child resources in the lists the caller sets, then either merges each
 * component into an existing explosion line on the parent or creates a new one. Children with no
 * explosion lines of their own are treated as hourly-cost resources: their labor children become
 * synthetic components and go back through the same merge step. Merging takes one of three paths
 * (fixed explosion quantity, percentage, or plain quantity), and each path first searches for a
 * line whose quantities lie within 8 of the computed ones. All quantities pass through the shared
 * rounding helper with TipoDeCalculo.Estimacion, and the four input lists must be set before
 * Ejecutar runs.
 */
using Opus.BusinessDomain.ExplosionDeInsumos;
using Opus.BusinessDomain.ExplosionDeInsumos.DTOS;
using Opus.BusinessDomain.ExplosionDeInsumos.Interfaces;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;
using System;
using System.Collections.Generic;

using System.Linq;

namespace Opus.BusinessComponents.Services.ExplosionDeInsumos {
    /// <summary>
    /// Runs over roots of type TRecursosRaiz. Children, components and hourly-cost rows are looked
    /// up by oid in the flat lists below rather than reached from the roots themselves.
    /// </summary>
    internal class CalculoExplosionDeInsumosPorRecurso<TRecursosRaiz>  where TRecursosRaiz : IRecursoExplosionable {
        /// <summary>
        /// Rounding helper; every quantity written to a line passes through its Redondear with
        /// TipoDeCalculo.Estimacion.
        /// </summary>
        private CalculosDecimalesInfo decInfo;
        private ParametrosDeExplosionArgs Parametros;
        private ConfiguracionExplosion configuracionExplosion;
        /// <summary>
        /// Passed to every line creation and AgregarRecurso call so that new lines receive
        /// identities.
        /// </summary>
        private GeneradorDeIdentidades genIdentity;

        /// <summary>
        /// Compared with PadreDeExplosionOid in DebeExplotar; no member of this class assigns it,
        /// so it keeps the int default of 0.
        /// </summary>
        private int idCargoFijo;
        /// <summary>
        /// When true, DebeExplotar admits labor and hourly-cost roots regardless of their explosion
        /// parent.
        /// </summary>
        private bool AplicaRendimientos { get; set; }

        /// <summary>
        /// These lists are only read through protected getters, so the caller fills them through
        /// the setters before Ejecutar; a null list throws once the LINQ queries run.
        /// </summary>
        public IList<TRecursosRaiz> RecursosRaiz { protected get; set; }
        public IList<Recurso> RecursosHijos { protected get; set; }
        /// <summary>
        /// Componentes also grows during the run, because CreaNuevoComponente appends synthetic
        /// components to it.
        /// </summary>
        public IList<ComponenteParaExplosion> Componentes { protected get; set; }
        public IList<CostoHorarioParaExplosion> CostosHorario { protected get; set; }

        public CalculoExplosionDeInsumosPorRecurso(ParametrosDeExplosionArgs parametrosDeExplosionArgs,
                                                   ConfiguracionExplosion configuracionExplosion,
                                                   bool aplicaRendimientos,
                                                   CalculosDecimalesInfo decInfo,
                                                   GeneradorDeIdentidades genIdentity) {
            Parametros = parametrosDeExplosionArgs;
            this.configuracionExplosion = configuracionExplosion;
            this.AplicaRendimientos = aplicaRendimientos;
            this.decInfo = decInfo;
            this.genIdentity = genIdentity;
        }

        /// <summary>
        /// Roots with TotalAEstimar of 0 are skipped before the type and selection filter is
        /// evaluated.
        /// </summary>
        public void Ejecutar() {
            foreach (var row in RecursosRaiz) {
                if (row.TotalAEstimar != 0 && DebeExplotar(row)) {
                    ExplotarRecurso(row);
                }
            }
        }

        protected void ExplotarRecurso(IRecursoExplosionable recurso) {
            // ToList takes a snapshot because CreaComponentesCostoHorario can append to
            // Componentes inside this loop; for a List, enumerating the live Where while it
            // changes would throw.
            var componentesDelRecurso = Componentes.Where(c => c.RecursoPadreOid == recurso.RecursoOid.ToInt()).ToList();
            foreach (var componente in componentesDelRecurso) {
                // First throws InvalidOperationException when a component names a child that is
                // absent from RecursosHijos.
                var recursoDeComponente = RecursosHijos.Where(r => r.RecursoOid == componente.RecursoHijoOid).First();

                // A child that already carries explosion lines is merged as a component. Otherwise
                // it is expanded through its hourly-cost rows, and a component with Cantidad 0
                // contributes nothing on that path.
                if (recursoDeComponente.LineasDetalle.Where(ch => ch is DetalleExplosionRecurso).Count() > 0) {
                    AcumulaComponente(recurso, componente, recursoDeComponente);
                } else {
                    if (componente.Cantidad != 0) {
                        CreaComponentesCostoHorario(recursoDeComponente);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the merge path from the component: a nonzero CantidadExplosion wins over a
        /// nonzero PorcentajeCantidadExplosion, and when both are zero the plain quantity path
        /// runs.
        /// </summary>
        private void AcumulaComponente(IRecursoExplosionable recursoPadre,
                                       ComponenteParaExplosion componente,
                                       IRecursoExplosionable recursoHijo) {

            if (componente.CantidadExplosion != 0) {
                AcumulaComponenteEnExplosion(recursoPadre, recursoHijo,
                                             componente.Cantidad, componente.CantidadExplosion, componente.Rendimiento,
                                             decInfo, genIdentity);
            } else if (componente.PorcentajeCantidadExplosion != 0) {
                AcumulaComponentePorcentajeEnExplosion(recursoPadre, recursoHijo,
                                                 componente.Cantidad, componente.PorcentajeCantidadExplosion, componente.Rendimiento,
                                                 decInfo, genIdentity);
            } else {
                AcumulaExplosionDeComponente(recursoPadre, componente, recursoHijo);
            }
        }

        public void AcumulaComponenteEnExplosion(IRecursoExplosionable recursoPadre, IRecursoExplosionable recursoHijo,
                                                 decimal cantidadDetalle, decimal cantidadDetalleExplo, 
                                                 decimal rendimiento, CalculosDecimalesInfo decInfo, GeneradorDeIdentidades genIdentity) {
            // A line matches when it has a full assignment chain, belongs to this child, has
            // Cantidad within 8 of the scaled quantity and CantidadExplosion within 8 of the given
            // one, and carries no percentage. For example, Cantidad 2, rendimiento 1.5 and
            // TandaDesde 4 give a target of 12, so a stored 5 still matches but 4 does not.
            var detalle = recursoPadre.LineasDetalle.
            Where(c => c.Asignacion != null && c.Asignacion.Carga != null && c.Asignacion.Carga.TipoDeCarga != null).
            Where(c => c is DetalleExplosionRecurso).
            Where(c => c.Asignacion.Carga.RecursoId == recursoHijo.RecursoOid.ToInt() &&
                       Math.Abs(c.Cantidad - decInfo.Redondear(cantidadDetalle * rendimiento * recursoPadre.TandaDesde, TipoDeCalculo.Estimacion)) < 8 &&
                       Math.Abs(((DetalleExplosionRecurso)c).CantidadExplosion - cantidadDetalleExplo) < 8 &&
                       ((DetalleExplosionRecurso)c).PorcentajeCantidadExplosion == 0).
            FirstOrDefault();

            DetalleExplosionRecurso detalleExplosion;
            
            if (detalle == null) {
                detalleExplosion = recursoPadre.CreaDetalleDeExplosionIndirecto(recursoHijo, genIdentity, rendimiento);
                detalleExplosion.Cantidad = decInfo.Redondear(decInfo.Redondear(cantidadDetalle, TipoDeCalculo.Estimacion) * rendimiento * recursoPadre.TandaDesde, TipoDeCalculo.Estimacion);
            } else {
                detalleExplosion = (DetalleExplosionRecurso)detalle;

                // A reused line that was holding a rounded percentage becomes a pure
                // explosion-quantity line once the percentage and its flags are cleared.
                if (detalleExplosion.PorcentajeRedondeado) {
                    detalleExplosion.UsaCantidadExplosionYPorcentaje = false;
                    detalleExplosion.PorcentajeCantidadExplosion = 0;
                    detalleExplosion.PorcentajeRedondeado = false;
                }
            }

            // Runs for both branches, so a new line ends with the quantity rounded once from the
            // unrounded product, replacing the value set when the line was created above.
            detalleExplosion.Cantidad = decInfo.Redondear(cantidadDetalle * rendimiento * recursoPadre.TandaDesde, TipoDeCalculo.Estimacion);
            detalleExplosion.CantidadExplosion = cantidadDetalleExplo;
            detalleExplosion.Rendimiento = rendimiento;
        }

        public void AcumulaComponentePorcentajeEnExplosion(IRecursoExplosionable recursoPadre, IRecursoExplosionable recursoHijo,
                                                           decimal cantidadDetalle, decimal cantidadDetalleExplo,
                                                           decimal rendimiento, CalculosDecimalesInfo decInfo, GeneradorDeIdentidades genIdentity) {
            // This uses the same tolerance match as the fixed-quantity path, but against the
            // stored percentage, so a line that already carries this percentage is reused.
            var detalle = recursoPadre.LineasDetalle.
            Where(c => c.Asignacion != null && c.Asignacion.Carga != null && c.Asignacion.Carga.TipoDeCarga != null).
            Where(c => c is DetalleExplosionRecurso).
            Where(c => c.Asignacion.Carga.RecursoId == recursoHijo.RecursoOid.ToInt() &&
                       Math.Abs(c.Cantidad - decInfo.Redondear(cantidadDetalle * rendimiento * recursoPadre.TandaDesde, TipoDeCalculo.Estimacion)) < 8 &&
                       Math.Abs(((DetalleExplosionRecurso)c).PorcentajeCantidadExplosion - cantidadDetalleExplo) < 8).
            FirstOrDefault();

            DetalleExplosionRecurso detalleExplosion;

            // Unlike the fixed path, Cantidad is written only when the line is created; a reused
            // line keeps its quantity and takes only the new percentage.
            if (detalle == null) {
                detalleExplosion = recursoPadre.CreaDetalleDeExplosionPorcentaje(recursoHijo, genIdentity, rendimiento);
                detalleExplosion.Cantidad = decInfo.Redondear(decInfo.Redondear(cantidadDetalle, TipoDeCalculo.Estimacion) * rendimiento * recursoPadre.TandaDesde, TipoDeCalculo.Estimacion);
            } else {
                detalleExplosion = (DetalleExplosionRecurso)detalle;

                // Mirrors the fixed path: a reused line holding a rounded explosion quantity drops
                // it and becomes a percentage-only line.
                if (detalleExplosion.CantidadRedondeada) {
                    detalleExplosion.UsaCantidadExplosionYPorcentaje = false;
                    detalleExplosion.CantidadExplosion = 0;
                    detalleExplosion.CantidadRedondeada = false;
                }
            }

            detalleExplosion.PorcentajeCantidadExplosion = cantidadDetalleExplo;
            detalleExplosion.Rendimiento = rendimiento;

            // The finished line is handed to the parent's assignments together with CantidadPadre,
            // a step the fixed path does not take.
            recursoPadre.AsignacionesDeRecursos.FijarCantidadParaRecurso(recursoPadre.CantidadPadre, detalleExplosion);            
        }

        /// <summary>
        /// Unlike the other paths, the match keys on RecursoHijoId instead of the assignment's
        /// carga and compares the raw component quantity, with no rendimiento or TandaDesde
        /// scaling.
        /// </summary>
        private void AcumulaExplosionDeComponente(IRecursoExplosionable recursoPadre,
                                                  ComponenteParaExplosion componente, IRecursoExplosionable recursoHijo) {
            // Searches the parent for a plain line of this child, meaning one with neither an
            // explosion quantity nor a percentage, whose quantity is within 8 of the component's.
            var detalleExplosion = recursoPadre.LineasDetalle.
                                    Where(d => d is DetalleExplosionRecurso).
                                    Select(d => d as DetalleExplosionRecurso).
                                    Where(d => d.RecursoHijoId == recursoHijo.RecursoOid.ToInt() &&
                                               Math.Abs(d.Cantidad - componente.Cantidad) < 8 &&
                                               d.CantidadExplosion == 0 &&
                                               d.PorcentajeCantidadExplosion == 0).
                                    FirstOrDefault();
            
            if (detalleExplosion != null) {
                // A matched line marked Trabaja is not summed; the child's configurations are
                // updated instead.
                if (detalleExplosion.Trabaja) {
                    AcumulaExplosionDeComponenteEnPorcentaje(recursoPadre, componente, recursoHijo, detalleExplosion);
                } else {
                    // Otherwise quantities accumulate, each side rounded before the sum: a stored
                    // 3 and a component of 2 leave 5.
                    detalleExplosion.Cantidad = decInfo.Redondear(decInfo.Redondear(detalleExplosion.Cantidad, TipoDeCalculo.Estimacion) + 
                                                                  decInfo.Redondear(componente.Cantidad, TipoDeCalculo.Estimacion), TipoDeCalculo.Estimacion);
                }
            } else {
                var cantidad = componente.Cantidad;

                // A new hourly-cost child is always added with quantity 1, whatever the
                // component's Cantidad.
                if(recursoHijo.TipoDeRecurso == TipoDeRecurso.CostoHorario) {
                    cantidad = 1;
                }

                recursoPadre.AsignacionesDeRecursos.AgregarRecurso(recursoHijo, cantidad, genIdentity, configuracionExplosion);
            }
        }

        /// <summary>
        /// Finds a parent line for the child of an existing percentage line, skipping lines that
        /// already carry a percentage, were rounded by percentage, or have Aux_Modificado set.
        /// </summary>
        public void AcumulaDetalleExplosionPorcentajeEnExplosion(IRecursoExplosionable recursoPadre, DetalleExplosionRecurso detalleExplosion,
                                                                 decimal cantidad, decimal rendimiento, CalculosDecimalesInfo decInfo, GeneradorDeIdentidades genIdentity) {
            var detalle = recursoPadre.LineasDetalle.
                                    Where(d => d is DetalleExplosionRecurso).
                                    Select(d => d as DetalleExplosionRecurso).
                                    Where(d => d.Asignacion != null && d.Asignacion.Carga != null && d.Asignacion.Carga.TipoDeCarga != null).
                                    Where(d => d.Asignacion.Carga.RecursoId == detalleExplosion.RecursoHijoId &&
                                               Math.Abs(d.Cantidad - decInfo.Redondear(cantidad * rendimiento * recursoPadre.TandaDesde, TipoDeCalculo.Estimacion)) < 8 &&
                                               d.PorcentajeCantidadExplosion == 0 &&
                                               d.PorcentajeRedondeado == false &&
                                               d.Aux_Modificado == false).
                                    FirstOrDefault();

            DetalleExplosionRecurso detalleExplo;

            if (detalle == null) {
                detalleExplo = recursoPadre.CreaDetalleDeExplosionPorcentaje(detalleExplosion.RecursoHijo, genIdentity, rendimiento);
                // This path scales only by rendimiento, with no TandaDesde factor, and copies the
                // source line's percentage onto the new line.
                detalleExplo.Cantidad = decInfo.Redondear(decInfo.Redondear(cantidad, TipoDeCalculo.Estimacion) * rendimiento, TipoDeCalculo.Estimacion);
                detalleExplo.PorcentajeCantidadExplosion = detalleExplosion.PorcentajeCantidadExplosion;
            } else {
                // When a line is reused, only its Rendimiento changes; the percentage is applied
                // to the source line's child resource instead.
                detalleExplo = (DetalleExplosionRecurso)detalle;
                detalleExplosion.RecursoHijo.AplicaPorcentajeOVolumenLicitacion(rendimiento, detalleExplosion.PorcentajeCantidadExplosion);
            }

            detalleExplo.Rendimiento = rendimiento;

            // As in the percentage path, the line is then fixed against the parent's
            // CantidadPadre.
            recursoPadre.AsignacionesDeRecursos.FijarCantidadParaRecurso(recursoPadre.CantidadPadre, detalleExplo);
        }

        private void AcumulaExplosionDeComponenteEnPorcentaje(IRecursoExplosionable recursoPadre,
                                                              ComponenteParaExplosion componente, IRecursoExplosionable recursoHijo,
                                                              DetalleExplosionRecurso detalleExplosion) {
            // Every configuration for this child receives its own ValorPorcentaje together with
            // the matched line's percentage.
            var configuraciones = configuracionExplosion.Configuraciones.Where(c => c.RecursoHijo.RecursoOid == recursoHijo.RecursoOid);

            foreach (var config in configuraciones) {
                config.RecursoHijo.AplicaPorcentajeOVolumenLicitacion(config.ValorPorcentaje, detalleExplosion.PorcentajeCantidadExplosion);
            }
        }

        /// <summary>
        /// Works on the child's own lines rather than a parent's, and the search filters on no
        /// resource id.
        /// </summary>
        public void AcumulaRecursoEnExplosionDePorcentaje(DetalleExplosionRecurso componente, IRecursoExplosionable recursoHijo,
                                                          decimal cantidadDetalle, decimal cantidadDetalleExplo,
                                                          decimal rendimiento, CalculosDecimalesInfo decInfo, GeneradorDeIdentidades genIdentity) {

            // Matches against the rounded, unscaled inputs, while the values written below are
            // scaled by rendimiento and CantidadPadre.
            var detalleExplosion = recursoHijo.LineasDetalle.
                                    Where(d => d is DetalleExplosionRecurso).
                                    Select(d => d as DetalleExplosionRecurso).
                                    Where(d => Math.Abs(d.Cantidad - decInfo.Redondear(cantidadDetalle, TipoDeCalculo.Estimacion)) < 8 &&
                                               Math.Abs(d.CantidadExplosion - decInfo.Redondear(cantidadDetalleExplo, TipoDeCalculo.Estimacion)) < 8 &&
                                               d.PorcentajeCantidadExplosion == 0).
                                    FirstOrDefault();
            
            if (detalleExplosion != null) {
                // Both branches compute the same Cantidad; for example, cantidadDetalle 2,
                // rendimiento 1.5 and CantidadPadre 4 give 12.
                detalleExplosion.Cantidad = decInfo.Redondear(decInfo.Redondear(cantidadDetalle, TipoDeCalculo.Estimacion) * rendimiento          * recursoHijo.CantidadPadre, TipoDeCalculo.Estimacion);
            } else {
                detalleExplosion = recursoHijo.CreaDetalleDeExplosionIndirecto(componente.RecursoHijo, genIdentity, rendimiento);
                detalleExplosion.Cantidad = decInfo.Redondear(decInfo.Redondear(cantidadDetalle, TipoDeCalculo.Estimacion) * rendimiento * recursoHijo.CantidadPadre, TipoDeCalculo.Estimacion);
            }

            detalleExplosion.InicializarCantidadExplosion();
            // Adds to whatever InicializarCantidadExplosion leaves in place rather than assigning,
            // using the same scaling as Cantidad.
            detalleExplosion.CantidadExplosion += decInfo.Redondear(decInfo.Redondear(cantidadDetalleExplo, TipoDeCalculo.Estimacion) * rendimiento * recursoHijo.CantidadPadre, TipoDeCalculo.Estimacion);
            detalleExplosion.Rendimiento = rendimiento;
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, this is true when AplicaRendimientos is set or
        /// the type is neither labor nor hourly cost.
        /// </summary>
        private bool EsTipoAlQueAfectaRendimiento(TipoDeRecurso tipo) {
            return AplicaRendimientos || tipo != TipoDeRecurso.ManoObra && tipo != TipoDeRecurso.CostoHorario;
        }

        /// <summary>
        /// Admits a root when rendimientos apply, when it is not labor or hourly cost, or when its
        /// explosion parent differs from idCargoFijo. When SoloSeleccionados is set, its type must
        /// also be in TiposDeRecursoAdmitidos, which must then be non-null or Contains throws.
        /// </summary>
        private bool DebeExplotar(IRecursoExplosionable recurso) {
            return ((AplicaRendimientos || 
                     ((recurso.TipoDeRecurso != TipoDeRecurso.ManoObra && 
                       recurso.TipoDeRecurso != TipoDeRecurso.CostoHorario) || 
                       recurso.PadreDeExplosionOid != idCargoFijo)) && 
                       (!Parametros.SoloSeleccionados || 
                         Parametros.TiposDeRecursoAdmitidos.Contains(recurso.TipoDeRecurso)));
        }

        /// <summary>
        /// Expands an hourly-cost resource through its CostosHorario rows. Only labor children are
        /// merged, each as a synthetic component run through the same three-way choice.
        /// </summary>
        protected void CreaComponentesCostoHorario(IRecursoExplosionable recursoCH) {
            var costosHorario = CostosHorario.Where(ch => ch.RecursoPadreOid == recursoCH.RecursoOid.ToInt());
            foreach (var ch in costosHorario) {
                // First throws when a row's child is missing from RecursosHijos.
                var recursoMO = RecursosHijos.Where(r => r.RecursoOid == ch.RecursoHijoOid).First();

                if (recursoMO.EsManoDeObra) {
                    AcumulaComponente(recursoCH, CreaNuevoComponente(ch.RecursoPadreOid, ch.RecursoHijoOid, ch.Cantidad), recursoMO);
                }
            }
        }

        /// <summary>
        /// Only padre, hijo and Cantidad are taken from the row; the new component is also appended
        /// to Componentes, so later lookups by parent oid see it.
        /// </summary>
        private ComponenteParaExplosion CreaNuevoComponente(int padreOid, int hijoOid, decimal cantidad) {
            var componente = new ComponenteParaExplosion() {
                RecursoPadreOid = padreOid,
                RecursoHijoOid = hijoOid,
                Cantidad = cantidad
            };

            Componentes.Add(componente);

            return componente;
        }
    }
}
