/*
 * Builds the time-distributed schedule of indirect personnel for one project session. The public
 * entry point loads grouped personnel rows and optionally drops some by code prefix. The private
 * pipeline then loads the proposal and the calculation configuration, turns grouping rows into
 * Central entries and the other rows into Campo entries, and spreads each entry's quantities over
 * time. Creation and distribution share instance state: the result list, two Id-keyed maps of
 * grouping entries and the current parent per type. That state is reset at the start of each
 * calculation and then filled row by row, so the creation methods depend on that reset and on the
 * order rows are processed. Each entry is spread monthly, biweekly or weekly by pay frequency when
 * its dates are usable and its calculation type is Personal, otherwise as a uniform daily
 * quantity.
 */
namespace Opus.BusinessComponents.Services
{
    using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Services;
    using Opus.BusinessComponents.Repositories;
    using Opus.BusinessDomain.Indirectos;
    using Opus.BusinessDomain.Indirectos.DTOS;
    using Opus.BusinessDomain.Propuesta;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Gantt = Opus.Gantt;

    public class PersonalDeIndirectosService
    {
        private Gantt.Schedule schedule;
        private ProyectoPropuesta proyectoPropuesta;
        private FechasProgramaService fechasProgramaService;
        private string projectSessionId;
        /// <summary>
        /// The list built by the current calculation and returned to the caller. Grouping entries
        /// appended here while rows are being created become part of the result.
        /// </summary>
        private List<PersonalEnIndirecto> listaPersonalEnIndirectos;
        /// <summary>
        /// Grouping entries keyed by Id, one map per personnel type. They let every row under the
        /// same grouping share one instance, and let the uniform distribution add a child's daily
        /// quantity to its grouping.
        /// </summary>
        private Dictionary<int, PersonalEnIndirecto> MapeoAgrupadoresCentral;
        private Dictionary<int, PersonalEnIndirecto> MapeoAgrupadoresCampo;
        /// <summary>
        /// The grouping resolved for the most recent row of each type, or null when that row had
        /// none.
        /// </summary>
        PersonalEnIndirecto mainParentCentral;
        PersonalEnIndirecto mainParentCampo;
        /// <summary>
        /// Starts as the constructor value, but a calculation can switch it to false. It is never
        /// set back, so later calls on the same instance keep the simple path.
        /// </summary>
        private bool incluirOficinaCentral;
        /// <summary>
        /// Loaded at the start of each calculation. Its TipoDeCalculoOficinaCentral decides how
        /// both creation methods set Cantidad.
        /// </summary>
        private ConfiguracionCalculoIndirectos configuracionCalculoIndirectos;

        /// <summary>
        /// Nothing is loaded here. The session id is used later for both the personnel query and
        /// the proposal lookup.
        /// </summary>
        public PersonalDeIndirectosService(string sessionId, bool incluirOficinaCentral)
        {
            this.projectSessionId = sessionId;
            this.incluirOficinaCentral = incluirOficinaCentral;
        }

        /// <summary>
        /// Each access builds a new factory and repository and casts the result. The cast throws
        /// InvalidCastException if the factory returns any other repository type.
        /// </summary>
        private NHIndirectoRepository IndirectosRepository => (NHIndirectoRepository)new NHRepositoryFactory().GetRepository<Indirecto>();

        public IList<PersonalEnIndirecto> CalculaProgramaDePersonalIndirectos()
        {
            // When the central office is excluded, rows whose Codigo starts with the given prefix
            // are removed before any calculation.
            IList<PersonalIndirecto> personalIndirectos = this.incluirOficinaCentral ?
                this.IndirectosRepository.GetPersonalAgrupadoDeIndirectos(this.projectSessionId) :
                this.IndirectosRepository.GetPersonalAgrupadoDeIndirectos(this.projectSessionId).Where(p => !p.Codigo.StartsWith("A-OC")).ToList();

            var resultado = this.CalculaProgramaDePersonalEnIndirectos(personalIndirectos);

            return resultado;
        }

        /// <summary>
        /// The order of steps matters. State is reset, then every central entry is created, then
        /// every field entry, then every entry in the finished list is redistributed, including
        /// grouping entries appended during creation.
        /// </summary>
        private IList<PersonalEnIndirecto> CalculaProgramaDePersonalEnIndirectos(IList<PersonalIndirecto> personalIndirectos)
        {
            var repoProy = new NHProyectoPropuestaRepository();
            // The proposal must exist for this session. Its SesionId, program dates,
            // PersonalIndirecto factor and DiasHabilesSinPago are all read later, so a missing
            // proposal fails with an exception.
            this.proyectoPropuesta = repoProy.FindBy(this.projectSessionId);
            this.fechasProgramaService =
                new FechasProgramaService(this.proyectoPropuesta.SesionId, this.proyectoPropuesta.FechaDeInicioDePrograma,
                    this.proyectoPropuesta.FechaDeTerminoDePrograma);
            // If the configuration cannot be read, a default one is used instead (see
            // GetConfiguracionIndirectos).
            this.configuracionCalculoIndirectos = GetConfiguracionIndirectos();

            // Non-grouping rows become field (Campo) entries, and grouping rows become central
            // entries.
            var personalEnObra = personalIndirectos
                .Where(p => !p.EsAgrupador)
                .ToList();

            var personalEnOficina = personalIndirectos
                .Where(p => p.EsAgrupador)
                .ToList();

            List<PersonalEnIndirecto> listaCalculada = new List<PersonalEnIndirecto>();
            // Resetting here keeps an earlier calculation on the same instance from leaking
            // parents or mapped groupings into this one.
            this.mainParentCentral = null;
            this.mainParentCampo = null;
            this.listaPersonalEnIndirectos = listaCalculada;
            this.MapeoAgrupadoresCentral = new Dictionary<int, PersonalEnIndirecto>();
            this.MapeoAgrupadoresCampo = new Dictionary<int, PersonalEnIndirecto>();

            // When the central office is calculated as a percentage of field posts, the flag is
            // switched off. Both creation methods then take their simple branch: no grouping
            // hierarchy is built, and each entry gets one distribution over its own date range.
            var tipoDeCalculo = this.configuracionCalculoIndirectos.TipoDeCalculoOficinaCentral;
            if (tipoDeCalculo == TipoDeCalculoOficinaCentral.PorcentajeDePuestosObra)
                this.incluirOficinaCentral = false;

            // Central entries are created first, so the central map is already complete before any
            // field row is handled.
            personalEnOficina
                .ForEach(p => listaCalculada.Add(this.CreaPersonalCentral(p, this.configuracionCalculoIndirectos)));

            personalEnObra
                .ForEach(p => listaCalculada.Add(this.CreaPersonalCampo(p, tipoDeCalculo)));

            // ForEach above walks the source lists, not this one, so groupings appended during
            // creation do not disturb it. This loop runs only after the list is complete. A
            // grouping created for a row is appended before that row, so it is redistributed first
            // and only then receives its children's uniform additions.
            foreach (var p in listaCalculada)
            {
                this.RedistribuirCantidades(p, this.proyectoPropuesta.PersonalIndirecto.FactorDeJornadaLaboral);
            }

            return listaCalculada;
        }


        /// <summary>
        /// When the office is not included, the entry only copies the row via Actualiza and gets
        /// one range from FechaDeInicio to FechaDeTermino carrying CantidadPromedio. Cantidad and
        /// ConjuntoDeCantidades are left as the constructor set them. Otherwise the grouping chain
        /// is resolved and mapped, and Cantidad is set from the configuration. For example, with
        /// CantidadPromedio 3 and CantidadPersonalOficinaCentral, Cantidad becomes 3 and
        /// ConjuntoDeCantidades becomes {3, 3}. A configuration value not handled by the switch
        /// leaves Cantidad unchanged.
        /// </summary>
        private PersonalEnIndirecto CreaPersonalCentral(PersonalIndirecto personalEnOficina, ConfiguracionCalculoIndirectos configuracionIndirectos)
        {
            PersonalEnIndirecto resultado;

            if (!this.incluirOficinaCentral)
            {
                resultado = new PersonalEnIndirecto(personalEnOficina, TipoDePersonal.Central);
                resultado.Actualiza(personalEnOficina);
                resultado.DistribucionPorRangoDeFechas = new Dictionary<Tuple<DateTime, DateTime>, decimal>();
                resultado.DistribucionPorRangoDeFechas.Add(Tuple.Create(personalEnOficina.FechaDeInicio, personalEnOficina.FechaDeTermino), personalEnOficina.CantidadPromedio);

                return resultado;
            }

            var agrupador = this.VerificaUnAgrupadorDePersonalEnIndirecto(personalEnOficina, TipoDePersonal.Central);
            if (agrupador != null)
            {
                PersonalEnIndirecto encontrado;
                // If an entry is already mapped under that Id, it replaces the one just resolved.
                // This keeps one shared instance per grouping Id.
                if (this.MapeoAgrupadoresCentral.TryGetValue(agrupador.Id, out encontrado))
                {
                    agrupador = encontrado;
                    this.MapeoAgrupadoresCentral[agrupador.Id] = agrupador;
                }
                else
                {
                    this.MapeoAgrupadoresCentral.Add(agrupador.Id, agrupador);
                }
            }

            this.mainParentCentral = agrupador;
            resultado = new PersonalEnIndirecto(personalEnOficina, TipoDePersonal.Central);

            var tipoDeCalculo = configuracionIndirectos.TipoDeCalculoOficinaCentral;

            switch (tipoDeCalculo)
            {
                case TipoDeCalculoOficinaCentral.NoIncluir:
                    {
                        // NoIncluir keeps the central row in the result but with zero quantity.
                        resultado.Cantidad = 0;
                        break;
                    }
                case TipoDeCalculoOficinaCentral.CantidadPersonalOficinaCentral:
                    {
                        resultado.Cantidad = resultado.CantidadPromedio;
                        break;
                    }
                case TipoDeCalculoOficinaCentral.PorcentajeDePuestosObra:
                    {
                        resultado.Cantidad = resultado.CantidadPromedio * configuracionIndirectos.PorcentajeCalcularOficinaCentral;
                        break;
                    }
                default:
                    break;
            }

            // Both slots of the pair hold the same Cantidad.
            resultado.ConjuntoDeCantidades = new decimal[] { resultado.Cantidad, resultado.Cantidad };

            return resultado;
        }

        /// <summary>
        /// This works like CreaPersonalCentral, but for field staff and with the field map. Under
        /// PorcentajeDePuestosObra, Cantidad is always taken from CantidadPromedio.
        /// </summary>
        private PersonalEnIndirecto CreaPersonalCampo(PersonalIndirecto personalEnObra, TipoDeCalculoOficinaCentral tipoDeCalculo)
        {
            PersonalEnIndirecto resultado;

            if (!this.incluirOficinaCentral)
            {
                // In this branch mainParentCampo is never set after the reset, so it is still
                // null. The parent registration inside CreaUnPersonalEnIndirecto therefore does
                // nothing here.
                resultado = this.CreaUnPersonalEnIndirecto(personalEnObra, TipoDePersonal.Campo);

                if (tipoDeCalculo == TipoDeCalculoOficinaCentral.PorcentajeDePuestosObra)
                    resultado.Cantidad = resultado.CantidadPromedio;

                resultado.Actualiza(personalEnObra);
                resultado.DistribucionPorRangoDeFechas = new Dictionary<Tuple<DateTime, DateTime>, decimal>();
                resultado.DistribucionPorRangoDeFechas.Add(Tuple.Create(personalEnObra.FechaDeInicio, personalEnObra.FechaDeTermino), personalEnObra.CantidadPromedio);

                resultado.ConjuntoDeCantidades = new decimal[] { resultado.Cantidad, resultado.Cantidad };
                // In this branch the field pair is taken from the source row's Cantidad. In the
                // grouped branch below it is taken from the entry's own Cantidad.
                resultado.ConjuntoDeCantidadesPersonalObra = new decimal[] { personalEnObra.Cantidad, personalEnObra.Cantidad };

                return resultado; 
            }

            var agrupador = this.VerificaUnAgrupadorDePersonalEnIndirecto(personalEnObra, TipoDePersonal.Campo);
            if (agrupador != null)
            {
                PersonalEnIndirecto encontrado;
                if (this.MapeoAgrupadoresCampo.TryGetValue(agrupador.Id, out encontrado))
                {
                    agrupador = encontrado;
                    this.MapeoAgrupadoresCampo[agrupador.Id] = agrupador;
                }
                else
                {
                    this.MapeoAgrupadoresCampo.Add(agrupador.Id, agrupador);
                }
            }

            // The parent is set before the entry is created because CreaUnPersonalEnIndirecto
            // reads mainParentCampo.
            this.mainParentCampo = agrupador;
            resultado = this.CreaUnPersonalEnIndirecto(personalEnObra, TipoDePersonal.Campo);
            if (tipoDeCalculo == TipoDeCalculoOficinaCentral.PorcentajeDePuestosObra)
                resultado.Cantidad = resultado.CantidadPromedio;
            resultado.ConjuntoDeCantidadesPersonalObra = new decimal[] { resultado.Cantidad, resultado.Cantidad };
            resultado.ConjuntoDeCantidades = new decimal[] { resultado.Cantidad, resultado.Cantidad };

            return resultado;
        }

        /// <summary>
        /// Creates the entry and copies the row into it. For field staff with a current parent, the
        /// parent is registered in the field map and the result list the first time its Id appears.
        /// If the Id is already mapped, mainParentCampo is replaced by the mapped instance.
        /// </summary>
        private PersonalEnIndirecto CreaUnPersonalEnIndirecto(PersonalIndirecto p, TipoDePersonal tipoDePersonal)
        {
            PersonalEnIndirecto resultado;

            resultado = new PersonalEnIndirecto(p, tipoDePersonal);

            resultado.Actualiza(p);

            if (this.mainParentCampo != null && tipoDePersonal == TipoDePersonal.Campo)
            {
                if (!this.MapeoAgrupadoresCampo.TryGetValue(this.mainParentCampo.Id, out PersonalEnIndirecto itemEncontrado))
                {
                    this.MapeoAgrupadoresCampo.Add(this.mainParentCampo.Id, this.mainParentCampo);
                    this.listaPersonalEnIndirectos.Add(this.mainParentCampo);
                }
                else
                {
                    this.mainParentCampo = itemEncontrado;
                }
            }

            return resultado;
        }

        /// <summary>
        /// Walks the row's grouping line from the last element to the first. For each element it
        /// reuses an entry with the same Id and type from the result list, otherwise one from the
        /// map for that type, otherwise it creates a new grouping entry. A new entry's parent is
        /// whatever was resolved in the previous step. For a line [A, B, C]: C is resolved first
        /// with no parent, then B under C, then A under B, and A is returned. An empty line returns
        /// null.
        /// </summary>
        private PersonalEnIndirecto VerificaUnAgrupadorDePersonalEnIndirecto(Indirecto p, TipoDePersonal tipoDePersonal)
        {

            var agrupadoresDePersonal = p.ObtenerAgrupadoresDeSuLinea();

            PersonalEnIndirecto result = null;
            for (int i = agrupadoresDePersonal.Count - 1; i >= 0; --i)
            {
                var currentParent = agrupadoresDePersonal[i];
                // Entries already in the result list take priority over the maps.
                var yaExisteEnLista = this.listaPersonalEnIndirectos
                    .Where(row => row.Id == currentParent.Id && row.TipoDePersonal == tipoDePersonal)
                    .FirstOrDefault();

                PersonalEnIndirecto encontrado = null;
                if (tipoDePersonal == TipoDePersonal.Campo)
                {
                    this.MapeoAgrupadoresCampo.TryGetValue(currentParent.Id, out encontrado);
                }
                else
                {
                    this.MapeoAgrupadoresCentral.TryGetValue(currentParent.Id, out encontrado);
                }

                if (yaExisteEnLista != null)
                {
                    // ya existe en la lista, alguna otra persona ya hizo match con el mismo parent
                    result = yaExisteEnLista;
                }
                else if (encontrado != null)
                {
                    // ya existe en el mapeo, alguna otra persona ya hizo match con el mismo parent
                    if (this.MapeoAgrupadoresCampo.TryGetValue(encontrado.Id, out PersonalEnIndirecto itemEncontrado))
                    {
                        result = itemEncontrado;
                    }
                    else
                    {
                        result = encontrado;

                        // A mapped entry goes into the result list only if no entry with its Id is
                        // there yet and it is a field entry.
                        if (!this.listaPersonalEnIndirectos.Any(row => row.Id == encontrado.Id) && encontrado.TipoDePersonal == TipoDePersonal.Campo)
                        {
                            this.listaPersonalEnIndirectos.Add(encontrado);
                        }
                    }
                }
                else
                {
                    // The entry resolved in the previous iteration becomes the parent, so the
                    // chain is built from the end of the line back to its start.
                    result = this.CreaUnAgrupadorDePersonalEnIndirecto(currentParent, result);
                    this.listaPersonalEnIndirectos.Add(result);
                }
            }

            return result;
        }

        /// <summary>
        /// The type is copied from the parent only when there is one. With no parent it stays as
        /// the AgrupadorDePersonalEnIndirecto constructor leaves it.
        /// </summary>
        private PersonalEnIndirecto CreaUnAgrupadorDePersonalEnIndirecto(Indirecto p, PersonalEnIndirecto mainParent)
        {
            PersonalEnIndirecto nuevoPadre;
            nuevoPadre = new AgrupadorDePersonalEnIndirecto(p, mainParent);
            if (mainParent != null)
                nuevoPadre.TipoDePersonal = mainParent.TipoDePersonal;

            return nuevoPadre;
        }

        /// <summary>
        /// Returns the first stored configuration. A null result is turned into an exception so
        /// that it shares the catch path with repository failures. Both are logged and replaced by
        /// a new ConfiguracionCalculoIndirectos, so the method never returns null.
        /// </summary>
        private ConfiguracionCalculoIndirectos GetConfiguracionIndirectos()
        {
            ConfiguracionCalculoIndirectos resultado;

            try
            {
                // The repository is disposed before the null check.
                using (var repo = new NHConfiguracionDeCalculoIndirectosRepository())
                {
                    resultado = repo.FindFirstOrNull();
                }
                if (resultado == null)
                    throw new Exception("La configuración de indirectos es nula");
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                resultado = new ConfiguracionCalculoIndirectos();
            }

            return resultado;
        }

        /// <summary>
        /// Entries with usable dates and calculation type Personal get a period distribution chosen
        /// by FrecuenciaDePago. Any other frequency leaves them unchanged. All other entries go to
        /// the uniform path. ctdPorDia is used only by the uniform path.
        /// </summary>
        private void RedistribuirCantidades(PersonalEnIndirecto personalIndirecto, decimal ctdPorDia)
        {
            if (personalIndirecto.FechaDeInicio != null && personalIndirecto.FechaDeTermino != null &&
                personalIndirecto.FechaDeInicio != DateTime.MinValue && personalIndirecto.FechaDeTermino != DateTime.MinValue &&
                personalIndirecto.FechaDeInicio != DateTime.MaxValue && personalIndirecto.FechaDeTermino != DateTime.MaxValue &&
                personalIndirecto.TipoDeCalculo == ObraIndirectaTipoDeCalculo.Personal)
            {
                if (personalIndirecto.FrecuenciaDePago == FrecuenciaDePersonal.Mensual)
                {
                    this.GeneraDistribucionMensual(personalIndirecto);
                }
                else if (personalIndirecto.FrecuenciaDePago == FrecuenciaDePersonal.Quincenal)
                {
                    this.GeneraDistribucionQuincenal(personalIndirecto);
                }
                else if (personalIndirecto.FrecuenciaDePago == FrecuenciaDePersonal.Semanal)
                {
                    this.GeneraDistribucionSemanal(personalIndirecto);
                }
            }
            else
            {
                this.DistribuirCantidadUniformemente(personalIndirecto, ctdPorDia);
            }
        }

        /// <summary>
        /// Entries with missing, MinValue or MaxValue dates get nothing and return unchanged. This
        /// covers the entries RedistribuirCantidades sent here because their dates were unusable.
        /// </summary>
        private void DistribuirCantidadUniformemente(PersonalEnIndirecto persona, decimal ctdPorDia)
        {
            if (persona.FechaDeInicio == null
                || persona.FechaDeTermino == null
                || persona.FechaDeInicio == DateTime.MinValue
                || persona.FechaDeTermino == DateTime.MinValue
                || persona.FechaDeInicio == DateTime.MaxValue
                || persona.FechaDeTermino == DateTime.MaxValue)
                return;

            var duracion = persona.FechaDeTermino - persona.FechaDeInicio;
            // The day count of the range is divided by half of FactorDeJornadaMensual. For
            // example, 60 days with a factor of 30 gives 60 / 15 = 4.
            decimal duracuinMensual = Convert.ToDecimal(duracion.Value.Days) / (persona.FactorDeJornadaMensual / 2);
            decimal ctdPorDiaOriginal = 0;
            if (duracuinMensual != 0)
            {
                // Ceiling of 1 / (4 × 15) = 1/60 gives 1, so for any positive duration the
                // multiplier is 1. A negative duration gives a negative fraction whose ceiling is
                // 0. For example, −30 days with factor 30 gives 1 / (−30) and a CantidadDiaria of
                // 0. With CantidadPromedio 2 and ctdPorDia 1.5, CantidadDiaria is 1 × 2 × 1.5 = 3.
                ctdPorDiaOriginal = Math.Ceiling(1 / (duracuinMensual * 15));
                persona.CantidadDiaria = ctdPorDiaOriginal * persona.CantidadPromedio * ctdPorDia;
            }
            else
                persona.CantidadDiaria = ctdPorDiaOriginal * ctdPorDia;

            // The daily quantity rolls up to the grouping whose Id is IdAgrupador, or 0 when
            // IdAgrupador is null. A field entry adds half its daily quantity times ctdPorDia, and
            // a central entry adds its full daily quantity times ctdPorDia. With CantidadDiaria 3
            // and ctdPorDia 1.5, a field grouping gains 2.25 and a central grouping gains 4.5.
            if (this.MapeoAgrupadoresCampo.Count > 0 || this.MapeoAgrupadoresCentral.Count > 0)
            {
                if (persona.TipoDePersonal == TipoDePersonal.Campo)
                {
                    if (this.MapeoAgrupadoresCampo.TryGetValue(persona.IdAgrupador.GetValueOrDefault(), out PersonalEnIndirecto agrupador))
                    {
                        // divide entre 2 por ser la primera distribución                   
                        decimal valorDiarioFinal = (persona.CantidadDiaria / 2);
                        agrupador.CantidadDiaria += valorDiarioFinal * ctdPorDia;
                    }
                }
                if (persona.TipoDePersonal == TipoDePersonal.Central)
                {
                    if (this.MapeoAgrupadoresCentral.TryGetValue(persona.IdAgrupador.GetValueOrDefault(), out PersonalEnIndirecto agrupador))
                    {
                        decimal ctdDiariaFinal = persona.CantidadDiaria;
                        agrupador.CantidadDiaria += ctdDiariaFinal * ctdPorDia;
                    }
                }
            }
        }

        private void CompletaDistribuciones(PersonalEnIndirecto personalIndirecto)
        {
            switch (personalIndirecto.FrecuenciaDePago)
            {
                case FrecuenciaDePersonal.Mensual:
                    {
                        var iterator = personalIndirecto.Calendario.Iterar(true);
                        while (iterator.Siguiente())
                        {
                            if (!personalIndirecto.DistribucionMensual.Any(d =>
                                d.Year == iterator.FechaActual.Year &&
                                d.Month == iterator.FechaActual.Month))
                            {
                                personalIndirecto.AgregarCantidadMensual(iterator.FechaActual.Year, iterator.FechaActual.Month, 0);
                            }
                        }
                        break;
                    }

                case FrecuenciaDePersonal.Quincenal:
                    {
                        var iterator = personalIndirecto.Calendario.Iterar(true);
                        while (iterator.Siguiente())
                        {
                            if (!personalIndirecto.DistribucionQuincenal.Any(d =>
                                d.Fecha.Equals(iterator.FechaQuincenaInicial)) ||
                                 !personalIndirecto.DistribucionQuincenal.Any(d =>
                                  d.Fecha.Equals(iterator.FechaQuincenaFinal)))
                            {
                                personalIndirecto.AgregarCantidadQuincenal(iterator.FechaQuincenaInicial.BeginingOfDay(), 0);
                                personalIndirecto.AgregarCantidadQuincenal(iterator.FechaQuincenaFinal.BeginingOfDay(), 0);
                            }
                        }
                        break;
                    }

                case FrecuenciaDePersonal.Semanal:
                    {
                        var iterator = personalIndirecto.Calendario.Iterar(true);
                        while (iterator.Siguiente())
                        {
                            if (!personalIndirecto.DistribucionSemanal.Any(d =>
                                d.Calendario.Equals(iterator.SemanaCalendario)))
                            {
                                personalIndirecto.AgregarCantidad(iterator.SemanaCalendario, 0);
                            }
                        }
                        break;
                    }

                default:
                    break;
            }
        }

        /// <summary>
        /// Rebuilds DistribucionMensual from scratch. It requires non-zero CantidadPromedio, usable
        /// dates, a start year other than 9999 and a non-negative duration. It walks the calendar
        /// days between the start and end dates and computes an amount only on the first day seen
        /// in each new year-month.
        /// </summary>
        private void GeneraDistribucionMensual(PersonalEnIndirecto personalIndirecto)
        {
            if (personalIndirecto.FechaDeInicio != null && personalIndirecto.FechaDeTermino != null && personalIndirecto.CantidadPromedio != 0
                && personalIndirecto.FechaDeInicio != DateTime.MaxValue && personalIndirecto.FechaDeTermino != DateTime.MaxValue
                && personalIndirecto.FechaDeInicio != DateTime.MinValue && personalIndirecto.FechaDeTermino != DateTime.MinValue)
            {
                if (personalIndirecto.FechaDeInicio.Value.Year != 9999)
                {
                    personalIndirecto.DistribucionMensual.Clear();
                    var duracion = personalIndirecto.FechaDeTermino - personalIndirecto.FechaDeInicio;

                    if (duracion?.Days >= 0)
                    {
                        bool segundaVez = false;

                        // This is the same calendar object the loop reads from. Every MoverAtras
                        // and AgregarDia below changes it.
                        var calendario = personalIndirecto.Calendario;
                        foreach (var day in personalIndirecto.Calendario.ObtenerCalendarioInstancia().Where(day => day.Date >= personalIndirecto.FechaDeInicio.Value.Date && day.Date <= personalIndirecto.FechaDeTermino.Value.Date))
                        {
                            if (!personalIndirecto.DistribucionMensual.Any(d =>
                               d.Year == day.Year &&
                               d.Month == day.Month))
                            {
                                calendario.MoverAtras(day);
                                // diasEnMes is the count of DiasHabilesDelPeriodo taken after
                                // MoverAtras(day).
                                var diasEnMes = calendario.DiasHabilesDelPeriodo().Count();

                                var fechaInicio = day.BeginingOfDay();

                                var lapsoFinalAsistencia = personalIndirecto.FechaDeTermino.Value.Subtract(fechaInicio).TotalDays;
                                // The days worked are the smaller of the days left until the end
                                // date and diasEnMes, minus the proposal's unpaid working days.
                                // For example, 22 working days, a distant end date and 2 unpaid
                                // days give 20.
                                var ctdDiasLaborados = Convert.ToDecimal((lapsoFinalAsistencia > diasEnMes ? diasEnMes : lapsoFinalAsistencia) - this.proyectoPropuesta.DiasHabilesSinPago);

                                decimal ctdDistribucion = 0;
                                if ((personalIndirecto.TipoDeCalculo == ObraIndirectaTipoDeCalculo.Personal && personalIndirecto.EsCalculable) || personalIndirecto.TipoDePersonal == TipoDePersonal.Central)
                                {
                                    // FactorDeAlta is a percentage added on top of the average.
                                    // With CantidadPromedio 2 and FactorDeAlta 10 the rate is 2.2,
                                    // and 20 days give 44. Monto rows get 1. Any other case stays
                                    // 0.
                                    var ctdDistribucionPorcentaje = personalIndirecto.CantidadPromedio + (personalIndirecto.CantidadPromedio * (personalIndirecto.FactorDeAlta / 100m));
                                    ctdDistribucion = ctdDistribucionPorcentaje * ctdDiasLaborados;
                                }
                                else if (personalIndirecto.TipoDeCalculo == ObraIndirectaTipoDeCalculo.Monto)
                                {
                                    ctdDistribucion = 1;
                                }

                                if (ctdDiasLaborados > 0)
                                {
                                    personalIndirecto.AgregarCantidadMensual(day.Year, day.Month, ctdDistribucion);

                                    // Percepciones are recalculated only after the first month,
                                    // and only when the amount differs from the average and rounds
                                    // to a non-zero integer. Convert.ToInt32 rounds to nearest, so
                                    // 0.4 counts as zero and skips the recalculation.
                                    if (segundaVez && personalIndirecto.CantidadPromedio > 0 && ctdDistribucion != personalIndirecto.CantidadPromedio && Convert.ToInt32(ctdDistribucion) != 0)
                                    {
                                        personalIndirecto.CalcularPercepciones(this.proyectoPropuesta.SesionId);
                                    }
                                }

                                // Paid days not covered by this month are placed into the months
                                // after the end date, but only into months with no existing entry.
                                // Full months get the whole amount and the remainder is prorated.
                                // With 30 remaining days, diasEnMes 22 and an amount of 44, the
                                // next month gets 44 and the one after gets 44 / 22 × 8 = 16. The
                                // remaining count is then −14 and the loop stops.
                                var diasConGoce = Convert.ToDecimal(personalIndirecto.DuracionLaboralEfectividad - ctdDiasLaborados);
                                if (diasConGoce > 0 && personalIndirecto.TipoDeCalculo == ObraIndirectaTipoDeCalculo.Personal)
                                {
                                    var ultimaFecha = personalIndirecto.FechaDeTermino.Value.Date;
                                    while (diasConGoce > 0)
                                    {
                                        var mesAgregado = ultimaFecha.AddMonths(1);
                                        var añoEncontrado = personalIndirecto.DistribucionMensual.Where(t => t.Month == mesAgregado.Month && t.Year == mesAgregado.Year);
                                        if (!añoEncontrado.Any())
                                        {
                                            personalIndirecto.AgregarCantidadMensual(
                                                mesAgregado.Year,
                                                mesAgregado.Month,
                                                diasConGoce >= diasEnMes ? ctdDistribucion : (ctdDistribucion / diasEnMes * diasConGoce)
                                                );
                                        }
                                        ultimaFecha = ultimaFecha.AddMonths(1);
                                        diasConGoce -= diasEnMes;
                                    }
                                }

                                // The calendar is repositioned on this day and the day is added
                                // before the next month is processed. segundaVez marks that the
                                // first month is done.
                                calendario.MoverAtras(day);
                                calendario.AgregarDia(day);
                                segundaVez = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds DistribucionQuincenal. For each calendar day in the range it ensures zero
        /// placeholders on the first and last day of that day's month. It computes an amount only
        /// when the month has no entry on the calendar period's start date. That amount is split
        /// into two halves on the month's first and last day.
        /// </summary>
        private void GeneraDistribucionQuincenal(PersonalEnIndirecto personalIndirecto)
        {
            if (personalIndirecto.FechaDeInicio != null && personalIndirecto.FechaDeTermino != null && personalIndirecto.CantidadPromedio != 0
                && personalIndirecto.FechaDeInicio != DateTime.MaxValue && personalIndirecto.FechaDeTermino != DateTime.MaxValue
                && personalIndirecto.FechaDeInicio != DateTime.MinValue && personalIndirecto.FechaDeTermino != DateTime.MinValue)
            {
                personalIndirecto.DistribucionQuincenal.Clear();
                var duracion = personalIndirecto.FechaDeTermino - personalIndirecto.FechaDeInicio;

                // The list is already cleared when a negative duration returns here, so such an
                // entry ends with an empty biweekly distribution.
                if (duracion?.Days < 0)
                    return;

                bool segundaVez = false;
                var calendario = personalIndirecto.Calendario;
                foreach (var day in personalIndirecto.Calendario.ObtenerCalendarioInstancia().Where(day => day.Date >= personalIndirecto.FechaDeInicio.Value.Date && day.Date <= personalIndirecto.FechaDeTermino.Value.Date))
                {
                    // These are the first and last day of the current day's month. A day on the
                    // 14th of a 29-day month gives the 1st and the 29th.
                    var currentDayFinal = day.AddDays(1 - day.Day).AddMonths(1).AddDays(-1).BeginingOfDay();
                    var currentDayInicio = day.AddDays(1 - day.Day).BeginingOfDay();

                    // This is a deferred query over the live list, so every Any below also sees
                    // entries added earlier in the same iteration.
                    var añoEncontrado = personalIndirecto.DistribucionQuincenal.Where(t => t.Year == day.Year);
                    // The month start is compared with the full start DateTime, including its
                    // time. The month end is compared by day, month and year only. A placeholder
                    // is skipped when it coincides with the entry's own start or end.
                    if (((día: currentDayInicio, month: currentDayInicio.Month, year: currentDayInicio.Year)
                        != (día: personalIndirecto.FechaDeInicio.Value, month: personalIndirecto.FechaDeInicio.Value.Month, year: personalIndirecto.FechaDeInicio.Value.Year))
                        && !añoEncontrado.Any(t => t.Fecha == currentDayInicio))
                    {
                        personalIndirecto.AgregarCantidadQuincenal(currentDayInicio, 0);
                    }

                    if (((currentDayFinal.Day, currentDayFinal.Month, currentDayFinal.Year)
                        != (personalIndirecto.FechaDeTermino.Value.Day, personalIndirecto.FechaDeTermino.Value.Month, personalIndirecto.FechaDeTermino.Value.Year))
                        && !añoEncontrado.Any(t => t.Fecha == currentDayFinal))
                    {
                        personalIndirecto.AgregarCantidadQuincenal(currentDayFinal, 0);
                    }

                    var periodoCalendario = personalIndirecto.Calendario.Periodo(day);
                    if (!añoEncontrado.Any(t =>
                        t.Month == day.Month && t.Year == day.Year &&
                        t.Fecha == periodoCalendario.Inicio.ToDateTime().BeginingOfDay()))
                    {
                        calendario.MoverAtras(day);
                        var diasEnQuincena = calendario.DiasHabilesDelPeriodo().Count();

                        var fechaInicio = day.BeginingOfDay();

                        var lapsoFinalAsistencia = personalIndirecto.FechaDeTermino.Value.Subtract(fechaInicio).TotalDays;
                        // The days worked are the smaller of the days left and diasEnQuincena,
                        // minus the unpaid working days. They are computed the same way as in the
                        // monthly version.
                        var ctdDiasLaborados = Convert.ToDecimal((lapsoFinalAsistencia > diasEnQuincena ? diasEnQuincena : lapsoFinalAsistencia) - this.proyectoPropuesta.DiasHabilesSinPago);

                        decimal ctdDistribucion = 0;
                        if ((personalIndirecto.TipoDeCalculo == ObraIndirectaTipoDeCalculo.Personal && personalIndirecto.EsCalculable) || personalIndirecto.TipoDePersonal == TipoDePersonal.Central)
                        {
                            var ctdDistribucionPorcentaje = personalIndirecto.CantidadPromedio + (personalIndirecto.CantidadPromedio * (personalIndirecto.FactorDeAlta / 100m));
                            ctdDistribucion = ctdDistribucionPorcentaje * ctdDiasLaborados;
                        }
                        else if (personalIndirecto.TipoDeCalculo == ObraIndirectaTipoDeCalculo.Monto)
                        {
                            ctdDistribucion = 1;
                        }

                        if (ctdDiasLaborados > 0)
                        {
                            // Each half of the amount goes to the month's first and last day. For
                            // example, 22 becomes 11 and 11.
                            personalIndirecto.AgregarCantidadQuincenal(
                                currentDayInicio,
                                ctdDistribucion / 2);
                            personalIndirecto.AgregarCantidadQuincenal(
                                currentDayFinal,
                                 ctdDistribucion / 2);

                            if (segundaVez && personalIndirecto.CantidadPromedio > 0 && ctdDistribucion != personalIndirecto.CantidadPromedio && Convert.ToInt32(ctdDistribucion) != 0)
                            {
                                personalIndirecto.CalcularPercepciones(this.proyectoPropuesta.SesionId);
                            }
                        }
                        var diasConGoce = Convert.ToDecimal(personalIndirecto.DuracionLaboralEfectividad - ctdDiasLaborados);
                        // The remaining paid days are placed in pairs of slots 15 days apart,
                        // starting from the start date and stepping 30 days. The loop stops at
                        // once when nothing remains and there are no unpaid days. diasEnQuincena /
                        // 2 is integer division, so 11 gives 5. With an amount of 22,
                        // diasEnQuincena 11 and 14 remaining days: 14 ≥ 5, so each slot gets 11.
                        // Then 3 remain, and each slot gets 22 / 11 / 2 × 3 = 3. Then −8 remain
                        // and the loop stops.
                        if (diasConGoce >= 0 && personalIndirecto.TipoDeCalculo == ObraIndirectaTipoDeCalculo.Personal)
                        {
                            var ultimaFecha = personalIndirecto.FechaDeInicio.Value.Date;
                            while (diasConGoce >= 0)
                            {
                                if (diasConGoce == 0 && this.proyectoPropuesta.DiasHabilesSinPago == 0)
                                    break;
                                var añoQuincenaEncontradoFinal = personalIndirecto.DistribucionQuincenal.Where(t => t.Fecha == ultimaFecha);
                                var añoQuincenaEncontradoInicio = personalIndirecto.DistribucionQuincenal.Where(t => t.Fecha == ultimaFecha.AddDays(15));

                                bool nuevoAgregadoEncontradoFinal = añoQuincenaEncontradoFinal.Any();
                                if (!nuevoAgregadoEncontradoFinal)
                                {
                                    personalIndirecto.AgregarCantidadQuincenal(
                                        ultimaFecha,
                                        diasConGoce >= diasEnQuincena / 2 ? 1 * (ctdDistribucion / 2) : ((ctdDistribucion / diasEnQuincena) / 2 * diasConGoce));
                                }

                                bool nuevoAgregadoEncontradoInicio = añoQuincenaEncontradoInicio.Any();
                                if (!nuevoAgregadoEncontradoInicio)
                                {
                                    personalIndirecto.AgregarCantidadQuincenal(
                                        ultimaFecha.AddDays(15),
                                        diasConGoce >= diasEnQuincena / 2 ? 1 * (ctdDistribucion / 2) : ((ctdDistribucion / diasEnQuincena) / 2 * diasConGoce));
                                }
                                ultimaFecha = ultimaFecha.AddDays(30);
                                diasConGoce -= diasEnQuincena;
                                if (diasConGoce <= 0)
                                    break;
                            }
                        }
                    }
                    // Unlike the monthly version, the calendar is repositioned and extended on
                    // every day in the range, not only on days that produce an amount.
                    calendario.MoverAtras(day);
                    calendario.AgregarDia(day);
                    segundaVez = true;
                }
            }
        }

        /// <summary>
        /// Rebuilds DistribucionSemanal one calendar period at a time. A period that already has an
        /// entry is skipped, so only the first day seen in each week produces an amount.
        /// </summary>
        private void GeneraDistribucionSemanal(PersonalEnIndirecto personalIndirecto)
        {
            if (personalIndirecto.FechaDeInicio != null && personalIndirecto.FechaDeTermino != null && personalIndirecto.CantidadPromedio != 0)
            {
                personalIndirecto.DistribucionSemanal.Clear();
                var duracion = personalIndirecto.FechaDeTermino - personalIndirecto.FechaDeInicio;

                if (duracion?.Days >= 0)
                {
                    bool segundaVez = false;
                    var calendario = personalIndirecto.Calendario;
                    // The effective working duration is rounded once to an integer for the whole
                    // loop.
                    var ctdDiasLaborados = Convert.ToInt32(personalIndirecto.DuracionLaboralEfectividad);
                    foreach (var day in personalIndirecto.Calendario.ObtenerCalendarioInstancia().Where(day => day.Date >= personalIndirecto.FechaDeInicio.Value.Date && day.Date <= personalIndirecto.FechaDeTermino.Value.Date))
                    {
                        var periodoCalendario = personalIndirecto.Calendario.PeriodoInstancia(day);

                        if (personalIndirecto.DistribucionSemanal.Any())
                        {
                            if (personalIndirecto.DistribucionSemanal.Select(t => t.Calendario).Any(br => br.Periodo.Equals(periodoCalendario)))
                                continue;
                        }

                        calendario.MoverAtras(day);
                        var diasEnSemana = calendario.DiasHabilesDelPeriodo().Count();

                        var fechaInicio = day.BeginingOfDay();

                        var lapsoFinalAsistencia = personalIndirecto.FechaDeTermino.Value.Subtract(fechaInicio).TotalDays;
                        // The available days are the smaller of the days left and diasEnSemana,
                        // minus the unpaid working days.
                        var ctdDiasLaboradosDiaDisp = Convert.ToDecimal((lapsoFinalAsistencia > diasEnSemana ? diasEnSemana : lapsoFinalAsistencia) - this.proyectoPropuesta.DiasHabilesSinPago);

                        decimal ctdDistribucion = 0;

                        if ((personalIndirecto.TipoDeCalculo == ObraIndirectaTipoDeCalculo.Personal && personalIndirecto.EsCalculable) || personalIndirecto.TipoDePersonal == TipoDePersonal.Central)
                        {
                            var ctdDistribucionPorcentaje = personalIndirecto.CantidadPromedio + (personalIndirecto.CantidadPromedio * (personalIndirecto.FactorDeAlta / 100m));
                            ctdDistribucion = ctdDistribucionPorcentaje * ctdDiasLaboradosDiaDisp;
                        }
                        else if (personalIndirecto.TipoDeCalculo == ObraIndirectaTipoDeCalculo.Monto)
                        {
                            ctdDistribucion = 1;
                        }

                        if (ctdDiasLaboradosDiaDisp > 0)
                        {
                            personalIndirecto.AgregarCantidad(periodoCalendario, ctdDistribucion);

                            if (segundaVez && personalIndirecto.CantidadPromedio > 0 && ctdDistribucion != personalIndirecto.CantidadPromedio && Convert.ToInt32(ctdDistribucion) != 0)
                            {
                                personalIndirecto.CalcularPercepciones(this.proyectoPropuesta.SesionId);
                            }
                        }

                        // Paid days beyond this week are added to consecutive weeks starting from
                        // the start date's period. A whole week gets 1, and a partial remainder
                        // gets (total days / remaining) / CantidadDiasEnSemana × remaining. For
                        // example, with 12 total days, diasEnSemana 5 and 5 available days, 7
                        // remain: the first week gets 1, 2 remain, and with CantidadDiasEnSemana 7
                        // the next week gets (12 / 2) / 7 × 2 ≈ 1.714.
                        var diasConGoce = Convert.ToDecimal(ctdDiasLaborados - ctdDiasLaboradosDiaDisp);
                        if (diasConGoce > 0)
                        {
                            var ultimaFecha = personalIndirecto.FechaDeInicio;
                            while (diasConGoce > 0)
                            {
                                var semanaCalendario = personalIndirecto.Calendario.PeriodoInstancia(ultimaFecha.Value);
                                personalIndirecto.AgregarCantidad(
                                    semanaCalendario,
                                    diasConGoce >= diasEnSemana ? 1 : ((ctdDiasLaborados / diasConGoce) / personalIndirecto.Calendario.CantidadDiasEnSemana * diasConGoce)
                                );
                                ultimaFecha = ultimaFecha.Value.AddDays(personalIndirecto.Calendario.CantidadDiasEnSemana);
                                diasConGoce -= diasEnSemana;
                                if (diasConGoce <= 0)
                                    break;
                            }
                        }

                        calendario.MoverAtras(day);
                        calendario.AgregarDia(day);
                        segundaVez = true;
                    }
                }
            }
        }
    }
}
