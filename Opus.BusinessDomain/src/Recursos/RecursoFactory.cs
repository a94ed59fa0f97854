/*
 * Builds new Recurso objects of a requested TipoDeRecurso, each with a default unit of measure;
 * materials and equipment start as Nacional, and equipment is also Propio. There are two paths.
 * The virtual instance methods are driven by an IConfiguracionRecurso, and subclasses can replace
 * their hooks. The static methods take a ConfiguracionEquipo and a list of natures instead. Both
 * paths then look up the resource's NaturalezaDeRecurso by type, sending EquipoCostoHorario to the
 * Equipo nature, and both give cost-per-hour equipment the same fixed starting values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Opus.BusinessDomain.Propuesta;
using Opus.BusinessDomain.Recursos.EquipoCostoHorario;

namespace Opus.BusinessDomain.Recursos
{
    public class RecursoFactory
    {
        /// <summary>
        /// Text passed to the ArgumentNullException thrown when the static cost-per-hour path gets
        /// no ConfiguracionEquipo.
        /// </summary>
        private const string ErrorConfiguracionNula = "No se han proporcionado los parámetros de configuración del equipo.";

        /// <summary>
        /// Throws before any work when the configuration is null, so every branch can read it. A
        /// type with no case below leaves recurso null, skips the nature lookup and returns null.
        /// </summary>
        public virtual Recurso CrearRecurso(TipoDeRecurso tipo, IConfiguracionRecurso configuracionRecurso)
        {
            if (configuracionRecurso == null)
            {
                throw new ArgumentNullException("configuracionRecurso");
            }

            Recurso recurso = null;
            switch (tipo)
            {
                case TipoDeRecurso.Material:
                    // Materials start in square metres, of national origin and of consumption
                    // type; auxiliaries, concepts and contracts also default to square metres.
                    recurso = new RecursoMaterial { Unidad = UnidadMedidaFactory.CrearMetroCuadrado() };
                        ((RecursoMaterial)recurso).Origen = OrigenDeRecurso.Nacional;
                        ((RecursoMaterial)recurso).TipoMaterial = TipoDeMaterial.Consumo;
                    break;
                case TipoDeRecurso.ManoDeObra:
                    // Labour is measured in jornadas. ConfiguracionDeManoDeObra must be non-null
                    // here. A null CategoriaFasar turns UtilizarHojaDeFsr off; otherwise the
                    // category is copied and the sheet is turned on.
                    recurso = new RecursoManoDeObra { Unidad = UnidadMedidaFactory.CrearJornada() };

                    if (configuracionRecurso != null)
                    {
                        if (configuracionRecurso.ConfiguracionDeManoDeObra.CategoriaFasar == null)
                        {
                            ((RecursoManoDeObra)recurso).UtilizarHojaDeFsr = false;
                        }
                        else
                        {
                            ((RecursoManoDeObra)recurso).CategoriaFasar = configuracionRecurso.ConfiguracionDeManoDeObra.CategoriaFasar;
                            ((RecursoManoDeObra)recurso).UtilizarHojaDeFsr = true;
                        }
                    }
                    break;
                case TipoDeRecurso.Herramienta:
                    // Tools get the percentage-of-labour unit instead of a physical measure.
                    recurso = new RecursoHerramienta { Unidad = UnidadMedidaFactory.CrearPorcentajeDeManoDeObra() };
                    break;
                case TipoDeRecurso.Equipo:
                    recurso = new RecursoEquipo { Unidad = UnidadMedidaFactory.CrearHora() };
                    ((RecursoEquipo)recurso).Propietario = PropierarioDeRecurso.Propio;
                    ((RecursoEquipo)recurso).Origen = OrigenDeRecurso.Nacional;
                    break;
                case TipoDeRecurso.EquipoCostoHorario:
                    // Goes through the virtual CrearCostoHorario, so a subclass can supply the
                    // equipment, and a null result from such an override throws
                    // InvalidOperationException. Ownership, origin and the hourly unit are set
                    // here afterwards, matching plain Equipo.
                    recurso = CrearCostoHorario(configuracionRecurso);
                    if (recurso == null)
                    {
                        throw new InvalidOperationException("No ha sido posible crear un nuevo equipo costo horario.");                        
                    }
                    ((RecursoEquipo)recurso).Propietario = PropierarioDeRecurso.Propio;
                    ((RecursoEquipo)recurso).Origen = OrigenDeRecurso.Nacional;
                    recurso.Unidad = UnidadMedidaFactory.CrearHora();
                    break;
                case TipoDeRecurso.Auxiliar:
                    recurso = new RecursoAuxiliar { Unidad = UnidadMedidaFactory.CrearMetroCuadrado() };
                    break;
                case TipoDeRecurso.Concepto:
                    recurso = new RecursoConcepto { Unidad = UnidadMedidaFactory.CrearMetroCuadrado() };
                    break;
                case TipoDeRecurso.Contrato:
                    recurso = new RecursoContrato { Unidad = UnidadMedidaFactory.CrearMetroCuadrado() };
                    break;
                case TipoDeRecurso.Flete:
                    // Freight is the only type created in cubic metres.
                    recurso = new Flete { Unidad = UnidadMedidaFactory.CrearMetroCubico() };
                    break;
            }

            // A null Naturalezas list leaves Naturaleza unset. Otherwise cost-per-hour equipment
            // is looked up under TipoDeRecurso.Equipo, and every other resource under its own
            // Tipo.
            if (recurso != null && configuracionRecurso != null && configuracionRecurso.Naturalezas != null)
            {
                var naturalezaDeRecursos = configuracionRecurso.Naturalezas;
                if (recurso.Tipo == TipoDeRecurso.EquipoCostoHorario)
                {
                    AsignaNaturalezaCostoHorario(recurso, TipoDeRecurso.Equipo, naturalezaDeRecursos);
                }
                else
                {
                    AsignaNaturalezaDeRecurso(recurso, naturalezaDeRecursos);                    
                }
            }

            return recurso;
        }
        /// <summary>
        /// Always creates a RecursoContrato in square metres with the given clave. Unlike the typed
        /// overload, a null configuration does not throw: it, like a null Naturalezas list, returns
        /// the resource without a nature.
        /// </summary>
        public virtual Recurso CrearRecurso(string clave, IConfiguracionRecurso configuracionRecurso)
        {
            var recurso = new RecursoContrato { Unidad = UnidadMedidaFactory.CrearMetroCuadrado(), Clave = clave };

            if ( configuracionRecurso == null ) return recurso;
            if (configuracionRecurso.Naturalezas == null) return recurso;

            var naturalezaDeRecursos = configuracionRecurso.Naturalezas;
            AsignaNaturalezaDeRecurso(recurso, naturalezaDeRecursos);

            return recurso;
        }
        public Recurso CrearRecurso(Recurso prototipo, TipoDeRecurso tipoDeRecurso)
        {
            return null;
        }
        /// <summary>
        /// Takes the first nature whose TipoRecurso equals the resource's own Tipo; when nothing
        /// matches, Naturaleza becomes null. Virtual so subclasses can choose differently.
        /// </summary>
        protected virtual void AsignaNaturalezaDeRecurso(Recurso recurso, IList<NaturalezaDeRecurso> naturalezaDeRecursos)
        {
            // obtener la naturaleza del recurso.
            recurso.Naturaleza = naturalezaDeRecursos.FirstOrDefault(n => n.TipoRecurso == recurso.Tipo);
        }
        /// <summary>
        /// Same first-match lookup, but by the type passed in, which lets cost-per-hour equipment
        /// take the Equipo nature.
        /// </summary>
        protected virtual void AsignaNaturalezaCostoHorario(Recurso recurso, TipoDeRecurso tipo, IList<NaturalezaDeRecurso> naturalezaDeRecursos)
        {
            // obtener la naturaleza del recurso.
            recurso.Naturaleza = naturalezaDeRecursos.FirstOrDefault(n => n.TipoRecurso == tipo);
        }
        /// <summary>
        /// Requires configuracionRecurso.ConfiguracionDeEquipo to be non-null. The factor
        /// percentages are applied first, so the values assigned below override anything that call
        /// set on the same properties.
        /// </summary>
        protected virtual CostoHorario CrearCostoHorario(IConfiguracionRecurso configuracionRecurso)
        {
            var result = new CostoHorario();

            result.AplicarConfiguracionDeFactores(configuracionRecurso.ConfiguracionDeEquipo.PorcentajesEquipoCH);

            // Only Estandar and Argentina are mapped; any other calculation type leaves
            // FormaDeCalculo at the CostoHorario default.
            switch (configuracionRecurso.ConfiguracionDeEquipo.TipoDeCalculoCargosFijos)
            {
                case Recursos.EquipoCostoHorario.TipoDeCalculoCargosFijos.Estandar:
                    result.FormaDeCalculo = FormaDeCalculoDeEquipo.Estandar;
                    break;
                case Recursos.EquipoCostoHorario.TipoDeCalculoCargosFijos.Argentina:
                    result.FormaDeCalculo = FormaDeCalculoDeEquipo.Argentina;
                    break;
            }


            result.VidaEconomica = new decimal(1600);
            result.TiempoTrabajadoPorAnio = new decimal(800);
            // decimal(20, 0, 0, false, 2) is 20 with two decimal places, so the factor is 0.20.
            result.FactorDeMantenimiento = new decimal(20, 0, 0, false, 2);
            // Of the numeric values, only interest and insurance come from the configuration; the
            // rest are fixed starting values.
            result.TasaDeInteresAnual = configuracionRecurso.ConfiguracionDeEquipo.TasaDeInteresAnual;
            result.PrimaDeSegurosAnual = configuracionRecurso.ConfiguracionDeEquipo.PrimaSeguroAnual;
            result.NumeroDeLlantas = 1;
            result.VidaEconomicaDeLlantas = new decimal(4000);
            result.VidaEconomicaDePiezasEspeciales = new decimal(1000);
            result.FactorDeOperacion = decimal.One;

            return result;
        }
        /// <summary>
        /// Static path that needs no IConfiguracionRecurso: labour gets no Fsr settings, and
        /// equipment is built by the private helpers. A null configuracionEquipo is accepted for
        /// every type except EquipoCostoHorario, which throws ArgumentNullException. Unlisted types
        /// return null.
        /// </summary>
        public static Recurso CrearRecurso(TipoDeRecurso tipo, ConfiguracionEquipo configuracionEquipo,
            IList<NaturalezaDeRecurso> naturalezas, RecalculoInfo recalculoInfo)
        {
            Recurso recurso = null;
            switch (tipo)
            {
                case TipoDeRecurso.Material:
                    recurso = new RecursoMaterial { Unidad = UnidadMedidaFactory.CrearMetroCuadrado() };
                        ((RecursoMaterial)recurso).Origen = OrigenDeRecurso.Nacional;
                        ((RecursoMaterial)recurso).TipoMaterial = TipoDeMaterial.Consumo;
                    break;
                case TipoDeRecurso.ManoDeObra:
                    recurso = new RecursoManoDeObra { Unidad = UnidadMedidaFactory.CrearJornada() };
                    break;
                case TipoDeRecurso.Herramienta:
                    recurso = new RecursoHerramienta { Unidad = UnidadMedidaFactory.CrearPorcentajeDeManoDeObra() };
                    break;
                case TipoDeRecurso.Equipo:
                    recurso = CrearEquipo();
                    break;
                case TipoDeRecurso.EquipoCostoHorario:
                    recurso = CrearCostoHorario(configuracionEquipo, recalculoInfo);
                    break;
                case TipoDeRecurso.Auxiliar:
                    recurso = new RecursoAuxiliar { Unidad = UnidadMedidaFactory.CrearMetroCuadrado() };
                    break;
                case TipoDeRecurso.Concepto:
                    recurso = new RecursoConcepto { Unidad = UnidadMedidaFactory.CrearMetroCuadrado() };
                    break;
                case TipoDeRecurso.Contrato:
                    recurso = new RecursoContrato { Unidad = UnidadMedidaFactory.CrearMetroCuadrado() };
                    break;
                case TipoDeRecurso.Flete:
                    recurso = new Flete { Unidad = UnidadMedidaFactory.CrearMetroCubico() };
                    break;
            }

            if (recurso != null && naturalezas != null)
            {
                // Cost-per-hour equipment takes the Equipo nature and every other type uses its
                // own; a null naturalezas list leaves Naturaleza unset.
                var tipoNaturaleza = tipo == TipoDeRecurso.EquipoCostoHorario ? TipoDeRecurso.Equipo : tipo;
                // obtener la naturaleza del recurso.
                recurso.Naturaleza = naturalezas.FirstOrDefault(n => n.TipoRecurso == tipoNaturaleza);
            }

            return recurso;
        }
        /// <summary>
        /// Plain equipment with an hourly unit, Propio and Nacional, as in the instance Equipo
        /// branch.
        /// </summary>
        private static RecursoEquipo CrearEquipo()
        {
            return new RecursoEquipo
                {
                    Unidad = UnidadMedidaFactory.CrearHora(),
                    Propietario = PropierarioDeRecurso.Propio,
                    Origen = OrigenDeRecurso.Nacional
                };
        }
        /// <summary>
        /// Static twin of the virtual CrearCostoHorario with the same starting values. It also sets
        /// ownership, origin and the hourly unit itself, so the static CrearRecurso needs no
        /// further steps.
        /// </summary>
        private static CostoHorario CrearCostoHorario(ConfiguracionEquipo configuracion, RecalculoInfo recalculoInfo)
        {
            if (configuracion == null)
            {
                throw new ArgumentNullException(ErrorConfiguracionNula);
            }
            var equipo = new CostoHorario();

            equipo.AplicarConfiguracionDeFactores(configuracion.PorcentajesEquipoCH);

            switch (configuracion.TipoDeCalculoCargosFijos)
            {
                case TipoDeCalculoCargosFijos.Estandar:
                    equipo.FormaDeCalculo = FormaDeCalculoDeEquipo.Estandar;
                    break;
                case TipoDeCalculoCargosFijos.Argentina:
                    equipo.FormaDeCalculo = FormaDeCalculoDeEquipo.Argentina;
                    break;
            }
            equipo.VidaEconomica = new decimal(1600);
            equipo.TiempoTrabajadoPorAnio = new decimal(800);
            equipo.FactorDeMantenimiento = new decimal(20, 0, 0, false, 2);
            equipo.FactorDeOperacion = decimal.One;
            equipo.TasaDeInteresAnual = configuracion.TasaDeInteresAnual;
            equipo.PrimaDeSegurosAnual = configuracion.PrimaSeguroAnual;
            equipo.NumeroDeLlantas = 1;
            equipo.VidaEconomicaDeLlantas = new decimal(4000);
            equipo.VidaEconomicaDePiezasEspeciales = new decimal(1000);

            if (equipo == null)
            {
                throw new InvalidOperationException("No ha sido posible crear un nuevo equipo costo horario.");
            }
            equipo.Propietario = PropierarioDeRecurso.Propio;
            equipo.Origen = OrigenDeRecurso.Nacional;
            equipo.Unidad = UnidadMedidaFactory.CrearHora();
            return equipo;
        }
    }
}
