/*
 * Builds the fixed catalogue of measurement units, each pairing a localized name from Resources
 * with a TipoUnidadMedida, and offers shortcuts for a few common units. CrearUnidadesPredefinidas
 * is the base list; CrearUnidadesPredefinidasConPorcentajes extends it with the percentage units,
 * and UnidadMedida.Inicializar searches that extended list to give a unit its type from its name.
 * BuscaUnidadPredefinida searches only the base list. No state is kept between calls, so every
 * method hands back newly created objects.
 */
namespace Opus.BusinessDomain.Recursos
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Opus.BusinessDomain.Properties;

    /// <summary>
    /// Fábrica de Unidades de medida.
    /// </summary>
    public static class UnidadMedidaFactory
    {
        /// <summary>
        /// Crear las unidades de medida preestablecidas.
        /// </summary>
        /// <returns>Lista de defaults.</returns>
        public static List<UnidadMedida> CrearUnidadesPredefinidas()
        {
            // A new list with new instances is built on every call, so a caller can add, remove or
            // change entries without touching the catalogue seen by other callers. The
            // two-argument constructor sets Oid and Tipo directly without calling Inicializar, so
            // building this list never looks the catalogue up again. Several entries carry
            // different resource names with the same type, for example Hora, Hora_hora and Hora_h
            // are all Tiempo, so more spellings resolve to that type. Position matters:
            // Inicializar takes the first name that matches, so an earlier entry wins over a later
            // one with the same lowercase name.
            return new List<UnidadMedida>
                       {
                           new UnidadMedida(Resources.Jornada, TipoUnidadMedida.Tiempo),
                           new UnidadMedida(Resources.Hora, TipoUnidadMedida.Tiempo), 
                           new UnidadMedida(Resources.Minuto, TipoUnidadMedida.Tiempo),
                           new UnidadMedida(Resources.HoraHombre, TipoUnidadMedida.Tiempo), 
                           new UnidadMedida(Resources.HoraHombre_hh, TipoUnidadMedida.Tiempo), 
                           new UnidadMedida(Resources.Dia, TipoUnidadMedida.Tiempo), 
                           new UnidadMedida(Resources.Acre, TipoUnidadMedida.Superficie), 
                           new UnidadMedida(Resources.Barril, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Bobina, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Bote, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Caja, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Calle, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Camion, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Carretilla, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Centimetro, TipoUnidadMedida.Longitud), 
                           new UnidadMedida(Resources.CentimetroCubico, TipoUnidadMedida.Volumen),
                           new UnidadMedida(Resources.Decilitro, TipoUnidadMedida.Volumen), 
                           new UnidadMedida(Resources.Pie, TipoUnidadMedida.Longitud),
                           new UnidadMedida(Resources.PieCuadrado, TipoUnidadMedida.Superficie),
                           new UnidadMedida(Resources.PieCubico, TipoUnidadMedida.Volumen), 
                           new UnidadMedida(Resources.Gramo, TipoUnidadMedida.Peso),
                           new UnidadMedida(Resources.Galon, TipoUnidadMedida.Volumen), 
                           new UnidadMedida(Resources.Hectarea, TipoUnidadMedida.Superficie), 
                           new UnidadMedida(Resources.CaballoDePotencia, TipoUnidadMedida.Potencia), 
                           new UnidadMedida(Resources.Pulgada, TipoUnidadMedida.Longitud),
                           new UnidadMedida(Resources.Kilogramo, TipoUnidadMedida.Peso), 
                           new UnidadMedida(Resources.KilogramoSobreCentimetroCuadrado, TipoUnidadMedida.Peso), 
                           new UnidadMedida(Resources.KilogramoSobreMetroCuadrado, TipoUnidadMedida.Peso), 
                           new UnidadMedida(Resources.Kilometro, TipoUnidadMedida.Longitud), 
                           new UnidadMedida(Resources.Kilowatt, TipoUnidadMedida.Potencia), 
                           new UnidadMedida(Resources.Libra, TipoUnidadMedida.Peso),
                           new UnidadMedida(Resources.Lote, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Litro, TipoUnidadMedida.Volumen), 
                           new UnidadMedida(Resources.metro, TipoUnidadMedida.Longitud),
                           new UnidadMedida(Resources.MetroCuadrado, TipoUnidadMedida.Superficie), 
                           new UnidadMedida(Resources.MetroCubico, TipoUnidadMedida.Volumen),
                           new UnidadMedida(Resources.MetroCubicoSobreKilogramo, TipoUnidadMedida.Volumen), 
                           new UnidadMedida(Resources.Miligramo, TipoUnidadMedida.Peso),
                           new UnidadMedida(Resources.Milla, TipoUnidadMedida.Longitud), 
                           new UnidadMedida(Resources.Mililitro, TipoUnidadMedida.Volumen), 
                           new UnidadMedida(Resources.Milimetro, TipoUnidadMedida.Longitud), 
                           new UnidadMedida(Resources.Manzana, TipoUnidadMedida.Otro),
                           new UnidadMedida(Resources.Onza, TipoUnidadMedida.Peso),
                           new UnidadMedida(Resources.PieTablon, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Pieza, TipoUnidadMedida.Otro),
                           new UnidadMedida(Resources.Qm, TipoUnidadMedida.Peso), 
                           new UnidadMedida(Resources.Rollo, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Saco, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Tonelada, TipoUnidadMedida.Peso), 
                           new UnidadMedida(Resources.Tambo, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Watt, TipoUnidadMedida.Potencia), 
                           new UnidadMedida(Resources.Yarda, TipoUnidadMedida.Longitud), 
                           new UnidadMedida(Resources.YardaCuadrada, TipoUnidadMedida.Superficie), 
                           new UnidadMedida(Resources.Hora_hora, TipoUnidadMedida.Tiempo), 
                           new UnidadMedida(Resources.Hueco, TipoUnidadMedida.Volumen), 
                           new UnidadMedida(Resources.Servicio, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Pipa, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Salida, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Tira, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Torton, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Cartucho, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Viaje, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Servicio_servicio, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Saco_sac, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.KilowattSobreHora, TipoUnidadMedida.Potencia), 
                           new UnidadMedida(Resources.Cubeta, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Bulto, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Carga, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Carretilla_carrt, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Lote_lte, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.RentaSobreMes, TipoUnidadMedida.Otro),
                           new UnidadMedida(Resources.Kit, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Bolsa, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Tambo_tmb, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Milla_mill, TipoUnidadMedida.Longitud), 
                           new UnidadMedida(Resources.Caja_caj, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Tramo, TipoUnidadMedida.Otro),
                           new UnidadMedida(Resources.Trailer, TipoUnidadMedida.Otro), 
                           new UnidadMedida(Resources.Paquete, TipoUnidadMedida.Otro),
                           new UnidadMedida(Resources.Tubo, TipoUnidadMedida.Otro),
                           new UnidadMedida(Resources.Cuota, TipoUnidadMedida.Otro),
                           new UnidadMedida(Resources.Hora_h, TipoUnidadMedida.Tiempo)
                       };
        }

        /// <summary>
        /// Crear las unidades de medida preestablecidas con las unidades de porcentaje.
        /// </summary>
        /// <returns>Lista de defaults.</returns>
        public static List<UnidadMedida> CrearUnidadesPredefinidasConPorcentajes()
        {
            // Starts from a fresh copy of the base catalogue, so appending the percentage units
            // below never changes what CrearUnidadesPredefinidas returns to other callers.
            var unidades = CrearUnidadesPredefinidas();

            // The eight percentage units are appended after every base unit. Their types are
            // exactly the eight that UnidadMedida.EsPorcentaje checks, so a unit whose name
            // matches one of these resource names is typed as a percentage by Inicializar and then
            // reported as a percentage.
            unidades.Add(new UnidadMedida(Resources.PorcentajeDeEquipo, TipoUnidadMedida.PorcentajeDeEquipo));
            unidades.Add(new UnidadMedida(Resources.PorcentajeDeHerramienta, TipoUnidadMedida.PorcentajeDeHerramienta));
            unidades.Add(new UnidadMedida(Resources.PorcentajeDeManoDeObra, TipoUnidadMedida.PorcentajeDeManoDeObra));
            // Each name here also appears as a lookup key in Inicializar, which compares names
            // after ToLower, so a stored unit whose name differs only in letter case from this
            // resource string still gets the PorcentajeDeMaterial type.
            unidades.Add(new UnidadMedida(Resources.PorcentajeDeMaterial, TipoUnidadMedida.PorcentajeDeMaterial));
            unidades.Add(new UnidadMedida(Resources.PorcentajeDeFlete, TipoUnidadMedida.PorcentajeDeFlete));
            unidades.Add(new UnidadMedida(Resources.PorcentajeDeTrabajo, TipoUnidadMedida.PorcentajeDeTrabajo));
            unidades.Add(new UnidadMedida(Resources.PorcentajeDeMatriz, TipoUnidadMedida.PorcentajeDeMatriz));
            unidades.Add(new UnidadMedida(Resources.PorcentajeDeAuxiliares, TipoUnidadMedida.PorcentajeDeAuxiliares));

            // The returned list holds the base units first and the percentage units last; a lookup
            // with FirstOrDefault therefore prefers a base unit if both parts ever hold the same
            // name.
            return unidades;
        }

        /// <summary>
        /// Crear una unidad de medida tipo jornada.
        /// </summary>
        /// <returns>Instancia de unidad de medida tipo jornada.</returns>
        public static UnidadMedida CrearJornada()
        {
            // Gives the same name and type as the Jornada entry of the catalogue. UnidadMedida
            // compares only Oid, so this instance is equal to that entry and to any other unit
            // with the same name, while still being a separate object.
            return new UnidadMedida(Resources.Jornada, TipoUnidadMedida.Tiempo);
        }

        /// <summary>
        /// Crear una unidad de medida tipo porcentaje de mano de obra.
        /// </summary>
        /// <returns>Instancia de unidad de medida tipo porcentaje de mano de obra.</returns>
        public static UnidadMedida CrearPorcentajeDeManoDeObra()
        {
            // Matches the PorcentajeDeManoDeObra entry added by
            // CrearUnidadesPredefinidasConPorcentajes, so EsPorcentaje returns true for it. This
            // unit is not in the base list, so BuscaUnidadPredefinida cannot find it by name.
            return new UnidadMedida(Resources.PorcentajeDeManoDeObra, TipoUnidadMedida.PorcentajeDeManoDeObra);
        }

        /// <summary>
        /// Crear una unidad de medida tipo hora.
        /// </summary>
        /// <returns>Instancia de <see cref="UnidadMedida"/> tipo hora.</returns>
        public static UnidadMedida CrearHora()
        {
            // Same name and type as the Hora catalogue entry; because Equals and GetHashCode use
            // only Oid, it can be used to find that entry in a list or as a key that matches it.
            return new UnidadMedida(Resources.Hora, TipoUnidadMedida.Tiempo);
        }

        /// <summary>
        /// Crear una unidad de medida tipo M2.
        /// </summary>
        /// <returns>Instancia de <see cref="UnidadMedida"/> tipo superficie.</returns>
        public static UnidadMedida CrearMetroCuadrado()
        {
            // Returns a Superficie unit named with the MetroCuadrado resource, equal by name to
            // the catalogue entry of that name.
            return new UnidadMedida(Resources.MetroCuadrado, TipoUnidadMedida.Superficie);
        }

        /// <summary>
        /// Crear una unidad de medida tipo M3.
        /// </summary>
        /// <returns>Instancia de <see cref="UnidadMedida"/> tipo volumen.</returns>
        public static UnidadMedida CrearMetroCubico()
        {
            // Returns a Volumen unit named with the MetroCubico resource, equal by name to the
            // catalogue entry of that name.
            return new UnidadMedida(Resources.MetroCubico, TipoUnidadMedida.Volumen);
        }

        /// <summary>
        /// Busca una unidad de medida predefinida por su nombre.
        /// </summary>
        /// <param name="unidadPredefinida">Nombre de la unidad.</param>
        /// <returns>Unidad de medida.</returns>
        public static UnidadMedida BuscaUnidadPredefinida(string unidadPredefinida)
        {
            // Searches only the base list, so a percentage unit name returns null. The match
            // ignores case using invariant culture, unlike the ToLower comparison in
            // UnidadMedida.Inicializar. A null argument makes string.Equals return false for every
            // entry, so the result is null. SingleOrDefault throws InvalidOperationException if
            // two entries match the same name ignoring case, so adding a resource that differs
            // from an existing one only in case would make lookups of that name fail. A name that
            // is not listed returns null.
            return CrearUnidadesPredefinidas().SingleOrDefault(u => u.Oid.Equals(unidadPredefinida, StringComparison.InvariantCultureIgnoreCase));
        } 
    }
}
