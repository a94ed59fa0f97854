/*
 * Stores up to ten attachments on one entity as fixed pairs of name and content fields, and adds,
 * counts, removes and looks them up by name. A slot is in use exactly when its name is non-null
 * and non-empty, and the content field never affects that test. Adding fills the lowest-numbered
 * free slot, so a slot emptied by removal is reused before any later free slot, and slots never
 * shift. Removal and lookup compare names with exact, case-sensitive string equality and act only
 * on the first matching slot, while nothing stops the same name from being stored twice.
 */
using JalreRex.Domain;

namespace Opus.Control.Domain.Comunes
{
    public class DocumentosAdjuntos : IEntity
    {
        public virtual int Id { get; set; }
        public virtual string Guid { get; set; }
        public virtual int Version { get; set; }
        public virtual string Clave { get; set; }
        public virtual string Descripcion { get; set; }
        /// <summary>
        /// Slot N is the pair NombreAdjuntoN and DocumentoAdjuntoN; the methods below visit the
        /// slots in order 1 to 10, one block per slot.
        /// </summary>
        public virtual string NombreAdjunto1 { get; set; }
        public virtual string DocumentoAdjunto1 { get; set; }
        public virtual string NombreAdjunto2 { get; set; }
        public virtual string DocumentoAdjunto2 { get; set; }
        public virtual string NombreAdjunto3 { get; set; }
        public virtual string DocumentoAdjunto3 { get; set; }
        public virtual string NombreAdjunto4 { get; set; }
        public virtual string DocumentoAdjunto4 { get; set; }
        public virtual string NombreAdjunto5 { get; set; }
        public virtual string DocumentoAdjunto5 { get; set; }
        public virtual string NombreAdjunto6 { get; set; }
        public virtual string DocumentoAdjunto6 { get; set; }
        public virtual string NombreAdjunto7 { get; set; }
        public virtual string DocumentoAdjunto7 { get; set; }
        public virtual string NombreAdjunto8 { get; set; }
        public virtual string DocumentoAdjunto8 { get; set; }
        public virtual string NombreAdjunto9 { get; set; }
        public virtual string DocumentoAdjunto9 { get; set; }
        public virtual string NombreAdjunto10 { get; set; }
        public virtual string DocumentoAdjunto10 { get; set; }

        /// <summary>
        /// Writes nombre and doc into the first slot whose name is null or empty, then returns at
        /// once. For example, with slots 1 and 3 filled and slot 2 emptied by EliminarAdjunto, the
        /// new attachment lands in slot 2. A null or empty nombre leaves that slot still looking
        /// free, so TotalAdjuntos skips it and the next call overwrites it.
        /// </summary>
        public virtual void AgregarAdjuntos(string nombre, string doc)
        {
            if (string.IsNullOrEmpty(NombreAdjunto1))
            {
                NombreAdjunto1 = nombre;
                DocumentoAdjunto1 = doc;
                return;
            }

            if (string.IsNullOrEmpty(NombreAdjunto2))
            {
                NombreAdjunto2 = nombre;
                DocumentoAdjunto2 = doc;
                return;
            }

            if (string.IsNullOrEmpty(NombreAdjunto3))
            {
                NombreAdjunto3 = nombre;
                DocumentoAdjunto3 = doc;
                return;
            }

            if (string.IsNullOrEmpty(NombreAdjunto4))
            {
                NombreAdjunto4 = nombre;
                DocumentoAdjunto4 = doc;
                return;
            }

            if (string.IsNullOrEmpty(NombreAdjunto5))
            {
                NombreAdjunto5 = nombre;
                DocumentoAdjunto5 = doc;
                return;
            }

            if (string.IsNullOrEmpty(NombreAdjunto6))
            {
                NombreAdjunto6 = nombre;
                DocumentoAdjunto6 = doc;
                return;
            }

            if (string.IsNullOrEmpty(NombreAdjunto7))
            {
                NombreAdjunto7 = nombre;
                DocumentoAdjunto7 = doc;
                return;
            }

            if (string.IsNullOrEmpty(NombreAdjunto8))
            {
                NombreAdjunto8 = nombre;
                DocumentoAdjunto8 = doc;
                return;
            }

            if (string.IsNullOrEmpty(NombreAdjunto9))
            {
                NombreAdjunto9 = nombre;
                DocumentoAdjunto9 = doc;
                return;
            }

            // Slot 10 is the last chance: when all ten names are set, the method ends without
            // storing anything and without signalling it, so a caller can detect this only by
            // comparing TotalAdjuntos before and after.
            if (string.IsNullOrEmpty(NombreAdjunto10))
            {
                NombreAdjunto10 = nombre;
                DocumentoAdjunto10 = doc;
            }
        }

        /// <summary>
        /// Counts the slots with a non-empty name, regardless of position, so gaps left by removal
        /// do not matter: names in slots 1 and 5 only give 2. The result ranges from 0 to 10.
        /// </summary>
        public virtual int TotalAdjuntos()
        {
            int value = 0;

            if (!string.IsNullOrEmpty(NombreAdjunto1))
            {
                value++;
            }

            if (!string.IsNullOrEmpty(NombreAdjunto2))
            {
                value++;
            }

            if (!string.IsNullOrEmpty(NombreAdjunto3))
            {
                value++;
            }

            if (!string.IsNullOrEmpty(NombreAdjunto4))
            {
                value++;
            }

            if (!string.IsNullOrEmpty(NombreAdjunto5))
            {
                value++;
            }

            if (!string.IsNullOrEmpty(NombreAdjunto6))
            {
                value++;
            }

            if (!string.IsNullOrEmpty(NombreAdjunto7))
            {
                value++;
            }

            if (!string.IsNullOrEmpty(NombreAdjunto8))
            {
                value++;
            }

            if (!string.IsNullOrEmpty(NombreAdjunto9))
            {
                value++;
            }

            if (!string.IsNullOrEmpty(NombreAdjunto10))
            {
                value++;
            }

            return value;
        }

        /// <summary>
        /// Sets both fields of the first slot whose name equals nombre to null. Later slots with
        /// the same name are kept and no slot moves, so a gap stays until AgregarAdjuntos refills
        /// it. With no match nothing changes. A null nombre matches the first slot whose name is
        /// null, an unused slot, and clears whatever content it held.
        /// </summary>
        public virtual void EliminarAdjunto(string nombre)
        {
            if (NombreAdjunto1 == nombre)
            {
                NombreAdjunto1 = null;
                DocumentoAdjunto1 = null;
                return;
            }

            if (NombreAdjunto2 == nombre)
            {
                NombreAdjunto2 = null;
                DocumentoAdjunto2 = null;
                return;
            }

            if (NombreAdjunto3 == nombre)
            {
                NombreAdjunto3 = null;
                DocumentoAdjunto3 = null;
                return;
            }

            if (NombreAdjunto4 == nombre)
            {
                NombreAdjunto4 = null;
                DocumentoAdjunto4 = null;
                return;
            }

            if (NombreAdjunto5 == nombre)
            {
                NombreAdjunto5 = null;
                DocumentoAdjunto5 = null;
                return;
            }

            if (NombreAdjunto6 == nombre)
            {
                NombreAdjunto6 = null;
                DocumentoAdjunto6 = null;
                return;
            }

            if (NombreAdjunto7 == nombre)
            {
                NombreAdjunto7 = null;
                DocumentoAdjunto7 = null;
                return;
            }

            if (NombreAdjunto8 == nombre)
            {
                NombreAdjunto8 = null;
                DocumentoAdjunto8 = null;
                return;
            }

            if (NombreAdjunto9 == nombre)
            {
                NombreAdjunto9 = null;
                DocumentoAdjunto9 = null;
                return;
            }

            if (NombreAdjunto10 == nombre)
            {
                NombreAdjunto10 = null;
                DocumentoAdjunto10 = null;
            }

        }

        /// <summary>
        /// Returns the content of the first slot whose name equals nombre exactly, or null when no
        /// slot matches. A matching slot whose content is null also yields null, so a null result
        /// alone does not prove the name is absent.
        /// </summary>
        public virtual string ObtenerDocumento(string nombre)
        {
            if (NombreAdjunto1 == nombre)
            {
                return DocumentoAdjunto1;
            }

            if (NombreAdjunto2 == nombre)
            {
                return DocumentoAdjunto2;
            }

            if (NombreAdjunto3 == nombre)
            {
                return DocumentoAdjunto3;
            }

            if (NombreAdjunto4 == nombre)
            {
                return DocumentoAdjunto4;
            }

            if (NombreAdjunto5 == nombre)
            {
                return DocumentoAdjunto5;
            }

            if (NombreAdjunto6 == nombre)
            {
                return DocumentoAdjunto6;
            }

            if (NombreAdjunto7 == nombre)
            {
                return DocumentoAdjunto7;
            }

            if (NombreAdjunto8 == nombre)
            {
                return DocumentoAdjunto8;
            }

            if (NombreAdjunto9 == nombre)
            {
                return DocumentoAdjunto9;
            }

            if (NombreAdjunto10 == nombre)
            {
                return DocumentoAdjunto10;
            }

            return null;
        }
    }
}
