/*
 * Models an escalation header: a date, a factor, contract and adjustment totals, an optional
 * adjustment interest rate, and three lazily created collections of relatives, concept rows and
 * resource rows. Every constructor first runs the same initialization, which sets today's date, a
 * factor of 1 and zero amounts and rate. The numeric and descriptive constructors then overwrite
 * only their own fields. ObtenerRelativo looks up the Relativo for a resource or creates and
 * stores one, so repeated calls for the same resource return the same instance;
 * ObtenerRelativosPorFamilia filters those relatives by resource family.
 */
namespace Opus.BusinessDomain.Escalatorias
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Jalrerex.Commons.Data.Atributos;

    /// <summary>
    /// Escalatoria
    /// </summary>
    public class Escalatoria : IDomainObject
    {
        #region Campos opcionales

        private IList<Relativo> relativos;
        private IList<EscalatoriaConcepto> escalatoriaConceptos;
        private IList<EscalatoriaRecurso> escalatoriaRecursos;
        private decimal? tasaDeInteresDeAjuste;

        #endregion

        #region Constructores (3)

        public Escalatoria()
        {
            this.InicializarEscalatoria();
        }

        /// <summary>
        /// Chaining to the parameterless constructor runs the initialization first, so the rate
        /// passed here replaces the default zero rather than being reset by it.
        /// </summary>
        public Escalatoria(int numero, decimal tasa)
            : this()
        {
            this.Clave = numero;
            this.TasaDeInteresDeAjuste = tasa;
        }

        public Escalatoria(string descripcion)
            : this()
        {
            this.Descripcion = descripcion;
        }

        #endregion

        #region Propiedades

        public virtual int Oid { get; set; }

        /// <summary>
        /// Representa la clave consecutiva excluyendo espacios y letras
        /// </summary>
        public virtual int Clave { get; set; }

        public virtual string Descripcion { get; set; }

        public virtual DateTime Fecha { get; set; }

        public virtual decimal Factor { get; set; }

        public virtual decimal ImporteDeAjuste { get; set; }

        public virtual decimal ImporteDeContrato { get; set; }

        [Reportable(false)]
        public virtual bool Recalcular { get; set; }

        [Reportable(false)]
        public virtual IList<Relativo> Relativos
        {
            // Because the list is created on first read, this getter never returns null. Assigning
            // null only clears the field, and the next read creates a fresh empty list.
            get { return this.relativos ?? (this.relativos = new List<Relativo>()); }
            set { this.relativos = value; }
        }

        [Reportable(false)]
        public virtual IList<EscalatoriaConcepto> EscalatoriaConceptos
        {
            get { return this.escalatoriaConceptos ?? (this.escalatoriaConceptos = new List<EscalatoriaConcepto>()); }
            set { this.escalatoriaConceptos = value; }
        }

        [Reportable(false)]
        public virtual IList<EscalatoriaRecurso> EscalatoriaRecursos
        {
            get { return this.escalatoriaRecursos ?? (this.escalatoriaRecursos = new List<EscalatoriaRecurso>()); }
            set { this.escalatoriaRecursos = value; }
        }

        /// <summary>
        /// Obtiene o establece la tasa de interés
        /// </summary>
        public virtual decimal? TasaDeInteresDeAjuste
        {
            get
            {
                return this.tasaDeInteresDeAjuste;
            }

            set
            {
                this.tasaDeInteresDeAjuste = value;
            }
        }

        #endregion

        /// <summary>
        /// Obtiene la base relativa correspondiente al recurso proporcionado
        /// </summary>
        public virtual Relativo ObtenerRelativo(Opus.BusinessDomain.Recursos.Recurso recurso)
        {
            // Matching is by resource Oid, not by reference, so two Recurso instances with the
            // same Oid share one Relativo. Both the argument and the Recurso of every stored
            // relative are dereferenced, so none of them may be null.
            var relativo = this.Relativos.FirstOrDefault(r => r.Recurso.Oid == recurso.Oid);

            if (relativo == null)
            {
                // The new relative points back to this escalatoria. The Relativos read on the line
                // above has already created the backing list, so adding through the field cannot
                // hit a null list.
                relativo = new Relativo(this, recurso);
                this.relativos.Add(relativo);
            }

            return relativo;
        }

        /// <summary>
        /// The result is a new list, so adding to or removing from it leaves Relativos unchanged.
        /// Family comparison uses string equality, which is ordinal and case-sensitive; a null
        /// familia matches only resources whose Familia is null.
        /// </summary>
        public virtual List<Relativo> ObtenerRelativosPorFamilia(string familia)
        {
            // Returns a copy of the relatives whose resource belongs to familia.
            return this.Relativos.Where(r => r.Recurso.Familia == familia).ToList();
        }

        #region Metodos privados

        private void InicializarEscalatoria()
        {
            // Date strips the time of day from the local clock, so two escalatorias created on the
            // same day get equal dates.
            this.Fecha = DateTime.Now.Date;

            this.Factor = 1.0M;
            this.ImporteDeAjuste = 0.0M;
            this.ImporteDeContrato = 0.0M;
            // The default is zero rather than null, so a new escalatoria has a rate unless one is
            // explicitly cleared.
            this.TasaDeInteresDeAjuste = 0.0M;

            this.Recalcular = false;
        }

        #endregion
    }
}
