/*
 * Builds a flat, editable view of a piece of equipment from a RecursoEquipo. It first copies the
 * fields shared by every resource through the base view, then merges the resource's custom
 * properties, then copies the descriptive equipment fields. For equipment whose Tipo is not
 * EquipoCostoHorario, it stores only the national and foreign currency totals and resets every
 * hourly-cost field. For EquipoCostoHorario equipment, the source must also be a CostoHorario, and
 * the full hourly-cost breakdown is copied from it. The constructor taking a resource is the usual
 * entry point; CopiarEstado can also be called again to refresh an existing view.
 */
using System;
using System.Collections;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessDomain.Vistas
{
    /// <summary>
    /// Clase de negocios para definir la vista del recurso de tipo Equipo.
    /// </summary>
    public class EquipoVista : RecursoVista
    {
        #region Miembros de la clase

        private const string MensajeInsumoNoValido = "El insumo proporcionado no es de tipo 'EquipoCostoHorario'.";
        #endregion

        #region Constructores

        /// <summary>
        /// Constructor por default.
        /// </summary>
        public EquipoVista() : base()
        {
        }

        /// <summary>
        /// Constructor que copia el estado del objeto que se le proporciona.
        /// </summary>
        public EquipoVista(RecursoEquipo recurso) : base(recurso)
        {
            // The base constructor already calls the virtual CopiarEstado, and that call
            // dispatches to the override below. This line therefore runs the same copy a second
            // time on the same source. Each assignment writes the same source values again, and
            // the custom property merge sets the same keys to the same values.
            this.CopiarEstado(recurso);
        }

        #endregion

        #region Propiedades
        public virtual EstatusEquipo Estatus { get; set; }

        /// <summary>
        /// Obtiene o establece el costo de equipo en espera.
        /// </summary>
        /// 
        public virtual decimal CostoEnEspera { get; set; }

        /// <summary>
        /// Obtiene o establece el costo de equipo inactivo.
        /// </summary>
        /// 
        public virtual decimal CostoInactivo { get; set; }

        /// <summary>
        /// Obtiene o establece el costo por depreciacion en moneda nacional y en moneda extranjera.
        /// </summary>
        public virtual Decimal? Depreciacion { get; set; }
        /// <summary>
        /// These two per-currency values are non-nullable, so they always hold a number. The
        /// combined Depreciacion is nullable and stays null for equipment that is not
        /// EquipoCostoHorario. Mantenimiento and Operacion below follow the same pattern.
        /// </summary>
        public virtual Decimal DepreciacionMonedaNacional { get; set; }
        public virtual Decimal DepreciacionMonedaExtranjera { get; set; }

        /// <summary>
        /// Obtiene o establece el costo por mantenimiento en moneda nacional y en moneda extranjera.
        /// </summary>
        public virtual Decimal? Mantenimiento { get; set; }
        public virtual Decimal MantenimientoMonedaNacional { get; set; }
        public virtual Decimal MantenimientoMonedaExtranjera { get; set; }

        /// <summary>
        /// Obtiene o establece el costo por operación en moneda nacional y en moneda extranjera.
        /// </summary>
        public virtual Decimal? Operacion { get; set; }
        public virtual Decimal OperacionMonedaNacional { get; set; }
        public virtual Decimal OperacionMonedaExtranjera { get; set; }
        /// <summary>
        /// Propietario through DescripcionPropietario are descriptive fields. CopiarEstado copies
        /// them for every equipment type, before it chooses between the two branches.
        /// </summary>
        public virtual PropierarioDeRecurso Propietario { get; set; }
        public virtual OrigenDeRecurso Origen { get; set; }
        public virtual String Marca { get; set; }
        public virtual String Modelo { get; set; }
        public virtual String Placas { get; set; }
        public virtual String NoDeSerie { get; set; }
        public virtual String Pais { get; set; }
        public virtual String Anio { get; set; }
        public virtual String UbicacionActual { get; set; }
        public virtual String UsoActual { get; set; }
        public virtual String Capacidad { get; set; }
        public virtual String VidaUtil { get; set; }
        public virtual String DescripcionPropietario { get; set; }
        /// <summary>
        /// From here to the end of the region, every property holds hourly-cost data. CopiarEstado
        /// fills them only from a CostoHorario source. For other equipment it resets them to null,
        /// except for MonedaDeAnalisis, Motor and NumeroDeLlantas, which get non-null defaults.
        /// </summary>
        public virtual Decimal? ValorDeAdquisicion { get; set; }
        /// <summary>
        /// Only CopiarEstado sets ValorDeAdquisicionMo, and it derives the value from
        /// ValorDeAdquisicion rather than from its own source field.
        /// </summary>
        public virtual Decimal? ValorDeAdquisicionMo { get; set; }
        public virtual Decimal? ValorDeAdquisicionMn { get; set; }
        public virtual Decimal? ValorDeAdquisicionMe { get; set; }
        public virtual Opus.BusinessDomain.Propuesta.Moneda MonedaDeAnalisis { get; set; }
        public virtual Decimal? ValorDeLlantas { get; set; }
        public virtual Decimal? ValorTotalDeLlantas { get; set; }
        public virtual Decimal? ValorDePiezasEspeciales { get; set; }
        public virtual Decimal? ValorNeto { get; set; }
        public virtual Decimal? ValorNetoMn { get; set; }
        public virtual Decimal? ValorNetoMe { get; set; }
        public virtual Decimal? PorcentajeDeRescate { get; set; }
        public virtual Decimal? ValorDeRescate { get; set; }
        public virtual Decimal? ValorDeRescateMn { get; set; }
        public virtual Decimal? ValorDeRescateMe { get; set; }
        public virtual Decimal? VidaEconomica { get; set; }
        public virtual Decimal? HorasPorTurno { get; set; }
        public virtual Decimal? TiempoTrabajadoPorAnio { get; set; }
        public virtual Decimal? TasaDeInteresAnual { get; set; }
        public virtual Decimal? PrimaDeSegurosAnual { get; set; }
        public virtual Decimal? FactorDeMantenimiento { get; set; }
        public virtual Decimal? CoeficienteDeAlmacenamiento { get; set; }
        public virtual TipoDeMotor Motor { get; set; }
        public virtual Decimal? PotenciaNominalEnHp { get; set; }
        public virtual Decimal? PotenciaNominalEnKw { get; set; }
        /// <summary>
        /// Declared as nullable, but CopiarEstado gives it a number in both branches: 0 for other
        /// equipment, and a converted value for CostoHorario.
        /// </summary>
        public virtual Decimal? NumeroDeLlantas { get; set; }
        public virtual Decimal? VidaEconomicaDeLlantas { get; set; }
        public virtual Decimal? VidaEconomicaDePiezasEspeciales { get; set; }
        public virtual Decimal? FactorDeOperacion { get; set; }
        public virtual Double? CoeficienteDeCombustible { get; set; }
        public virtual Decimal? ConsumoDeCombustible { get; set; }
        public virtual Decimal? ConsumoDeCapacidadInstalada { get; set; }
        public virtual Decimal? CapacidadDeCarter { get; set; }

        public virtual Decimal? TiempoParaCambioDeAceite { get; set; }
        public virtual Decimal? ConsumoEntreCambiosDeAceite { get; set; }
        public virtual Decimal? CantidadDeLubricante { get; set; }
        public virtual Decimal? ConsumoDeLubricante { get; set; }
        public virtual Decimal? CapacidadInstaladaPorHora { get; set; }
        public virtual Decimal? MesesTrabajadosPorAnio { get; set; }
        public virtual Double? FactorDeLubricante { get; set; }
        public virtual Decimal? PotenciaNominalEnCfm { get; set; }
        public virtual Decimal? Inversion { get; set; }
        public virtual Decimal? InversionMn { get; set; }
        public virtual Decimal? InversionMe { get; set; }
        public virtual Decimal? Seguro { get; set; }
        public virtual Decimal? SeguroMn { get; set; }
        public virtual Decimal? SeguroMe { get; set; }
        public virtual Decimal? Almacenamiento { get; set; }
        public virtual Decimal? AlmacenamientoMn { get; set; }
        public virtual Decimal? AlmacenamientoMe { get; set; }
        public virtual Decimal? OtrosCargosFijos { get; set; }
        public virtual Decimal? OtrosCargosFijosMn { get; set; }
        public virtual Decimal? OtrosCargosFijosMe { get; set; }
        public virtual Decimal? TotalDeCombustible { get; set; }
        public virtual Decimal? TotalDeCombustibleMn { get; set; }
        public virtual Decimal? TotalDeCombustibleMe { get; set; }
        public virtual Decimal? TotalDeCapacidadInstalada { get; set; }
        public virtual Decimal? TotalDeCapacidadInstaladaMn { get; set; }
        public virtual Decimal? TotalDeCapacidadInstaladaMe { get; set; }

        public virtual Decimal? TotalDeLubricante { get; set; }
        public virtual Decimal? TotalDeLubricanteMn { get; set; }
        public virtual Decimal? TotalDeLubricanteMe { get; set; }
        public virtual Decimal? TotalDeLlantas { get; set; }
        public virtual Decimal? TotalDeLlantasMn { get; set; }
        public virtual Decimal? TotalDeLlantasMe { get; set; }
        public virtual Decimal? TotalDePiezasEspeciales { get; set; }
        public virtual Decimal? TotalDePiezasEspecialesMn { get; set; }
        public virtual Decimal? TotalDePiezasEspecialesMe { get; set; }
        public virtual Decimal? TotalDeOtrasFuentesDeEnergia { get; set; }
        public virtual Decimal? TotalDeOtrasFuentesDeEnergiaMn { get; set; }
        public virtual Decimal? TotalDeOtrasFuentesDeEnergiaMe { get; set; }
        #endregion

        #region Metodos
        /// <summary>
        /// Overrides the base copy. It accepts only a RecursoEquipo and throws ArgumentException
        /// for any other Recurso. When Tipo is EquipoCostoHorario, the argument must also be a
        /// CostoHorario. The order of steps matters: shared resource state first, then custom
        /// properties, then descriptive fields, then one of the two cost branches. A failure in the
        /// CostoHorario check therefore leaves the earlier steps already applied.
        /// </summary>
        public override void CopiarEstado(Recurso recurso)
        {
            // The `as` cast yields null instead of throwing, so the check below handles both a
            // null argument and a resource of the wrong type.
            RecursoEquipo esteRecurso = recurso as RecursoEquipo;

            //verificar que ya no es null
            if (esteRecurso == null)
            {
                // The message reads recurso.Clave. If recurso itself is null, that read throws
                // NullReferenceException before the ArgumentException can be created.
                throw new ArgumentException(String.Format("El insumo {0} no es de tipo Equipo.", recurso.Clave));
            }

            //Copiar el estado los atributos generales de un insumo
            base.CopiarEstado(recurso);

            // Mezclar el estado de los custom properties
            Hashtable colectionDestino = GetAdusCollection("baseCustomProperties");
            // Merges the source's custom property table into this view's table. If the source has
            // no table, nothing is merged and the view keeps its own entries.
            Hashtable baseCustomProperties = esteRecurso.GetAdusCollection("baseCustomProperties");
            if (baseCustomProperties != null)
            {
                foreach (DictionaryEntry entry in baseCustomProperties)
                {
                    // Source entries replace any destination entry with the same key. Keys that
                    // exist only in the destination are left in place.
                    colectionDestino[entry.Key] = entry.Value;
                }
            }



            // These fields are copied for every equipment type. They are assigned before the
            // CostoHorario check, so they stay updated even if that check throws.
            this.Estatus = esteRecurso.Estatus;
            this.Propietario = esteRecurso.Propietario;
            this.Origen = esteRecurso.Origen;
            this.Marca = esteRecurso.Marca;
            this.Modelo = esteRecurso.Modelo;
            this.Placas = esteRecurso.Placas;
            this.NoDeSerie = esteRecurso.NoDeSerie;
            this.Pais = esteRecurso.Pais;
            this.Anio = esteRecurso.Anio;
            this.UbicacionActual = esteRecurso.UbicacionActual;
            this.UsoActual = esteRecurso.UsoActual;
            this.Capacidad = esteRecurso.Capacidad;
            this.VidaUtil = esteRecurso.VidaUtil;
            this.DescripcionPropietario = esteRecurso.DescripcionPropietario;

            // Copiar el estado de los atributos de un equipo, que no es de tipo CostoHorario.
            if (esteRecurso.Tipo != TipoDeRecurso.EquipoCostoHorario)
            {
                // Equipment without hourly costs keeps only the per-currency totals for
                // depreciation, maintenance and operation. The combined values, and every
                // hourly-cost input and total, are reset so that no value left from an earlier
                // copy survives.
                this.Depreciacion = null;
                this.DepreciacionMonedaNacional = esteRecurso.DepreciacionMonedaNacional;
                this.DepreciacionMonedaExtranjera = esteRecurso.DepreciacionMonedaExtranjera;
                this.Mantenimiento = null;
                this.MantenimientoMonedaNacional = esteRecurso.MantenimientoMonedaNacional;
                this.MantenimientoMonedaExtranjera = esteRecurso.MantenimientoMonedaExtranjera;
                this.Operacion = null;
                this.OperacionMonedaNacional = esteRecurso.OperacionMonedaNacional;
                this.OperacionMonedaExtranjera = esteRecurso.OperacionMonedaExtranjera;
                this.ValorDeAdquisicion = null;
                this.ValorDeAdquisicionMn = null;
                this.ValorDeAdquisicionMe = null;
                // A new, empty Moneda is created rather than null, so MonedaDeAnalisis is never
                // null after this branch.
                this.MonedaDeAnalisis = new Opus.BusinessDomain.Propuesta.Moneda();
                this.ValorDeLlantas = null;
                this.ValorTotalDeLlantas = null;
                this.ValorDePiezasEspeciales = null;
                this.ValorNeto = null;
                this.ValorNetoMn = null;
                this.ValorNetoMe = null;
                this.PorcentajeDeRescate = null;
                this.ValorDeRescate = null;
                this.ValorDeRescateMn = null;
                this.ValorDeRescateMe = null;
                this.VidaEconomica = null;
                this.TiempoTrabajadoPorAnio = null;
                this.HorasPorTurno = null;
                this.TasaDeInteresAnual = null;
                this.PrimaDeSegurosAnual = null;
                this.FactorDeMantenimiento = null;
                this.CoeficienteDeAlmacenamiento = null;
                // Motor and NumeroDeLlantas get concrete defaults (no engine, 0 tires) instead of
                // null, unlike the neighboring fields.
                this.Motor = TipoDeMotor.NoUtiliza;
                this.PotenciaNominalEnHp = null;
                this.PotenciaNominalEnKw = null;
                this.NumeroDeLlantas = 0;
                this.VidaEconomicaDeLlantas = null;
                this.VidaEconomicaDePiezasEspeciales = null;
                this.FactorDeOperacion = null;
                this.CoeficienteDeCombustible = null;
                this.ConsumoDeCombustible = null;
                this.ConsumoDeCapacidadInstalada = null;
                this.CapacidadDeCarter = null;
                this.TiempoParaCambioDeAceite = null;
                this.ConsumoEntreCambiosDeAceite = null;
                this.CantidadDeLubricante = null;
                this.ConsumoDeLubricante = null;
                this.CapacidadInstaladaPorHora = null;
                this.MesesTrabajadosPorAnio = null;
                this.FactorDeLubricante = null;
                this.PotenciaNominalEnCfm = null;
                this.ValorDeAdquisicionMo = null;
                this.Inversion = null;
                this.InversionMn = null;
                this.InversionMe = null;
                this.Seguro = null;
                this.SeguroMn = null;
                this.SeguroMe = null;
                this.Almacenamiento = null;
                this.AlmacenamientoMn = null;
                this.AlmacenamientoMe = null;
                this.OtrosCargosFijos = null;
                this.OtrosCargosFijosMn = null;
                this.OtrosCargosFijosMe = null;
                this.TotalDeCombustible = null;
                this.TotalDeCombustibleMn = null;
                this.TotalDeCombustibleMe = null;
                this.TotalDeCapacidadInstalada = null;
                this.TotalDeCapacidadInstaladaMn = null;
                this.TotalDeCapacidadInstaladaMe = null;
                this.TotalDeLubricante = null;
                this.TotalDeLubricanteMn = null;
                this.TotalDeLubricanteMe = null;
                this.TotalDeLlantas = null;
                this.TotalDeLlantasMn = null;
                this.TotalDeLlantasMe = null;
                this.TotalDePiezasEspeciales = null;
                this.TotalDePiezasEspecialesMn = null;
                this.TotalDePiezasEspecialesMe = null;
                this.TotalDeOtrasFuentesDeEnergia = null;
                this.TotalDeOtrasFuentesDeEnergiaMn = null;
                this.TotalDeOtrasFuentesDeEnergiaMe = null;
                // Returning here skips the CostoHorario cast, so plain equipment never has to be a
                // CostoHorario. CostoEnEspera and CostoInactivo are not touched on this path: they
                // keep their current value, which is 0 on a newly built view.
                return;
            }
            
            // Copiar el estado de un equipo de tipo CostoHorario
            CostoHorario costoHorario = recurso as CostoHorario;

            // A resource whose Tipo is EquipoCostoHorario but whose runtime type is not
            // CostoHorario fails here. By this point the base state, custom properties and
            // descriptive fields have already been overwritten.
            if (costoHorario == null)
            {
                throw new ArgumentException(String.Format("El insumo {0} no es de tipo Equipo Costo Horario.", recurso.Clave));
            }

            this.Depreciacion = costoHorario.Depreciacion;
            // Convert.ToDecimal fills the non-nullable per-currency properties. A null passed as
            // an object becomes 0, so these values are never null on this path.
            this.DepreciacionMonedaNacional = Convert.ToDecimal(costoHorario.DepreciacionMn);
            this.DepreciacionMonedaExtranjera = Convert.ToDecimal(costoHorario.DepreciacionMe);
            this.Mantenimiento = costoHorario.Mantenimiento;
            this.MantenimientoMonedaNacional = Convert.ToDecimal(costoHorario.MantenimientoMn);
            this.MantenimientoMonedaExtranjera = Convert.ToDecimal(costoHorario.MantenimientoMe);
            // The view's Operacion comes from the source's TotalDeOperacion, together with its Mn
            // and Me parts.
            this.Operacion = costoHorario.TotalDeOperacion;
            this.OperacionMonedaNacional = Convert.ToDecimal(costoHorario.TotalDeOperacionMn);
            this.OperacionMonedaExtranjera = Convert.ToDecimal(costoHorario.TotalDeOperacionMe);
            // This is the only place that sets CostoEnEspera and CostoInactivo.
            this.CostoEnEspera = Convert.ToDecimal(costoHorario.CostoEnEspera);
            this.CostoInactivo = Convert.ToDecimal(costoHorario.CostoInactivo);
            this.ValorDeAdquisicion = costoHorario.ValorDeAdquisicion;
            this.ValorDeAdquisicionMn = costoHorario.ValorDeAdquisicionMn;
            this.ValorDeAdquisicionMe = costoHorario.ValorDeAdquisicionMe;
            // ValorDeAdquisicionMo is converted from ValorDeAdquisicion. When that value is null,
            // the result is 0, not null. The other branch sets ValorDeAdquisicionMo to null.
            this.ValorDeAdquisicionMo = Convert.ToDecimal(costoHorario.ValorDeAdquisicion);
            this.ValorDeLlantas = costoHorario.ValorDeLlantas;
            this.ValorTotalDeLlantas = costoHorario.ValorTotalDeLlantas;
            this.ValorDePiezasEspeciales = costoHorario.ValorDePiezasEspeciales;
            this.ValorNeto = costoHorario.ValorNeto;
            this.ValorNetoMn = costoHorario.ValorNetoMn;
            this.ValorNetoMe = costoHorario.ValorNetoMe;
            this.PorcentajeDeRescate = costoHorario.PorcentajeDeRescate;
            this.ValorDeRescate = costoHorario.ValorDeRescate;
            this.ValorDeRescateMn = costoHorario.ValorDeRescateMn;
            this.ValorDeRescateMe = costoHorario.ValorDeRescateMe;
            this.VidaEconomica = costoHorario.VidaEconomica;
            this.TiempoTrabajadoPorAnio = costoHorario.TiempoTrabajadoPorAnio;
            this.HorasPorTurno = costoHorario.HorasPorTurno;
            this.TasaDeInteresAnual = costoHorario.TasaDeInteresAnual;
            this.PrimaDeSegurosAnual = costoHorario.PrimaDeSegurosAnual;
            this.FactorDeMantenimiento = costoHorario.FactorDeMantenimiento;
            this.CoeficienteDeAlmacenamiento = costoHorario.CoeficienteDeAlmacenamiento;
            this.Motor = costoHorario.Motor;
            this.PotenciaNominalEnHp = costoHorario.PotenciaNominalEnHp;
            this.PotenciaNominalEnKw = costoHorario.PotenciaNominalEnKw;
            // Converted to decimal so that the nullable decimal property gets a number whatever
            // numeric type the source uses.
            this.NumeroDeLlantas = Convert.ToDecimal(costoHorario.NumeroDeLlantas);
            this.VidaEconomicaDeLlantas = costoHorario.VidaEconomicaDeLlantas;
            this.VidaEconomicaDePiezasEspeciales = costoHorario.VidaEconomicaDePiezasEspeciales;
            this.FactorDeOperacion = costoHorario.FactorDeOperacion;
            // CoeficienteDeCombustible and FactorDeLubricante are stored as Double? rather than
            // decimal, and are copied unchanged.
            this.CoeficienteDeCombustible = costoHorario.CoeficienteDeCombustible;
            this.ConsumoDeCombustible = costoHorario.ConsumoDeCombustible;
            this.ConsumoDeCapacidadInstalada = costoHorario.ConsumoDeCapacidadInstalada;
            this.CapacidadDeCarter = costoHorario.CapacidadDeCarter;
            this.TiempoParaCambioDeAceite = costoHorario.TiempoParaCambioDeAceite;
            this.ConsumoEntreCambiosDeAceite = costoHorario.ConsumoEntreCambiosDeAceite;
            this.CantidadDeLubricante = costoHorario.CantidadDeLubricante;
            this.ConsumoDeLubricante = costoHorario.ConsumoDeLubricante;
            this.CapacidadInstaladaPorHora = costoHorario.CapacidadInstaladaPorHora;
            this.MesesTrabajadosPorAnio = costoHorario.MesesTrabajadosPorAnio;
            this.FactorDeLubricante = costoHorario.FactorDeLubricante;
            this.PotenciaNominalEnCfm = costoHorario.PotenciaNominalEnCfm;
            // The remaining inputs and totals, with their Mn and Me parts, are copied one-to-one,
            // so nulls in the source stay null in the view.
            this.Inversion = costoHorario.Inversion;
            this.InversionMn = costoHorario.InversionMn;
            this.InversionMe = costoHorario.InversionMe;
            this.Seguro = costoHorario.Seguro;
            this.SeguroMn = costoHorario.SeguroMn;
            this.SeguroMe = costoHorario.SeguroMe;
            this.Almacenamiento = costoHorario.Almacenamiento;
            this.AlmacenamientoMn = costoHorario.AlmacenamientoMn;
            this.AlmacenamientoMe = costoHorario.AlmacenamientoMe;
            this.OtrosCargosFijos = costoHorario.OtrosCargosFijos;
            this.OtrosCargosFijosMn = costoHorario.OtrosCargosFijosMn;
            this.OtrosCargosFijosMe = costoHorario.OtrosCargosFijosMe;
            this.TotalDeCombustible = costoHorario.TotalDeCombustible;
            this.TotalDeCombustibleMn = costoHorario.TotalDeCombustibleMn;
            this.TotalDeCombustibleMe = costoHorario.TotalDeCombustibleMe;
            this.TotalDeCapacidadInstalada = costoHorario.TotalDeCapacidadInstalada;
            this.TotalDeCapacidadInstaladaMn = costoHorario.TotalDeCapacidadInstaladaMn;
            this.TotalDeCapacidadInstaladaMe = costoHorario.TotalDeCapacidadInstaladaMe;
            this.TotalDeLubricante = costoHorario.TotalDeLubricante;
            this.TotalDeLubricanteMn = costoHorario.TotalDeLubricanteMn;
            this.TotalDeLubricanteMe = costoHorario.TotalDeLubricanteMe;
            this.TotalDeLlantas = costoHorario.TotalDeLlantas;
            this.TotalDeLlantasMn = costoHorario.TotalDeLlantasMn;
            this.TotalDeLlantasMe = costoHorario.TotalDeLlantasMe;
            this.TotalDePiezasEspeciales = costoHorario.TotalDePiezasEspeciales;
            this.TotalDePiezasEspecialesMn = costoHorario.TotalDePiezasEspecialesMn;
            this.TotalDePiezasEspecialesMe = costoHorario.TotalDePiezasEspecialesMe;
            this.TotalDeOtrasFuentesDeEnergia = costoHorario.TotalDeOtrasFuentesDeEnergia;
            this.TotalDeOtrasFuentesDeEnergiaMn = costoHorario.TotalDeOtrasFuentesDeEnergiaMn;
            this.TotalDeOtrasFuentesDeEnergiaMe = costoHorario.TotalDeOtrasFuentesDeEnergiaMe;
        }
        #endregion
    }
}
