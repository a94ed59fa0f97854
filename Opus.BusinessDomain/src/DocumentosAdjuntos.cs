/*
 * Stores up to ten attachments as name and document string pairs in numbered slots, where a slot
 * counts as used only while its name is neither null nor empty. AgregarAdjuntos fills the lowest
 * free slot, EliminarAdjunto clears the lowest slot whose name matches, and the listing, counting
 * and lookup methods scan slots one to ten in order. Because removal leaves a gap that the next
 * add fills, slot order is not insertion order. No method checks for duplicate names, so lookups
 * and removals act only on the lowest-numbered match.
 */
using System.Collections.Generic;

namespace Opus.BusinessDomain
{
    /// <summary>
    /// Esta clase se tuvo que definir así porque al hacer el mapeo
    /// para de la clase Propuesta se tenía que definir como un Component
    /// y entonces no se podía poner como un Array que sería la forma
    /// más natural
    /// </summary>
    public class DocumentosAdjuntos : IDomainObject
    {
        #region Propiedades

        /// <summary>
        /// Identifier kept apart from the slots; ClonarAdjuntos leaves it unchanged.
        /// </summary>
        public virtual int Oid { get; set; }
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

        #endregion Propiedades

        /// <summary>
        /// Returns names in slot order, skipping free slots; e.g. with slots one to three holding
        /// A, B and C, removing B and then adding D puts D in slot two, giving A, D, C.
        /// </summary>
        public virtual List<string> ObtenerListaDeNombres()
        {
            List<string> lista = new List<string>();

            // Each slot is tested on its own, so used slots after a gap are still listed.
            if (!string.IsNullOrEmpty(NombreAdjunto1))
                lista.Add(NombreAdjunto1);
            if (!string.IsNullOrEmpty(NombreAdjunto2))
                lista.Add(NombreAdjunto2);
            if (!string.IsNullOrEmpty(NombreAdjunto3))
                lista.Add(NombreAdjunto3);
            if (!string.IsNullOrEmpty(NombreAdjunto4))
                lista.Add(NombreAdjunto4);
            if (!string.IsNullOrEmpty(NombreAdjunto5))
                lista.Add(NombreAdjunto5);
            if (!string.IsNullOrEmpty(NombreAdjunto6))
                lista.Add(NombreAdjunto6);
            if (!string.IsNullOrEmpty(NombreAdjunto7))
                lista.Add(NombreAdjunto7);
            if (!string.IsNullOrEmpty(NombreAdjunto8))
                lista.Add(NombreAdjunto8);
            if (!string.IsNullOrEmpty(NombreAdjunto9))
                lista.Add(NombreAdjunto9);
            if (!string.IsNullOrEmpty(NombreAdjunto10))
                lista.Add(NombreAdjunto10);

            // A new list on each call; changing it does not touch the slots.
            return lista;
        }

        /// <summary>
        /// Adds to the first slot whose name is null or empty; when all ten are used, the call
        /// changes nothing and reports nothing.
        /// </summary>
        public virtual void AgregarAdjuntos(string nombre, string doc)
        {
            // Neither argument is checked, so a null or empty nombre stores doc in a slot that
            // still counts as free: listing and counting skip it, and the next add overwrites it.
            if (string.IsNullOrEmpty(NombreAdjunto1))
            {
                NombreAdjunto1 = nombre;
                DocumentoAdjunto1 = doc;
            }
            else if (string.IsNullOrEmpty(NombreAdjunto2))
            {
                NombreAdjunto2 = nombre;
                DocumentoAdjunto2 = doc;
            }
            else if (string.IsNullOrEmpty(NombreAdjunto3))
            {
                NombreAdjunto3 = nombre;
                DocumentoAdjunto3 = doc;
            }
            else if (string.IsNullOrEmpty(NombreAdjunto4))
            {
                NombreAdjunto4 = nombre;
                DocumentoAdjunto4 = doc;
            }
            else if (string.IsNullOrEmpty(NombreAdjunto5))
            {
                NombreAdjunto5 = nombre;
                DocumentoAdjunto5 = doc;
            }
            else if (string.IsNullOrEmpty(NombreAdjunto6))
            {
                NombreAdjunto6 = nombre;
                DocumentoAdjunto6 = doc;
            }
            else if (string.IsNullOrEmpty(NombreAdjunto7))
            {
                NombreAdjunto7 = nombre;
                DocumentoAdjunto7 = doc;
            }
            else if (string.IsNullOrEmpty(NombreAdjunto8))
            {
                NombreAdjunto8 = nombre;
                DocumentoAdjunto8 = doc;
            }
            else if (string.IsNullOrEmpty(NombreAdjunto9))
            {
                NombreAdjunto9 = nombre;
                DocumentoAdjunto9 = doc;
            }
            else if (string.IsNullOrEmpty(NombreAdjunto10))
            {
                NombreAdjunto10 = nombre;
                DocumentoAdjunto10 = doc;
            }
        }

        /// <summary>
        /// Counts used slots by name alone, so it matches the length of ObtenerListaDeNombres;
        /// documents in slots with empty names are not counted.
        /// </summary>
        public virtual int TotalAdjuntos()
        {
            int totalAdjuntos = 0;
            // Same emptiness test as ObtenerListaDeNombres and AgregarAdjuntos, so the three agree
            // on which slots are used; e.g. names in slots 1, 4 and 9 give 3.
            if (!string.IsNullOrEmpty(NombreAdjunto1))
                totalAdjuntos++;
            if (!string.IsNullOrEmpty(NombreAdjunto2))
                totalAdjuntos++;
            if (!string.IsNullOrEmpty(NombreAdjunto3))
                totalAdjuntos++;
            if (!string.IsNullOrEmpty(NombreAdjunto4))
                totalAdjuntos++;
            if (!string.IsNullOrEmpty(NombreAdjunto5))
                totalAdjuntos++;
            if (!string.IsNullOrEmpty(NombreAdjunto6))
                totalAdjuntos++;
            if (!string.IsNullOrEmpty(NombreAdjunto7))
                totalAdjuntos++;
            if (!string.IsNullOrEmpty(NombreAdjunto8))
                totalAdjuntos++;
            if (!string.IsNullOrEmpty(NombreAdjunto9))
                totalAdjuntos++;
            if (!string.IsNullOrEmpty(NombreAdjunto10))
                totalAdjuntos++;

            return totalAdjuntos;
        }

        /// <summary>
        /// Only the first slot whose name equals nombre is cleared, both name and document; an
        /// unknown name changes nothing, and a null nombre clears the first slot whose name is
        /// null.
        /// </summary>
        public virtual void EliminarAdjunto(string nombre)
        {
            // String == compares ordinally and case-sensitively, so names differing only in case
            // do not match.
            if (NombreAdjunto1 == nombre)
            {
                NombreAdjunto1 = null;
                DocumentoAdjunto1 = null;
            }
            else if (NombreAdjunto2 == nombre)
            {
                NombreAdjunto2 = null;
                DocumentoAdjunto2 = null;
            }
            else if (NombreAdjunto3 == nombre)
            {
                NombreAdjunto3 = null;
                DocumentoAdjunto3 = null;
            }
            else if (NombreAdjunto4 == nombre)
            {
                NombreAdjunto4 = null;
                DocumentoAdjunto4 = null;
            }
            else if (NombreAdjunto5 == nombre)
            {
                NombreAdjunto5 = null;
                DocumentoAdjunto5 = null;
            }
            else if (NombreAdjunto6 == nombre)
            {
                NombreAdjunto6 = null;
                DocumentoAdjunto6 = null;
            }
            else if (NombreAdjunto7 == nombre)
            {
                NombreAdjunto7 = null;
                DocumentoAdjunto7 = null;
            }
            else if (NombreAdjunto8 == nombre)
            {
                NombreAdjunto8 = null;
                DocumentoAdjunto8 = null;
            }
            else if (NombreAdjunto9 == nombre)
            {
                NombreAdjunto9 = null;
                DocumentoAdjunto9 = null;
            }
            else if (NombreAdjunto10 == nombre)
            {
                NombreAdjunto10 = null;
                DocumentoAdjunto10 = null;
            }
        }

        /// <summary>
        /// Returns the document from the lowest slot whose name equals nombre, or null when none
        /// does; a null or empty nombre can match a free slot, whose document is then returned.
        /// </summary>
        public virtual string ObtenerDocumento(string nombre)
        {
            // Slots are tried from one to ten and the first match wins, so a duplicated name
            // yields the earliest document.
            if (NombreAdjunto1 == nombre)
                return DocumentoAdjunto1;
            else if (NombreAdjunto2 == nombre)
                return DocumentoAdjunto2;
            else if (NombreAdjunto3 == nombre)
                return DocumentoAdjunto3;
            else if (NombreAdjunto4 == nombre)
                return DocumentoAdjunto4;
            else if (NombreAdjunto5 == nombre)
                return DocumentoAdjunto5;
            else if (NombreAdjunto6 == nombre)
                return DocumentoAdjunto6;
            else if (NombreAdjunto7 == nombre)
                return DocumentoAdjunto7;
            else if (NombreAdjunto8 == nombre)
                return DocumentoAdjunto8;
            else if (NombreAdjunto9 == nombre)
                return DocumentoAdjunto9;
            else if (NombreAdjunto10 == nombre)
                return DocumentoAdjunto10;

            // Null here means no slot matched, which callers cannot tell apart from a matching
            // slot whose document is null.
            return null;
        }

        /// <summary>
        /// Copies all twenty fields, free slots included, so the target's attachments become
        /// exactly the source's and earlier ones are lost; a null origen throws
        /// NullReferenceException.
        /// </summary>
        public virtual void ClonarAdjuntos(DocumentosAdjuntos origen)
        {
            // Slots are copied one to one, so names keep their slot numbers and gaps in the copy.
            NombreAdjunto1 = origen.NombreAdjunto1;
            DocumentoAdjunto1 = origen.DocumentoAdjunto1;
            NombreAdjunto2 = origen.NombreAdjunto2;
            DocumentoAdjunto2 = origen.DocumentoAdjunto2;
            NombreAdjunto3 = origen.NombreAdjunto3;
            DocumentoAdjunto3 = origen.DocumentoAdjunto3;
            NombreAdjunto4 = origen.NombreAdjunto4;
            DocumentoAdjunto4 = origen.DocumentoAdjunto4;
            NombreAdjunto5 = origen.NombreAdjunto5;
            DocumentoAdjunto5 = origen.DocumentoAdjunto5;
            NombreAdjunto6 = origen.NombreAdjunto6;
            DocumentoAdjunto6 = origen.DocumentoAdjunto6;
            NombreAdjunto7 = origen.NombreAdjunto7;
            DocumentoAdjunto7 = origen.DocumentoAdjunto7;
            NombreAdjunto8 = origen.NombreAdjunto8;
            DocumentoAdjunto8 = origen.DocumentoAdjunto8;
            NombreAdjunto9 = origen.NombreAdjunto9;
            DocumentoAdjunto9 = origen.DocumentoAdjunto9;
            NombreAdjunto10 = origen.NombreAdjunto10;
            DocumentoAdjunto10 = origen.DocumentoAdjunto10;
        }
    }
}
