/*
 * Builds standby ("en espera") and reserve equipment resources from an hourly cost record
 * (CostoHorario). Each public method asks RecursoFactory for an equipment resource and builds its
 * key. It then recalculates the cost record in place, sets the national and foreign base costs
 * from the record's standby or idle totals, and copies the descriptive fields before setting the
 * status. The key is the source key plus a five-character suffix and a three-digit consecutive
 * number. That number is found by querying a resource repository resolved from the IoC container
 * for the stored project session.
 */
using Castle.MicroKernel;
namespace Opus.BusinessDomain.Services.EquipoCostoHorario
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Jalrerex.Container;
    using Opus.BusinessDomain.Propuesta;
    using Opus.BusinessDomain.Recursos;
    using Opus.BusinessDomain.Repositories;

    /// <summary>
    /// Crea los recursos en reserva y en espera de un costo horario de equipo.
    /// </summary>
    public class GeneradorRecursoReservaEspera
    {
        /// <summary>
        /// Passed to RecursoFactory every time a resource is created.
        /// </summary>
        private readonly IConfiguracionRecurso configuracionRecurso;
        /// <summary>
        /// Passed to RecalculaCostos and to both base-cost setters of each new resource.
        /// </summary>
        private readonly RecalculoInfo recalculoInfo;
        /// <summary>
        /// Project session used to resolve the resource repository whenever a consecutive key is
        /// built.
        /// </summary>
        private readonly string projectSessionId;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="configuracionRecurso">Información de configuración de recursos.</param>
        /// <param name="projectSessionId">Proyecto activo.</param>
        public GeneradorRecursoReservaEspera(IConfiguracionRecurso configuracionRecurso, RecalculoInfo recalculoInfo, string projectSessionId)
        {
            // Only configuracionRecurso is checked; recalculoInfo and projectSessionId are stored
            // as given.
            if (configuracionRecurso == null)
            {
                throw new ArgumentNullException("configuracionRecurso");
            }
            this.configuracionRecurso = configuracionRecurso;
            this.recalculoInfo = recalculoInfo;
            this.projectSessionId = projectSessionId;
        }

        /// <summary>
        /// Crea un recurso tipo reserva a partir del costo hoararo.
        /// </summary>
        /// <param name="costoHorario">Costo horario.</param>
        /// <returns>Recurso de tipo reserva.</returns>
        public RecursoEquipo CrearRecursoEnReserva(CostoHorario costoHorario)
        {
            if (costoHorario == null)
            {
                throw new ArgumentNullException("costoHorario");
            }

            // The as-cast yields null if the factory returns something other than RecursoEquipo,
            // and then the method returns null without touching costoHorario.
            RecursoEquipo recursoReserva = new RecursoFactory().CrearRecurso(TipoDeRecurso.Equipo, this.configuracionRecurso) as RecursoEquipo;
            if (recursoReserva != null)
            {
                // Initialization runs before Estatus is set; the key suffix comes from the Reserva
                // value passed explicitly inside, not from the resource's status.
                this.InicializarRecursoEnReserva(costoHorario, recursoReserva);
                recursoReserva.Estatus = EstatusEquipo.Reserva;

                return recursoReserva;
            }

            return null;
        }

        /// <summary>
        /// Crea un recurso tipo espera a partir del costo horario.
        /// </summary>
        /// <param name="costoHorario">Costo horario.</param>
        /// <returns>Recurso de tipo espera.</returns>
        public RecursoEquipo CrearRecursoEnEspera(CostoHorario costoHorario)
        {
            if (costoHorario == null)
            {
                throw new ArgumentNullException("costoHorario");
            }

            RecursoEquipo recursoEspera = new RecursoFactory().CrearRecurso(TipoDeRecurso.Equipo, this.configuracionRecurso) as RecursoEquipo;
            if (recursoEspera != null)
            {
                this.InicializarRecursoEnEspera(costoHorario, recursoEspera);
                recursoEspera.Estatus = EstatusEquipo.Espera;

                return recursoEspera;
            }

            return null;
        }

        private void InicializarRecursoEnEspera(CostoHorario costoHorario, RecursoEquipo enEspera)
        {
            // The key is built first, so a null or empty source key throws before any cost is
            // recalculated.
            enEspera.Clave = this.ObtenerClaveConsecutiva(costoHorario.Clave, EstatusEquipo.Espera);
            enEspera.Descripcion = costoHorario.Descripcion;
            // Recalculates the cost record itself so the standby totals summed below are current;
            // costoHorario is changed as a side effect.
            costoHorario.RecalculaCostos(recalculoInfo, false);

            // The national-currency base cost is the sum of seven standby components: fixed
            // charge, fuel, lubricant, tires, special parts, other consumption and operation.
            enEspera.EstablecerCostoBaseMonedaNacional(
                costoHorario.TotalDeCargoFijoEnEsperaMn +
                costoHorario.TotalDeCombustibleEnEsperaMn +
                costoHorario.TotalDeLubricanteEnEsperaMn +
                costoHorario.TotalDeLlantasEnEsperaMn +
                costoHorario.TotalDePiezasEspecialesEnEsperaMn +
                costoHorario.TotalDeOtrosConsumosEnEsperaMn +
                costoHorario.TotalDeOperacionEnEsperaMn,
                this.recalculoInfo);

            // The foreign-currency base cost uses the same seven standby components in their Me
            // form.
            enEspera.EstablecerCostoBaseMonedaExtranjera(
                costoHorario.TotalDeCargoFijoEnEsperaMe +
                costoHorario.TotalDeCombustibleEnEsperaMe +
                costoHorario.TotalDeLubricanteEnEsperaMe +
                costoHorario.TotalDeLlantasEnEsperaMe +
                costoHorario.TotalDePiezasEspecialesEnEsperaMe +
                costoHorario.TotalDeOtrosConsumosEnEsperaMe +
                costoHorario.TotalDeOperacionEnEsperaMe,
                this.recalculoInfo);
            
            enEspera.Unidad = costoHorario.Unidad;
            enEspera.FamiliaDeIndices = costoHorario.FamiliaDeIndices;
            enEspera.Familia = costoHorario.Familia;
            enEspera.Subfamilia = costoHorario.Subfamilia;
            enEspera.ClaveUsuario = costoHorario.ClaveUsuario;
            enEspera.Peso = costoHorario.Peso;
            enEspera.IndiceDeContrato = costoHorario.IndiceDeContrato;
            enEspera.Comentarios = costoHorario.Comentarios;
        }

        private void InicializarRecursoEnReserva(CostoHorario costoHorario, RecursoEquipo enReserva)
        {
            enReserva.Clave = this.ObtenerClaveConsecutiva(costoHorario.Clave, EstatusEquipo.Reserva);
            enReserva.Descripcion = costoHorario.Descripcion;
            // Same recalculation as the standby path; the reserve resource then reads the idle
            // (Inactivo) totals instead of the standby ones.
            costoHorario.RecalculaCostos(recalculoInfo, false);

            // The reserve base cost is the sum of the seven Inactivo totals; the foreign-currency
            // call below mirrors it with the Me totals.
            enReserva.EstablecerCostoBaseMonedaNacional(
               costoHorario.TotalDeCargoFijoInactivoMn +
               costoHorario.TotalDeCombustibleInactivoMn +
               costoHorario.TotalDeLubricanteInactivoMn +
               costoHorario.TotalDeLlantasInactivoMn +
               costoHorario.TotalDePiezasEspecialesInactivoMn +
               costoHorario.TotalDeOtrosConsumosInactivoMn +
               costoHorario.TotalDeOperacionInactivoMn,
               this.recalculoInfo);

           enReserva.EstablecerCostoBaseMonedaExtranjera(
               costoHorario.TotalDeCargoFijoInactivoMe +
               costoHorario.TotalDeCombustibleInactivoMe +
               costoHorario.TotalDeLubricanteInactivoMe +
               costoHorario.TotalDeLlantasInactivoMe +
               costoHorario.TotalDePiezasEspecialesInactivoMe +
               costoHorario.TotalDeOtrosConsumosInactivoMe +
               costoHorario.TotalDeOperacionInactivoMe,
               this.recalculoInfo);
            // Reserve copies FamiliaDeIndices, like the standby resource.
            enReserva.Unidad = costoHorario.Unidad;
            enReserva.FamiliaDeIndices = costoHorario.FamiliaDeIndices;
            enReserva.Familia = costoHorario.Familia;
            enReserva.Subfamilia = costoHorario.Subfamilia;
            enReserva.ClaveUsuario = costoHorario.ClaveUsuario;
            enReserva.Peso = costoHorario.Peso;
            enReserva.IndiceDeContrato = costoHorario.IndiceDeContrato;
            enReserva.Comentarios = costoHorario.Comentarios;
        }

        private string ObtenerClaveConsecutiva(string clave, EstatusEquipo tipo)
        {
            // Both null and empty keys raise ArgumentNullException.
            if (string.IsNullOrEmpty(clave))
            {
                throw new ArgumentNullException("clave");
            }

            // Indefinido is rejected; any other status that is not Reserva takes the standby
            // suffix.
            if (tipo == EstatusEquipo.Indefinido)
            {
                throw new Exception("Tipo de recurso no válido");
            }

            // Both suffixes are five characters long, counting the leading space.
            string complemento = tipo == EstatusEquipo.Reserva ? " RSRV" : " ESPE";

            string nuevaClave;
            // The room left for the source key is 25 minus the suffix minus three digits, which is
            // 17 characters, so a full key with a three-digit number is at most 25. Example: a
            // 20-character key keeps its first 17 characters, becomes 22 with " RSRV", then 25
            // with "001".
            if (clave.Length > 25 - (complemento.Length + 3))
            {
                nuevaClave = clave.Substring(0, 25 - (complemento.Length + 3)) + complemento;
            }
            else
            {
                nuevaClave = clave + complemento;
            }

            // The repository receives the built prefix with a trailing % and returns the keys
            // similar to it; Remove below consumes this returned list.
            IList<string> clavesSimilares = this.ObtenerRepositorio(this.projectSessionId).ObtenerRecursosClaveSimilar(nuevaClave + "%");
            if (clavesSimilares != null && clavesSimilares.Count > 0)
            {
                bool nuevo = true;
                int valor = 0;

                // Walks the list from its end and stops at the first entry whose text after the
                // prefix parses as an integer; the next number is that value plus one. Because the
                // last parsable entry wins rather than the largest, the result follows the order
                // the repository returns. Example: "X RSRV000", "X RSRV001" gives last "001", so
                // valor becomes 2.
                while (clavesSimilares.Count > 0 & nuevo)
                {
                    string similar = clavesSimilares.Last();
                    clavesSimilares.Remove(similar);
                    if (int.TryParse(similar.Substring(nuevaClave.Length, similar.Length - nuevaClave.Length), out valor))
                    {
                        nuevo = false;
                        valor++;
                    }
                }

                // If no entry parses, TryParse leaves valor at 0 and the suffix is "000". The
                // "000" format pads to three digits, and a value of 1000 or more prints all its
                // digits.
                return nuevaClave + valor.ToString("000");
            }

            // With no similar keys the first consecutive number is "000".
            return nuevaClave + decimal.Zero.ToString("000");
        }

        private IRecursoRepository ObtenerRepositorio(string proyectoId)
        {
            var parametros = new Arguments();
            parametros.Add("projectSessionId", proyectoId);

            // A new resolution happens on every key request, with projectSessionId passed to the
            // container as a named argument.
            return IocContainer.Instance.GetContainer().Resolve<IRecursoRepository>(parametros);
        }
    }
}
