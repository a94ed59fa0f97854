/*
 * Manages index families and their references through the base repository's session: saving,
 * lookups by Oid, name, key and reference, and deletion of references.
 * CrearFamiliasIndicePredefinidas seeds each stored reference with three built-in families. It
 * skips any family whose key already exists for that reference and flushes the session only when
 * something new was added. The predefined families are built by the static helpers, so they can
 * also be created without a session.
 */
using System.Data;

namespace Opus.BusinessComponents.Repositories
{
    using System.Collections.Generic;
    using System.Linq;


    using NHibernate.Linq;

    using Opus.BusinessDomain.Recursos;

    /// <summary>
    /// Clase  wrapper del repositorios de nHibernate.
    /// </summary>
    public class NHFamiliaDeIndicesRepository : NHBaseRepository
    {
        public NHFamiliaDeIndicesRepository(string projectSessionId)
            : base(projectSessionId)
        {
        }

        public void SaveFamiliaDeIndices(FamiliaDeIndices familiaIndice)
        {
            GuardarEntidad(familiaIndice);
        }

        public void SaveFamiliaDeIndices(FamiliaDeIndices[] familiasIndice)
        {
            GuardarEntidades(familiasIndice);
        }

        public void SaveFamiliaDeIndices(ICollection<FamiliaDeIndices> familiasIndice)
        {
            GuardarEntidades(familiasIndice);
        }

        public FamiliaDeIndices GetFamiliaDeIndicesPorOid(int oid)
        {
            return Session.Get<FamiliaDeIndices>(oid);
        }

        /// <summary>
        /// Only the lookup by name fetches each family's index set and their values in the same
        /// query; the other lookups fetch the family alone.
        /// </summary>
        public FamiliaDeIndices GetFamiliaDeIndicesPorNombre(string nombre)
        {
            return Session.Query<FamiliaDeIndices>().FetchMany(f => f.ConjuntoDeIndices).ThenFetch(i => i.Valores).FirstOrDefault(f => f.Nombre == nombre);
        }

        public FamiliaDeIndices GetFamiliaDeIndicesPorClave(string clave)
        {
            return Session.Query<FamiliaDeIndices>().FirstOrDefault(f => f.Clave == clave);
        }

        /// <summary>
        /// Returns only families whose indices are modifiable; the predefined families here start
        /// with that flag false.
        /// </summary>
        public IList<FamiliaDeIndices> GetFamiliasPorReferencia(ReferenciaDeIndices referencia)
        {
            return Session.Query<FamiliaDeIndices>().Where(f => f.IndicesModificables && f.Referencia == referencia).ToList();
        }

        public IList<FamiliaDeIndices> GetFamiliasIndice()
        {
            return Session.Query<FamiliaDeIndices>().ToList();
        }

        public void CrearFamiliasIndicePredefinidas()
        {
            // Every stored reference is processed, so adding a reference and running this again
            // seeds only that new one.
            var referenciasIndice = Session.Query<ReferenciaDeIndices>().ToList();
            var updated = false;
            foreach (var referenciaIndice in referenciasIndice)
            {
                // Builds all three predefined families fresh and then drops those whose key is
                // already stored for this reference. For example, if AG0001 exists, only AG0002
                // and AG0003 are saved.
                var familias = ObtenerFamiliasIndicePredefinidas(referenciaIndice);
                // Keys are read per reference, so the same key is seeded once for each reference.
                var clavesExistentes = new HashSet<string>(Session.Query<FamiliaDeIndices>().Where(x => x.Referencia.Oid == referenciaIndice.Oid).Select(p => p.Clave));
                familias = familias.Where(f => !clavesExistentes.Contains(f.Clave)).ToList();
                updated = updated || familias.Count > 0;
                SaveFamiliaDeIndices(familias);
            }

            // One flush after the loop writes all new families together; when nothing was added,
            // the session is not flushed.
            if (updated)
                Session.Flush();
        }

        /// <summary>
        /// Each block builds one family with a fixed name, description and key, fills its values
        /// and attaches the reference; the list always has three families in key order.
        /// </summary>
        public static List<FamiliaDeIndices> ObtenerFamiliasIndicePredefinidas(ReferenciaDeIndices referencia)
        {
            var familias = new List<FamiliaDeIndices>();
            {
                var familia = ObtenerFamiliaDeIndices(referencia, "Familia de índice con decimales aleatorios", "Algunos decimales", "AG0001");
                familia.AgregarDecimalesAleatorios("Valores con decimales aleatorios.");
                familia.Referencia = referencia;
                familias.Add(familia);
            }
            {
                var familia = ObtenerFamiliaDeIndices(referencia, "Familia de índice con incremento único", "Todas con el mismo incremento", "AG0002");
                familia.AgregarIncrementoUnico(1, 100, 1, "Valores con incremento único de 1.");
                familia.Referencia = referencia;
                familias.Add(familia);
            }
            {
                var familia = ObtenerFamiliaDeIndices(referencia, "Familia de índice con incremento aleatorio", "Cada índice con su incremento", "AG0003");
                familia.AgregarIncrementoAleatorio(1, 100, "Valores con incremento aleatorio.");
                familia.Referencia = referencia;
                familias.Add(familia);
            }

            return familias;
        }

        /// <summary>
        /// Common starting state for the predefined families: increment 0.1, indices not
        /// modifiable, linked to the given reference.
        /// </summary>
        private static FamiliaDeIndices ObtenerFamiliaDeIndices(ReferenciaDeIndices referencia, string nombre, string descripcion, string clave)
        {
            return new FamiliaDeIndices
            {
                Nombre = nombre,
                Descripcion = descripcion,
                Clave = clave,
                Incremento = 0.1m,
                IndicesModificables = false,
                Referencia = referencia
            };
        }

        public void SaveReferencia(ReferenciaDeIndices referencia)
        {
            Session.SaveOrUpdate(referencia);
        }

        /// <summary>
        /// Each reference is saved in array order with SaveOrUpdate.
        /// </summary>
        public void SaveReferencia(ReferenciaDeIndices[] referencia)
        {
            foreach (var referenciaDeIndices in referencia)
            {
                Session.SaveOrUpdate(referenciaDeIndices);
            }
        }

        public ReferenciaDeIndices GetReferenciaPorOid(int oid)
        {
            return Session.Get<ReferenciaDeIndices>(oid);
        }

        public ReferenciaDeIndices GetReferenciaPorNombre(string nombre)
        {
            return Session.Query<ReferenciaDeIndices>().FirstOrDefault(r => r.Nombre == nombre);
        }

        public IList<ReferenciaDeIndices> GetTodasLasReferencias()
        {
            return Session.CreateCriteria(typeof(ReferenciaDeIndices)).List<ReferenciaDeIndices>();
        }

        public void DeleteReferencia(ReferenciaDeIndices referencia)
        {
            Session.Delete(referencia);
        }

        /// <summary>
        /// Each reference is deleted in array order.
        /// </summary>
        public void DeleteReferencia(ReferenciaDeIndices[] referencia)
        {
            foreach (var referenciaDeIndices in referencia)
            {
                Session.Delete(referenciaDeIndices);
            }
        }
    }
}
