namespace Opus.BusinessDomain.Recursos
{
    using System;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// Dominio de UnidadMedida
    /// </summary>
    public class UnidadMedida
    {
        /// <summary>
        /// Inicializa la instancia <see cref="UnidadMedida"/>
        /// </summary>
        public UnidadMedida()
        {
            // Inicializar returns at once while the name is still null, so the type stays Ninguno
            // until a name is set and the type is worked out again later.
            this.Tipo = TipoUnidadMedida.Ninguno;
            this.Inicializar();
        }

        /// <summary>
        /// Inicializa la instancia <see cref="UnidadMedida"/>
        /// </summary>
        /// <param name="oid">Nombre de la unidad.</param>
        public UnidadMedida(string oid) : this()
        {
            // Runs after the parameterless constructor, so the type always ends up as Otro, even
            // for a name that is in the catalogue. The real type is only filled in when the
            // percentage check runs.
            this.Oid = oid;
            this.Tipo = TipoUnidadMedida.Otro;
        }

        /// <summary>
        /// Inicializa una instancia <see cref="UnidadMedida"/>
        /// </summary>
        /// <param name="unOid">Nombre de la unidad.</param>
        /// <param name="unTipo">Tipo de unidad.</param>
        public UnidadMedida(string unOid, TipoUnidadMedida unTipo)
        {
            // Unlike the other constructors, this one does not chain to the default one and does
            // not call Inicializar. This matters because Inicializar builds the catalogue with
            // this same constructor, and calling it here would recurse without end.
            this.Oid = unOid;
            this.Tipo = unTipo;
        }

        /// <summary>
        /// Obtiene o establece el identificador de la unidad de medida.
        /// </summary>
        [DisplayName("Nombre")]
        public virtual string Oid { get; set; }

        /// <summary>
        /// Obtiene o establece el Tipo de la unidad de medida.
        /// </summary>
        public virtual TipoUnidadMedida Tipo { get; set; }

        /// <summary>
        /// Regresa la representación en cadena del objeto.
        /// </summary>
        /// <returns>Representación en cadena del objeto.</returns>
        public override string ToString()
        {
            return this.Oid;
        }

        /// <summary>
        /// Compara un objeto con este <see cref="UnidadMedida"/>
        /// </summary>
        /// <param name="obj">Objeto a comparar</param>
        /// <returns>Si son iguales regresa true</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            if (ReferenceEquals(obj, this))
            {
                return true;
            }

            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            var o = obj as UnidadMedida;
            // Compares names by exact ordinal match, while the catalogue lookups ignore case. So
            // "M2" and "m2" can match a catalogue entry yet still not be equal here. A null name
            // on this side throws.
            return o != null && o.Oid.Equals(this.Oid);
        }

        /// <summary>
        /// Retornar el código hash
        /// </summary>
        /// <returns>Código hash</returns>
        public override int GetHashCode()
        {
            // Throws when the name is null. Only the name feeds the hash, which keeps it in step
            // with Equals.
            return this.Oid.GetHashCode();
        }

        /// <summary>
        /// Obtiene si la unidad de medida es un porcentaje independiente del local.
        /// </summary>
        /// <returns>True si la unidad de medida es un porcentaje.</returns>
        public virtual bool EsPorcentaje()
        {
            // Reassigns the type from the catalogue before testing it, so a unit loaded with the
            // wrong or a default type is judged by its name. This has the side effect of
            // overwriting Tipo.
            this.Inicializar();
            return this.Tipo == TipoUnidadMedida.PorcentajeDeMaterial
                   || this.Tipo == TipoUnidadMedida.PorcentajeDeManoDeObra
                   || this.Tipo == TipoUnidadMedida.PorcentajeDeHerramienta
                   || this.Tipo == TipoUnidadMedida.PorcentajeDeEquipo
                   || this.Tipo == TipoUnidadMedida.PorcentajeDeTrabajo
                   || this.Tipo == TipoUnidadMedida.PorcentajeDeFlete
                   || this.Tipo == TipoUnidadMedida.PorcentajeDeMatriz
                   || this.Tipo == TipoUnidadMedida.PorcentajeDeAuxiliares;
        }

        /// <summary>
        /// Obtiene la unidad de medida del recurso.
        /// </summary>
        /// <returns>La unidad de medida.</returns>
        public string ObtieneUnidadDelRecurso()
        {
            var unidadDelRecurso = this.Oid;
            // Maps time names onto the two codes used for labour time: "H" for hours and "J" for
            // working days. For example, "Hrs" gives "H" and "Días" gives "J". Any other unit
            // gives an empty string. ToUpper depends on the current culture, and a null name
            // throws.
            switch (unidadDelRecurso.ToUpper())
            {
                case "H":
                case "HR":
                case "HORA":
                case "HR/HOMBRE":
                case "HRS/HOMBRE":
                case "HORAS/HOMBRE":
                case "HORAS":
                case "HRS": 
                case "HH":
                    unidadDelRecurso = "H";
                    break;
                case "JOR":
                case "DIA":
                case "DÍA":
                case "DIAS":
                case "DÍAS":
                case "JORNADA":
                case "JORNADAS":
                    unidadDelRecurso = "J";
                    break;
                default:
                    unidadDelRecurso = string.Empty;
                    break;
            }

            return unidadDelRecurso;
        }

        /// <summary>
        /// Método para reasignar el tipo de la unidad en caso de ser proveniente de un archivo OPUS
        /// </summary>
        private void Inicializar()
        {
            if (this.Oid == null)
            {
                return;
            }

            var unidad = this.Oid.ToLower();
            // Rebuilds the whole catalogue, plus the percentage units, on every call. The first
            // match ignoring case wins.
            var unidadMedida = UnidadMedidaFactory.CrearUnidadesPredefinidasConPorcentajes().FirstOrDefault(u => u.Oid.ToLower() == unidad);

            if (unidadMedida != null)
            {
                this.Tipo = unidadMedida.Tipo;
                return;
            }

            // A name that is not in the catalogue keeps its stored type; only a unit with no type falls back to Volumen.
            if (this.Tipo == TipoUnidadMedida.Ninguno)
            {
                this.Tipo = TipoUnidadMedida.Volumen;
            }
        }
    }
}
