/*
 * Keeps a static, in-memory catalogue of units of measure that every caller shares. The first call
 * that finds the list empty fills it from a fixed set of resource strings. Every lookup then goes
 * through ObtainUnidadMedida, which matches a key against Clave while ignoring case and
 * surrounding spaces. When no unit matches, it creates one with the requested type and name and
 * appends it, so the catalogue grows with each new key. The default getters only choose a fixed
 * resource name and the type to use if that name is missing.
 */
using System.Collections.Generic;

using System.Linq;

namespace Opus.Control.Domain.Recursos.Servicios
{

    public static class ServicioUnidadMedida
    {
        /// <summary>
        /// Starts as an empty list, not null, and an empty list is what triggers CargaUnidades.
        /// Because loading only appends, a second load while entries exist would duplicate them;
        /// the Count == 0 checks prevent that.
        /// </summary>
        private static IList<UnidadMedida> lstUnidades = new List<UnidadMedida>();

        /// <summary>
        /// Obtiene la unidad de medida solicitada, si no la encuentra la regresa como default
        /// </summary>
        public static UnidadMedida GetUnidadMedida(string clave)
        {
            if (lstUnidades.Count == 0)
            {
                CargaUnidades();
            }

            // A null, empty or whitespace-only key gives the square-metre default. Any other key
            // that matches an existing Clave returns that unit whatever its type. An unmatched key
            // such as "xyz" creates and stores a new Superficie unit named "xyz".
            if (clave == null || clave.Trim().Equals(string.Empty))
            {
                return GetUnidadMedidaSuperficieDefault();
            }
            else
                return ObtainUnidadMedida(TipoUnidadMedida.Superficie, clave);
        }

        public static IList<UnidadMedida> GetUnidadesMedida()
        {
            if (lstUnidades.Count == 0)
            {
                CargaUnidades();
            }

            // ToList hands back a new list, so adding to or removing from the result leaves the
            // catalogue unchanged, but the UnidadMedida objects inside are the same shared
            // instances.
            return lstUnidades.ToList();
        }

        public static UnidadMedida GetUnidadMedidaTrabajoDefault()
        {
            // Tiempo is used only if no unit named Jornada exists yet; otherwise the stored unit
            // is returned as it is.
            return ObtainUnidadMedida(TipoUnidadMedida.Tiempo, Properties.Resources.Jornada);
        }
        /// <summary>
        /// Regrasa unidades de medida de superifcie
        /// </summary>
        public static UnidadMedida GetUnidadMedidaSuperficieDefault()
        {
            return ObtainUnidadMedida(TipoUnidadMedida.Superficie, Properties.Resources.MetroCuadrado);
        }

        public static UnidadMedida GetUnidadMedidaTiempoDefault()
        {
            return ObtainUnidadMedida(TipoUnidadMedida.Tiempo, Properties.Resources.Hora);
        }

        public static UnidadMedida GetUnidadMedidaVolumenDefault()
        {
            return ObtainUnidadMedida(TipoUnidadMedida.Volumen, Properties.Resources.MetroCubico);
        }

        /// <summary>
        /// name must not be null, because name.ToLower() would throw. GetUnidadMedida screens out
        /// null, and the default getters pass resource strings. tipoUnidadNueva only matters when a
        /// new unit has to be created.
        /// </summary>
        private static UnidadMedida ObtainUnidadMedida(TipoUnidadMedida tipoUnidadNueva, string name)
        {
            if (lstUnidades.Count == 0)
            {
                CargaUnidades();
            }

            // Both sides are lowercased and trimmed, so " M2 " and "m2" match the same unit. If
            // several units share a Clave, FirstOrDefault returns the one added first, which makes
            // the load order below significant.
            UnidadMedida unidadMedida = (from x in lstUnidades
                                         where x.Clave.ToLower().Trim() == name.ToLower().Trim()
                                         select x).FirstOrDefault();

            // The created unit is stored, so later lookups of the same name return this same
            // instance. If a later call asks for that name with a different type, it still gets
            // the first type, because matching uses the name only.
            if (unidadMedida == null)
            {
                unidadMedida = new UnidadMedida(tipoUnidadNueva, name);
                lstUnidades.Add(unidadMedida);
            }

            return unidadMedida;
        }

        #region Privados

        

        /// <summary>
        /// De momento hardcoded
        /// </summary>
        private static void CargaUnidades()
        {
            // Replaces a null list before filling it, so the Add calls below always have a list to
            // add to.
            if (lstUnidades == null)
            {
                lstUnidades = new List<UnidadMedida>();
            }

            // Entries are appended in this fixed order, which is also the order GetUnidadesMedida
            // returns them in and the order that decides which unit wins when two resource strings
            // share the same text. Each Properties.Resources value becomes the unit's name.
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Tiempo, Properties.Resources.Jornada));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Tiempo, Properties.Resources.Hora));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Tiempo, Properties.Resources.Minuto));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Tiempo, Properties.Resources.HoraHombre));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Tiempo, Properties.Resources.Dia));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Superficie, Properties.Resources.Acre));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Otro, Properties.Resources.Barril));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Otro, Properties.Resources.Bobina));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Otro, Properties.Resources.Bote));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Otro, Properties.Resources.Caja));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Otro, Properties.Resources.Calle));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Otro, Properties.Resources.Camion));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Otro, Properties.Resources.Carretilla));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Longitud, Properties.Resources.Centimetro));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Volumen, Properties.Resources.CentimetroCubico));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Volumen, Properties.Resources.Decilitro));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Longitud, Properties.Resources.Pie));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Superficie, Properties.Resources.PieCuadrado));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Volumen, Properties.Resources.PieCubico));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Peso, Properties.Resources.Gramo));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Volumen, Properties.Resources.Galon));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Superficie, Properties.Resources.Hectarea));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Potencia, Properties.Resources.CaballoDePotencia));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Longitud, Properties.Resources.Pulgada));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Peso, Properties.Resources.Kilogramo));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Peso, Properties.Resources.KilogramoSobreCentimetroCuadrado));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Peso, Properties.Resources.KilogramoSobreMetroCuadrado));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Longitud, Properties.Resources.Kilometro));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Potencia, Properties.Resources.Kilowatt));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Peso, Properties.Resources.Libra));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Otro, Properties.Resources.Lote));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Volumen, Properties.Resources.Litro));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Longitud, Properties.Resources.Metro));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Superficie, Properties.Resources.MetroCuadrado));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Volumen, Properties.Resources.MetroCubico));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Volumen, Properties.Resources.MetroCubicoSobreKilogramo));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Peso, Properties.Resources.Miligramo));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Longitud, Properties.Resources.Milla));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Volumen, Properties.Resources.Mililitro));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Longitud, Properties.Resources.Milimetro));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Otro, Properties.Resources.Manzana));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Peso, Properties.Resources.Onza));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Otro, Properties.Resources.PieTablon));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Otro, Properties.Resources.Pieza));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Peso, Properties.Resources.Qm));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Otro, Properties.Resources.Rollo));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Otro, Properties.Resources.Saco));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Peso, Properties.Resources.Tonelada));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Otro, Properties.Resources.Tambo));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Potencia, Properties.Resources.Watt));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Longitud, Properties.Resources.Yarda));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.Superficie, Properties.Resources.YardaCuadrada));

            // These four percentage units each have their own TipoUnidadMedida value instead of
            // sharing Otro, so code can tell them apart by type alone.
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.PorcentajeDeMaterial, Properties.Resources.PorcentajeDeMaterial));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.PorcentajeDeHerramienta, Properties.Resources.PorcentajeDeHerramienta));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.PorcentajeDeEquipo, Properties.Resources.PorcentajeDeEquipo));
            lstUnidades.Add(new UnidadMedida(TipoUnidadMedida.PorcentajeDeManoDeObra, Properties.Resources.PorcentajeDeManoDeObra));
        }

        #endregion
    }

    

}
