/*
 * Replaces references to one resource with another. RemplazarReferenciasAlRecurso finds the
 * matrices where the old resource is used and routes each parent by type: equipment hourly costs
 * go through slot-by-slot replacement, and other parents get the component swapped inside their
 * matrix, which is then saved. RemplazarReferenciasAlRecursoEnPresupuesto instead points budget
 * rows that use a concept at the replacement. A replacement of the wrong kind for an hourly-cost
 * slot raises ArgumentException.
 */
using System;
using System.Collections.Generic;
using Opus.BusinessDomain.Presupuesto;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.Matrices;
using Opus.BusinessDomain.Repositories;
namespace Opus.BusinessDomain.Services
{
    public class RemplazoRecursosService
    {
        /// <summary>
        /// RecursoParaEliminar is cast to Recurso before searching, so it must be a Recurso
        /// instance.
        /// </summary>
        public class Parametros
        {
            public IRecurso RecursoParaEliminar { get; set; }
            public IRecurso RecursoParaRemplazo { get; set; }
            public IRecursoRepository RecursoRepository { get; set; }
            public IMatrizDeRecursosRepository MatrizDeRecursosRepository { get; set; }
        }

        private const string MensajeConsumoNoEsMaterial =
            "El recurso que desea remplazar se consume en un equipo costo horario, por lo que "
            + "el recurso seleccionado debe ser de tipo material.";

        private const string MensajeOperacionNoEsManoDeObra =
            "El recurso que desea remplazar se usa en la operación de un equipo costo horario, por lo que "
            + "el recurso seleccionado debe ser de tipo mano de obra.";

        /// <summary>
        /// Each parent found is handled separately. An exception thrown for one hourly cost stops
        /// the loop and leaves the parents after it unprocessed.
        /// </summary>
        public void RemplazarReferenciasAlRecurso(Parametros parametros)
        {
            var buscarMatricesService = new BuscarMatricesService(parametros.RecursoRepository);
            var matricesDondeSeUsa = buscarMatricesService.ObtenerDondeSeUsa((Recurso)parametros.RecursoParaEliminar);
            if (matricesDondeSeUsa.Count <= 0) return;
            
            foreach (var recurso in matricesDondeSeUsa)
            {
                if (recurso.Recurso.Tipo == TipoDeRecurso.EquipoCostoHorario)
                {
                    this.RemplazarEnCostosHorario(parametros, recurso.Recurso);
                }
                else
                {
                    this.RemplazarEnMatrices(parametros, recurso.Recurso);
                }
            }
        }
        public void RemplazarReferenciasAlRecursoEnPresupuesto(IRecurso recursoARemplazar, IRecurso recursoRemplazo, HojaDePresupuesto hojaDePresupuesto, IHojaDePresupuestoRepository repositorio)
        {
            // Only concepts are handled; any other kind of resource returns without change.
            RecursoConcepto concepto = recursoARemplazar as RecursoConcepto;
            if (concepto == null) return;
            var renglones = repositorio.ObtenerRenglonesDePresupuestoPorMatriz(concepto, hojaDePresupuesto);
            foreach (var renglon in renglones)
            {
                renglon.AsignarMatriz(recursoRemplazo as RecursoConcepto);
            }
        }

        private MatrizDeRecursos ObtenerMatrizDeRecursosPadre(IRecurso recurso, IMatrizDeRecursosRepository repositorio)
        {
            return repositorio.ObtenerMatrizDeRecursos(recurso);
        }

        /// <summary>
        /// Inserts the new component at the old one's index, copies quantity expression, yield and
        /// element count onto it, then removes the old component from the matrix, deletes it by Oid
        /// and saves the matrix. The old component is found by key.
        /// </summary>
        private void RemplazarEnMatrices(Parametros parametros, IRecurso recursoPadre)
        {
            MatrizDeRecursos matriz = this.ObtenerMatrizDeRecursosPadre(recursoPadre, parametros.MatrizDeRecursosRepository);

            RecursoComponente c = matriz.ObtieneComponente(parametros.RecursoParaEliminar.Clave);
            RecursoComponente componenteNuevo = matriz.InsertarComponente(parametros.RecursoParaRemplazo as Recurso, c.Indice);

            componenteNuevo.ExpresionCantidad = c.ExpresionCantidad;
            componenteNuevo.Rendimiento = c.Rendimiento;
            componenteNuevo.NoElementos = c.NoElementos;

            matriz.RemueveComponente(c);
            parametros.MatrizDeRecursosRepository.EliminarComponente(c.Oid);
            parametros.MatrizDeRecursosRepository.GuardarMatrizDeRecursos(matriz);
        }

        private void RemplazarEnCostosHorario(Parametros parametros, IRecurso recursoPadre)
        {
            // Hourly-cost slots are checked in a fixed order (fuel, lubricant, tires,
            // acquisition-value input, special parts, other energy sources), matched by key, and
            // only the first slot that matches is replaced. The matrix is searched only when no
            // slot matches.
            CostoHorario ch = recursoPadre as CostoHorario;
            if (ch == null) return;

            if (ch.Combustible != null && ch.Combustible.Clave.Equals(parametros.RecursoParaEliminar.Clave))
            {
                RecursoMaterial material = parametros.RecursoParaRemplazo as RecursoMaterial;
                if(material == null)
                {
                    throw new ArgumentException(MensajeConsumoNoEsMaterial);
                }

                ch.AgregarCombustible((RecursoMaterial)parametros.RecursoParaRemplazo);
            }
            else if (ch.Lubricante != null && ch.Lubricante.Clave.Equals(parametros.RecursoParaEliminar.Clave))
            {
                RecursoMaterial material = parametros.RecursoParaRemplazo as RecursoMaterial;
                if(material == null)
                {
                    throw new ArgumentException(MensajeConsumoNoEsMaterial);
                }

                ch.AgregarLubricante((RecursoMaterial)parametros.RecursoParaRemplazo);
            }
            else if (ch.Llantas != null && ch.Llantas.Clave.Equals(parametros.RecursoParaEliminar.Clave))
            {
                RecursoMaterial material = parametros.RecursoParaRemplazo as RecursoMaterial;
                if(material == null)
                {
                    throw new ArgumentException(MensajeConsumoNoEsMaterial);
                }

                ch.AgregarLlantas((RecursoMaterial)parametros.RecursoParaRemplazo);
            }
            else if (ch.InsumoValorDeAdquisicion != null && ch.InsumoValorDeAdquisicion.Clave.Equals(parametros.RecursoParaEliminar.Clave))
            {
                // This slot accepts any Recurso, not only materials, so its error message differs
                // from the others.
                Recurso recurso = parametros.RecursoParaRemplazo as Recurso;
                if(recurso == null)
                {
                    throw new ArgumentException("El insumo para reemplazar viene nulo.");
                }
                ch.AgregarInsumoValorDeAdquisicion(recurso);
            }
            else if (ch.PiezasEspeciales != null && ch.PiezasEspeciales.Clave.Equals(parametros.RecursoParaEliminar.Clave))
            {
                RecursoMaterial material = parametros.RecursoParaRemplazo as RecursoMaterial;
                if(material == null)
                {
                    throw new ArgumentException(MensajeConsumoNoEsMaterial);
                }

                ch.AgregarPiezasEspeciales((RecursoMaterial)parametros.RecursoParaRemplazo);
            }
            else if (ch.OtrasFuentesDeEnergia != null && ch.OtrasFuentesDeEnergia.Clave.Equals(parametros.RecursoParaEliminar.Clave))
            {
                RecursoMaterial material = parametros.RecursoParaRemplazo as RecursoMaterial;
                if(material == null)
                {
                    throw new ArgumentException(MensajeConsumoNoEsMaterial);
                }

                ch.AgregarOtraFuenteDeEnergia((RecursoMaterial)parametros.RecursoParaRemplazo);
            }
            else if (parametros.RecursoParaEliminar.Tipo == TipoDeRecurso.Material)
            {
                IList<RecursoComponente> listaDeComponentes = ch.Matriz.ObtieneComponentesPorTipoDeRecurso
                    (TipoDeRecurso.Material);
                if (listaDeComponentes != null && listaDeComponentes.Count > 0)
                {
                    //se realiza la asignación del recurso especificado como input al lugar correcto.
                    RecursoMaterial rmRemplazado = parametros.RecursoParaEliminar as RecursoMaterial;
                    // If the old resource is typed Material but is not a RecursoMaterial instance,
                    // the method returns without changes.
                    if (rmRemplazado == null) return;
                    RecursoMaterial rmNuevo = parametros.RecursoParaRemplazo as RecursoMaterial;
                    if (rmNuevo == null) throw new ArgumentException(
                        MensajeConsumoNoEsMaterial);

                    foreach (RecursoComponente rc in listaDeComponentes)
                    {
                        if (rc.Recurso.Oid == rmRemplazado.Oid)
                        {
                            // The numeric quantity, not the original expression, is carried over,
                            // written with ToString() in the current culture.
                            decimal cantidad = rc.Cantidad;
                            int indice = rc.Indice;
                            ch.Matriz.RemueveComponente(rc);
                            ch.Matriz.InsertarComponente(rmNuevo, indice).ExpresionCantidad = cantidad.ToString();
                        }
                    }
                }
            }
            else if (parametros.RecursoParaEliminar.Tipo == TipoDeRecurso.ManoDeObra)
            {
                IList<RecursoComponente> listaDeComponentes = ch.Matriz.ObtieneComponentesPorTipoDeRecurso
                    (TipoDeRecurso.ManoDeObra);
                if (listaDeComponentes != null && listaDeComponentes.Count > 0)
                {
                    RecursoManoDeObra moRemplazado = parametros.RecursoParaEliminar as RecursoManoDeObra;
                    if (moRemplazado == null) return;

                    RecursoManoDeObra moNuevo = parametros.RecursoParaRemplazo as RecursoManoDeObra;
                    if (moNuevo == null) throw new ArgumentException(
                        MensajeOperacionNoEsManoDeObra);

                    foreach (RecursoComponente rc in listaDeComponentes)
                    {
                        if (rc.Recurso.Oid == moRemplazado.Oid)
                        {
                            // Unlike the material branch, the labor branch carries over the
                            // original quantity expression text, read from the removed component.
                            int indice = rc.Indice;
                            ch.Matriz.RemueveComponente(rc);
                            ch.Matriz.InsertarComponente(moNuevo, indice).ExpresionCantidad = rc.ExpresionCantidad;
                        }
                    }
                }
            }
        }
    }
}
