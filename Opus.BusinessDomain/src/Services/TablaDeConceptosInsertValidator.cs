/*
 * Inserts rows into a table-of-concepts tree and enforces its shape. The first row must be a root
 * row offered to an empty table. Each later row is attached either as a child of a reference row
 * or as its sibling, which means a child of the reference's parent. Checks run on row types and
 * levels, and a failed check throws ApplicationException carrying the message that check recorded.
 */
using System;
using Opus.BusinessDomain.CatalogoUniversal;
namespace Opus.BusinessDomain.Services
{
    public class TablaDeConceptosInsertValidator
    {
        private TablaDeConceptos table;
        /// <summary>
        /// Holds the message of the check that failed last. AgregarRenglonHijo reads it right after
        /// ValidarInsercion returns false.
        /// </summary>
        private String errorValidacionInsercion = String.Empty;

        public TablaDeConceptosInsertValidator(TablaDeConceptos tableOfConcepts)
        {
            table = tableOfConcepts;
        }
        /// <summary>
        /// A null reference row means the new row is the root. With a reference row, asChild picks
        /// between child and sibling insertion.
        /// </summary>
        public void InsertarRenglonToc(RenglonDeToc renglonReferencia, RenglonDeToc renglon, Boolean asChild)
        {
            if (renglon == null) throw new NullReferenceException("No se puede insertar un renglón nulo");
            if (renglonReferencia == null)
            {
                AgregarRenglonRaiz(renglon);
            }
            else
            {
                if (asChild)
                {
                    AgregarRenglonHijo(renglonReferencia, renglon);
                }
                else
                {
                    AgregarRenglonHijo(renglonReferencia.Parent, renglon);
                }
            }
        }
        private Boolean ValidarInsercion(RenglonDeToc renglonReferencia, RenglonDeToc renglon)
        {
            // Short-circuits, so level checks run only after the type checks pass, and the
            // recorded message is the first failure.
            return ValidacionesDeTipo(renglonReferencia, renglon) && ValidacionesDeNivel(renglonReferencia, renglon);
        }
        private void AgregarRenglonRaiz(RenglonDeToc renglon)
        {
            // Any other case throws the same message, including a root row offered to a table that
            // already has rows.
            if (table.Renglones.Count == 0 && renglon.TipoRenglon == TipoDeRenglonToc.Raiz)
            {
                // The root takes left and right indexes 1 and 2 at level 0. Rows added later get
                // only Parent and Nivel, not indexes.
                renglon.LeftIndex = 1;
                renglon.RightIndex = 2;
                renglon.Nivel = 0;
                table.Renglones.Add(renglon);
            }
            else
            {
                throw new ApplicationException("El renglon no es de tipo raiz");
            }
        }
        /// <summary>
        /// Rejects a root row used as a child and any insertion under a concept row.
        /// </summary>
        private Boolean ValidacionesDeTipo(RenglonDeToc renglonReferencia, RenglonDeToc renglon)
        {
            if (renglon.TipoRenglon == TipoDeRenglonToc.Raiz)
            {
                this.errorValidacionInsercion = "Un renglón raiz no puede ser utilizado como hijo";
                return false;
            }
            if (renglonReferencia.TipoRenglon == TipoDeRenglonToc.Concepto)
            {
                this.errorValidacionInsercion = "Un renglón concepto no puede tener renglones";
                return false;
            }
            return true;
        }
        private Boolean ValidacionesDeNivel(RenglonDeToc renglonReferencia, RenglonDeToc renglon)
        {
            return ValidacionNivelAgrupador(renglonReferencia, renglon) && ValidacionNivelConcepto(renglon, renglonReferencia.Nivel);
        }
        /// <summary>
        /// nivel is the parent's level. A concept under a level-1 parent is rejected, while under a
        /// level-2 parent it is accepted and placed at level 3.
        /// </summary>
        private Boolean ValidacionNivelConcepto(RenglonDeToc renglon, int nivel)
        {
            if (renglon.TipoRenglon == TipoDeRenglonToc.Concepto && nivel < 2)
            {
                this.errorValidacionInsercion = "Un concepto solo puede insertarse en un agrupador de al menos segundo nivel";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Applies only to a grouping row placed under another grouping row. A level-2 parent is
        /// allowed, giving a level-3 grouping row, while a level-3 parent is rejected.
        /// </summary>
        private Boolean ValidacionNivelAgrupador(RenglonDeToc renglonReferencia, RenglonDeToc renglon)
        {
            if (renglonReferencia.TipoRenglon == TipoDeRenglonToc.Agrupador && renglon.TipoRenglon == TipoDeRenglonToc.Agrupador && renglonReferencia.Nivel > 2)
            {
                this.errorValidacionInsercion = "Un agrupador solo puede insertarse a primer o segundo nivel";
                return false;
            }
            return true;
        }
        private void AgregarRenglonHijo(RenglonDeToc renglonReferencia, RenglonDeToc renglon)
        {
            if (ValidarInsercion(renglonReferencia, renglon))
            {
                renglon.Parent = renglonReferencia;
                // The level is always the parent's level plus one, e.g. root 0, then 1, then 2.
                renglon.Nivel = renglonReferencia.Nivel + 1;
                table.Renglones.Add(renglon);
            }
            else
            {
                throw new ApplicationException(this.errorValidacionInsercion);
            }
        }
    }
}
