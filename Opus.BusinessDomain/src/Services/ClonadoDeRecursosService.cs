/*
 * Copies a resource into a destination catalog defined by an IConfiguracionRecurso and an optional
 * IRecursoRepository, and it also copies the components of compound resources. TransferirRecurso
 * asks ObtenerRecursoDestino for a target and for whether the source's properties should overwrite
 * it. The target can be a clone the host already made, an equivalent resource from the repository,
 * or a new one from RecursoFactory. When the properties should be copied, general and
 * type-specific properties are copied, each component is transferred recursively at its source
 * index, and costs are recalculated. Components always go through in Reutilizar mode, so a
 * subresource the callbacks or repository can supply is linked rather than recreated.
 */
using System;
using System.Linq;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos;
using Opus.BusinessDomain.Recursos.FSR;
using Opus.BusinessDomain.Recursos.Matrices;
using Opus.BusinessDomain.Repositories;

namespace Opus.BusinessDomain.Services
{
    public class ClonadoDeRecursosService
    {
        /// <summary>
        /// Creates the empty destination resource for a given TipoDeRecurso; only CrearRecurso uses
        /// it.
        /// </summary>
        private readonly RecursoFactory recursoFactory;
        /// <summary>
        /// May be null, as with the parameterless constructor. Then no equivalent is looked up,
        /// every Copiar gets a renumbered key, and CategoriaFasar objects are always built new.
        /// </summary>
        private readonly IRecursoRepository repositorioDestino;

        /// <summary>
        /// Builds a service with no destination repository.
        /// </summary>
        public ClonadoDeRecursosService()
            : this(null)
        {
        }

        public ClonadoDeRecursosService(IRecursoRepository repositorioDestino)
        {
            this.repositorioDestino = repositorioDestino;
            recursoFactory = new RecursoFactory();
        }

        /// <summary>
        /// Permite evitar nuevas transferencias si ya se han realizado antes.
        /// </summary>
        public Func<string, Recurso> OnObtenerRecursoClonado { get; set; }

        /// <summary>
        /// Evento disparado cuando un recurso ha sido transferido.
        /// </summary>
        public Action<Recurso> OnRecursoClonado { get; set; }

        /// <summary>
        /// Evento invocado cuando se necesita buscar un recurso preexistente en el destino
        /// </summary>
        public Func<string, Recurso> OnBuscarRecurso { get; set; }

        /// <summary>
        /// Asked only when the resource was found through the repository (not one returned by
        /// OnObtenerRecursoClonado) and parametros.ConfirmarReemplazoRecursos is set. Returning
        /// true overwrites that resource with the source's properties; false leaves it untouched.
        /// </summary>
        public Func<Recurso, bool> OnConfirmarReemplazo { get; set; }

        /// <summary>
        /// Handed to the key generator, which keeps producing the next consecutive key while this
        /// returns true for the candidate. CrearRecurso sets it to
        /// DebeGenerarClaveEnCatalogoGeneral whenever a repository is present, replacing any value
        /// the caller set.
        /// </summary>
        public Func<string, bool> OnValidarClaveNueva { get; set; }

        /// <summary>
        /// Returns null only for a null source. Otherwise it returns the destination resource even
        /// when ObtenerRecursoDestino decided not to copy into it, so TransferirComponente always
        /// has a resource to link. Properties, components, cost recalculation and the
        /// OnRecursoClonado notice all happen only on the copy path.
        /// </summary>
        public virtual Recurso TransferirRecurso(Recurso recursoOrigen, IConfiguracionRecurso configuracionRecurso, TransferenciaRecursoParams parametros, CalculosDecimalesInfo decimalesInfo)
        {
            if (recursoOrigen == null) return null;

            bool copiarPropiedadesRecurso;
            Recurso recursoDestino = ObtenerRecursoDestino(recursoOrigen, configuracionRecurso, parametros, out copiarPropiedadesRecurso);

            if (copiarPropiedadesRecurso)
            {
                NaturalezaDeRecurso naturaleza;
                // EquipoCostoHorario resources take the nature configured for Equipo, and every
                // other type takes the nature with its own type. FirstOrDefault yields null when
                // the configuration has none.
                if (recursoOrigen.Tipo == TipoDeRecurso.EquipoCostoHorario)
                {
                    naturaleza = configuracionRecurso.Naturalezas.FirstOrDefault(naturaleza1 => naturaleza1.TipoRecurso == TipoDeRecurso.Equipo);
                }
                else
                {
                    naturaleza = configuracionRecurso.Naturalezas.FirstOrDefault(naturaleza1 => naturaleza1.TipoRecurso == recursoOrigen.Tipo);
                }

                // One RecalculoInfo, carrying the decimal settings and the destination's base,
                // first and second currencies, serves both the base-cost assignment and the final
                // recalculation.
                RecalculoInfo recalculoInfo = new RecalculoInfo(decimalesInfo,
                                                                configuracionRecurso.ConfiguracionDeMoneda.MonedaBase,
                                                                configuracionRecurso.ConfiguracionDeMoneda.Moneda1,
                                                                configuracionRecurso.ConfiguracionDeMoneda.Moneda2);

                CopiarPropiedadesDeRecurso(recursoOrigen, recursoDestino, naturaleza, recalculoInfo);

                // Only compound resources have components. They are copied before RecalculaCostos
                // so the recalculation works on the new matrix.
                if (recursoOrigen.Composicion == ComposicionDeRecurso.Compuesto)
                {
                    MatrizDeRecursos matrizDestino = recursoDestino.Matriz;
                    CopiarMatrizDeRecurso(recursoOrigen.Matriz, matrizDestino, configuracionRecurso, parametros, decimalesInfo);
                }

                recursoDestino.RecalculaCostos(recalculoInfo, true);

                // Fired only on the copy path, after costs are final; a reused resource left as it
                // was raises no notice.
                if (OnRecursoClonado != null)
                {
                    OnRecursoClonado(recursoDestino);
                }
            }

            return recursoDestino;
        }

        /// <summary>
        /// Transfers the component's own resource first, using a clone of the parameters switched
        /// to Reutilizar. It then inserts a destination component holding that resource at
        /// indiceDestino and copies the component-level values. A component with no resource still
        /// gets a slot, inserted with a null resource.
        /// </summary>
        private void TransferirComponente(RecursoComponente componente, MatrizDeRecursos matrizDestino, IConfiguracionRecurso configuracionRecurso, int indiceDestino, TransferenciaRecursoParams parametros, CalculosDecimalesInfo decimalesInfo)
        {
            if (componente == null) return;
            Recurso recurso = null;
            if (componente.Recurso != null)
            {
                TransferenciaRecursoParams componenteParametros = TransferenciaRecursoParams.Clonar(parametros);
                componenteParametros.TipoTransferencia = TipoDeTransferenciaRecurso.Reutilizar;
                recurso = TransferirRecurso(componente.Recurso, configuracionRecurso, componenteParametros, decimalesInfo);
            }

            // If the matrix returns no component, the component-level values are not copied.
            RecursoComponente componenteDestino = ObtenerComponenteDestino(indiceDestino, matrizDestino, recurso);

            if (componenteDestino != null)
            {
                CopiarPropiedadesDeComponente(componente, componenteDestino);
            }
        }

        /// <summary>
        /// Chooses the target and whether to copy into it. With Copiar, or any type other than
        /// Reutilizar and Reemplazar, it always creates a new resource and copies into it. With
        /// Reutilizar or Reemplazar it tries OnObtenerRecursoClonado, then the repository's
        /// equivalent; a hit is reused and by default not overwritten. A miss creates a new
        /// resource that is copied into.
        /// </summary>
        private Recurso ObtenerRecursoDestino(Recurso recursoOrigen, IConfiguracionRecurso configuracionRecurso, TransferenciaRecursoParams parametros, out bool copiarPropiedadesRecurso)
        {
            // Set when the hit came from OnObtenerRecursoClonado; such a resource is never offered
            // for replacement confirmation.
            bool recursoReutilizado = false;
            copiarPropiedadesRecurso = true;
            // determina si el recurso puede ser reutilizado
            Recurso recurso = null;
            if (parametros.TipoTransferencia == TipoDeTransferenciaRecurso.Reutilizar
                || parametros.TipoTransferencia == TipoDeTransferenciaRecurso.Reemplazar)
            {
                if (OnObtenerRecursoClonado != null)
                {
                    recurso = OnObtenerRecursoClonado(recursoOrigen.Clave);
                }

                // si no se pudo reutilizar entonces lo busca en el repositorio destino
                if (recurso == null)
                {
                    if (repositorioDestino != null)
                    {
                        recurso = repositorioDestino.ObtenerRecursoEquivalente(recursoOrigen);
                        // Reemplazar with a repository but no equivalent creates the resource as
                        // if Copiar, so its key is renumbered when already taken in the
                        // repository, and returns at once with copying on.
                        if (recurso == null && parametros.TipoTransferencia == TipoDeTransferenciaRecurso.Reemplazar)
                        {
                            recurso = CrearRecurso(recursoOrigen, configuracionRecurso, TipoDeTransferenciaRecurso.Copiar);
                            return recurso;
                        }
                    }
                }
                else
                {
                    recursoReutilizado = true;
                }
            }

            // puede ser recurso de nueva creacion
            if (recurso == null)
            {
                // Reached when nothing was found. The transfer type is passed through, so only
                // Copiar can renumber the key; for example, Reutilizar with no repository keeps
                // the source key unchanged.
                recurso = CrearRecurso(recursoOrigen, configuracionRecurso, parametros.TipoTransferencia);
            }
            else if (parametros.TipoTransferencia == TipoDeTransferenciaRecurso.Reutilizar
                     || parametros.TipoTransferencia == TipoDeTransferenciaRecurso.Reemplazar)
            {
                // An existing resource is linked as it is, unless confirmation is enabled, the
                // resource came from the repository, and OnConfirmarReemplazo agrees.
                copiarPropiedadesRecurso = false;
                // si el recurso existe en algún lado se pregunta al usuario si empalmarlo o nó
                if (parametros.ConfirmarReemplazoRecursos
                    && !recursoReutilizado
                    && OnConfirmarReemplazo != null)
                {
                    copiarPropiedadesRecurso = OnConfirmarReemplazo(recurso);
                }
            }

            return recurso;
        }

        /// <summary>
        /// Makes an empty resource of the source's type and gives it the source's key. The key is
        /// replaced by the next consecutive one only for Copiar, and only when there is no
        /// repository or the key already exists in it. For example, CEM-009 becomes CEM-010, with
        /// each candidate checked through OnValidarClaveNueva.
        /// </summary>
        private Recurso CrearRecurso(Recurso recurso, IConfiguracionRecurso configuracionRecurso, TipoDeTransferenciaRecurso tipoTransferencia)
        {
            Recurso recursoDestino = recursoFactory.CrearRecurso(recurso.Tipo, configuracionRecurso);
            recursoDestino.Clave = recurso.Clave;
            if (repositorioDestino != null)
            {
                // Makes the generator reject each candidate key that already exists in the
                // repository.
                OnValidarClaveNueva = DebeGenerarClaveEnCatalogoGeneral;
            }

            if (tipoTransferencia == TipoDeTransferenciaRecurso.Copiar
                && DebeGenerarClaveEnCatalogoGeneral(recurso.Clave))
            {
                recursoDestino.Clave = GeneradorClaveRecursoService.GenerarClaveConsecutiva(recursoDestino.Clave, OnValidarClaveNueva);
            }

            return recursoDestino;
        }

        /// <summary>
        /// True when there is no repository to check against, or when the key is already used
        /// there.
        /// </summary>
        private bool DebeGenerarClaveEnCatalogoGeneral(string clave)
        {
            return repositorioDestino == null || repositorioDestino.ExistenRecursosPorClave(clave);
        }

        private RecursoComponente ObtenerComponenteDestino(int indiceDestino, MatrizDeRecursos matrizDestino, Recurso recursoAsociado)
        {
            return matrizDestino.InsertarComponente(recursoAsociado, indiceDestino);
        }

        /// <summary>
        /// Rebuilds the destination matrix from the source's components, transferring each at its
        /// own Indice so positions are kept. A null destination matrix means nothing is copied.
        /// </summary>
        private void CopiarMatrizDeRecurso(MatrizDeRecursos matrizOrigen, MatrizDeRecursos matrizDestino, IConfiguracionRecurso configuracionRecurso, TransferenciaRecursoParams parametros, CalculosDecimalesInfo decimalesInfo)
        {
            if (matrizDestino == null)
            {
                return;
            }
            // A replaced resource drops its old components, so the source's are not added to them.
            matrizDestino.RemueveComponentesTodos();
            if (matrizOrigen.Count > 0)
            {
                foreach (RecursoComponente componente in matrizOrigen.ObtieneComponentes())
                {
                    TransferirComponente(componente, matrizDestino, configuracionRecurso, componente.Indice, parametros, decimalesInfo);
                }
            }
        }

        /// <summary>
        /// Copies shared fields first, then type-specific groups. Each group runs only when both
        /// source and destination are of that type, so a type mismatch skips it without error.
        /// </summary>
        private void CopiarPropiedadesDeRecurso(Recurso recursoOrigen, Recurso recursoDestino, NaturalezaDeRecurso naturaleza, RecalculoInfo recalculoInfo)
        {
            // propiedades generales
            recursoDestino.ClaveUnica = recursoOrigen.ClaveUnica;
            recursoDestino.ClaveUsuario = recursoOrigen.ClaveUsuario;
            recursoDestino.Familia = recursoOrigen.Familia;
            // The nature comes from the destination configuration, chosen by TransferirRecurso,
            // not from the source's object. If the source has none, the destination's value is
            // left as is.
            if (recursoOrigen.Naturaleza != null) { recursoDestino.Naturaleza = naturaleza; }
            recursoDestino.Peso = recursoOrigen.Peso;
            recursoDestino.Unidad = recursoOrigen.Unidad;
            recursoDestino.Descripcion = recursoOrigen.Descripcion;
            recursoDestino.Composicion = recursoOrigen.Composicion;
            recursoDestino.Comentarios = recursoOrigen.Comentarios;
            recursoDestino.UrlPaginaWeb = recursoOrigen.UrlPaginaWeb;
            recursoDestino.Urlimagen = recursoOrigen.Urlimagen;
            recursoDestino.EsIndivisible = recursoOrigen.EsIndivisible;
            recursoDestino.MarcaAjuste = recursoOrigen.MarcaAjuste;
            recursoDestino.FormulaDeCostoUnitarioMn = recursoOrigen.FormulaDeCostoUnitarioMn;
            recursoDestino.FormulaDeCostoUnitarioMe = recursoOrigen.FormulaDeCostoUnitarioMe;

            recursoDestino.Indice1 = recursoOrigen.Indice1;
            recursoDestino.Indice2 = recursoOrigen.Indice2;
            recursoDestino.Indice3 = recursoOrigen.Indice3;
            recursoDestino.Indice4 = recursoOrigen.Indice4;
            recursoDestino.Indice5 = recursoOrigen.Indice5;
            recursoDestino.Indice6 = recursoOrigen.Indice6;

            recursoDestino.IndiceDeContrato = recursoOrigen.IndiceDeContrato;

            // A nonzero national cost becomes the base; otherwise the foreign cost does, even when
            // it is zero too. For example, national 0 and foreign 12.5 sets a foreign base of
            // 12.5.
            if (recursoOrigen.CostoMonedaNacional != Decimal.Zero)
            {
                recursoDestino.EstablecerCostoBaseMonedaNacional(recursoOrigen.CostoMonedaNacional, recalculoInfo);
            }
            else
            {
                recursoDestino.EstablecerCostoBaseMonedaExtranjera(recursoOrigen.CostoMonedaExtranjera, recalculoInfo);
            }

            RecursoManoDeObra manoDeObraOrigen = recursoOrigen as RecursoManoDeObra;
            RecursoManoDeObra manoDeObraDestino = recursoDestino as RecursoManoDeObra;
            if (manoDeObraOrigen != null && manoDeObraDestino != null)
            {
                CopiarPropiedadesDeRecursoManoDeObra(manoDeObraOrigen, manoDeObraDestino);
            }

            CostoHorario costoHorarioOrigen = recursoOrigen as CostoHorario;
            CostoHorario costoHorarioDestino = recursoDestino as CostoHorario;
            if (costoHorarioOrigen != null && costoHorarioDestino != null)
            {
                CopiarPropiedadesDeCostoHorario(costoHorarioOrigen, costoHorarioDestino);
            }

            // Equipment identification fields are copied directly, only when both sides are
            // equipment.
            RecursoEquipo equipoOrigen = recursoOrigen as RecursoEquipo;
            RecursoEquipo equipoDestino = recursoDestino as RecursoEquipo;
            if (equipoOrigen != null && equipoDestino != null)
            {
                equipoDestino.Marca = equipoOrigen.Marca;
                equipoDestino.Modelo = equipoOrigen.Modelo;
                equipoDestino.Placas = equipoOrigen.Placas;
                equipoDestino.NoDeSerie = equipoOrigen.NoDeSerie;
                equipoDestino.Pais = equipoOrigen.Pais;
                equipoDestino.Propietario = equipoOrigen.Propietario;
                equipoDestino.Origen = equipoOrigen.Origen;
            }

            RecursoMaterial materialOrigen = recursoOrigen as RecursoMaterial;
            RecursoMaterial materialDestino = recursoDestino as RecursoMaterial;
            if (materialOrigen != null && materialDestino != null)
            {
                CopiarPropiedadesDeRecursoMateriales(materialOrigen, materialDestino);
            }
        }

        private void CopiarPropiedadesDeRecursoMateriales(RecursoMaterial materialOrigen, RecursoMaterial materialDestino)
        {
            materialDestino.Marca = materialOrigen.Marca;
            materialDestino.Pais = materialOrigen.Pais;
            materialDestino.TipoMaterial = materialOrigen.TipoMaterial;
            materialDestino.Origen = materialOrigen.Origen;
        }

        /// <summary>
        /// Salaries and the real-salary factor go through the Establecer methods; the remaining
        /// contribution and factor fields are assigned as stored values and are not recomputed
        /// here.
        /// </summary>
        private void CopiarPropiedadesDeRecursoManoDeObra(RecursoManoDeObra manoDeObraOrigen, RecursoManoDeObra manoDeObraDestino)
        {
            manoDeObraDestino.EstablecerSalarioBase(manoDeObraOrigen.SalarioBase);
            manoDeObraDestino.EstablecerSalarioTabulado(manoDeObraOrigen.SalarioTabulado);
            manoDeObraDestino.EstablecerFactorDeSalarioReal(manoDeObraOrigen.FactorDeSalarioReal);
            manoDeObraDestino.VecesSalarioMin = manoDeObraOrigen.VecesSalarioMin;
            manoDeObraDestino.FactorSalarioBase = manoDeObraOrigen.FactorSalarioBase;
            manoDeObraDestino.ExcendenteTresSalarios = manoDeObraOrigen.ExcendenteTresSalarios;
            manoDeObraDestino.AplicacionIMMS = manoDeObraOrigen.AplicacionIMMS;
            manoDeObraDestino.CuotaFija = manoDeObraOrigen.CuotaFija;
            manoDeObraDestino.PrestacionesEnEspecie = manoDeObraOrigen.PrestacionesEnEspecie;
            manoDeObraDestino.PrestacionesEnDinero = manoDeObraOrigen.PrestacionesEnDinero;
            manoDeObraDestino.InvalidezVida = manoDeObraOrigen.InvalidezVida;
            manoDeObraDestino.CesantiaEdadAvanzada = manoDeObraOrigen.CesantiaEdadAvanzada;
            manoDeObraDestino.RiesgosDeTrabajo = manoDeObraOrigen.RiesgosDeTrabajo;
            manoDeObraDestino.Guarderias = manoDeObraOrigen.Guarderias;
            manoDeObraDestino.SAR = manoDeObraOrigen.SAR;
            manoDeObraDestino.SumaPrestacionesIMSS = manoDeObraOrigen.SumaPrestacionesIMSS;
            manoDeObraDestino.FactorCuotaPatronalIMSS = manoDeObraOrigen.FactorCuotaPatronalIMSS;
            manoDeObraDestino.INFONAVIT = manoDeObraOrigen.INFONAVIT;
            manoDeObraDestino.ImpuestoSobreNomina = manoDeObraOrigen.ImpuestoSobreNomina;
            manoDeObraDestino.SumaPrestaciones = manoDeObraOrigen.SumaPrestaciones;
            manoDeObraDestino.ObligacionObreroPatronal = manoDeObraOrigen.ObligacionObreroPatronal;
            manoDeObraDestino.FactorSalarioGravable = manoDeObraOrigen.FactorSalarioGravable;
            manoDeObraDestino.UtilizarHojaDeFsr = manoDeObraOrigen.UtilizarHojaDeFsr;
            // The category is copied only when UtilizarHojaDeFsr is set; otherwise the destination
            // keeps whatever category it had.
            if (manoDeObraOrigen.UtilizarHojaDeFsr)
            {
                manoDeObraDestino.CategoriaFasar = CopiarCategoriaFasar(manoDeObraOrigen.CategoriaFasar);
            }
        }

        /// <summary>
        /// Reuses the repository's category with the same Nombre when one exists. Otherwise it
        /// builds a new one with the source's Nombre, Descripcion and LibroFasar. With no
        /// repository it always builds a new one.
        /// </summary>
        private CategoriaFasar CopiarCategoriaFasar(CategoriaFasar categoriaFasar)
        {
            var categoriaFasarDestino=repositorioDestino != null ? repositorioDestino.ObtenerCategoriaFasar(categoriaFasar.Nombre) : null;
            if(categoriaFasarDestino==null)
            {
                categoriaFasarDestino=new CategoriaFasar();
                categoriaFasarDestino.Nombre=categoriaFasar.Nombre;
                categoriaFasarDestino.Descripcion=categoriaFasar.Descripcion;
                categoriaFasarDestino.LibroFasar=categoriaFasar.LibroFasar;
            }
            return categoriaFasarDestino;
        }

        /// <summary>
        /// Delegates the whole copy of cost-hour data to ClonadorDeObjetos.Copy instead of
        /// assigning fields one by one.
        /// </summary>
        private void CopiarPropiedadesDeCostoHorario(CostoHorario costoHorarioOrigen, CostoHorario costoHorarioDestino)
        {
            ClonadorDeObjetos.Copy(costoHorarioOrigen, costoHorarioDestino);
        }

        /// <summary>
        /// Copies the component's own quantity, yield, flags and cost; the resource link was
        /// already set when InsertarComponente created the component.
        /// </summary>
        private void CopiarPropiedadesDeComponente(RecursoComponente componenteOrigen, RecursoComponente componenteDestino)
        {
            componenteDestino.DefineRendimientoActividad = componenteOrigen.DefineRendimientoActividad;
            componenteDestino.ExcluirDelCalculoDePorcentajes = componenteOrigen.ExcluirDelCalculoDePorcentajes;
            componenteDestino.ExpresionCantidad = componenteOrigen.ExpresionCantidad;
            componenteDestino.NoElementos = componenteOrigen.NoElementos;
            componenteDestino.Rendimiento = componenteOrigen.Rendimiento;
            componenteDestino.Costo = componenteOrigen.Costo;
        }
    }
}
