/*
 * Stores report header files as EncabezadoReporte entities and offers lookups by name and Oid, a
 * list of lightweight definitions, and the raw header bytes. Saving a header marked as default
 * first clears the flag on another header already marked default. A duplicate-insert database
 * error is turned into a DataException about a repeated name.
 */
namespace Opus.BusinessComponents.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Opus.BusinessDomain.Recursos;

    using JalreRex.Presentation.Reporting;

    using NHibernate;
    using NHibernate.Exceptions;
    using NHibernate.Linq;
    using System.Data;

    /// <summary>
    /// Lightweight listing row made from a header's name, Oid and default flag; IsDefault simply
    /// mirrors Predeterminado.
    /// </summary>
    public class DefinicionEncabezadoReporte
    {
        public int Oid { get; set; }
        public string Nombre { get; set; }
        public bool Predeterminado { get; set; }
        public bool IsDefault => Predeterminado;

        public override string ToString()
        {
            return "";
        }
    }

    public class NHEncabezadoReporteRepository : NHBaseRepository
    {
        public NHEncabezadoReporteRepository(string projectSessionId)
            : base(projectSessionId)
        {
        }

        /// <summary>
        /// Builds an unsaved entity from the file and the name without touching the session, so the
        /// caller must pass it to the other overload to persist it.
        /// </summary>
        public EncabezadoReporte GuardarEncabezado(byte[] encabezadoFile, string name)
        {
            return new EncabezadoReporte
            {
                Nombre = name,
                Encabezado = encabezadoFile
            };
        }

        public int GuardarEncabezado(EncabezadoReporte encabezadoReporte)
        {
            try
            {
                // When this header is to be the default, the first other header already marked
                // default is unset on the loaded entity; it is not saved explicitly here.
                if (encabezadoReporte.Predeterminado)
                {
                    var reporteConEncabezadoPredeterminado = Session.Query<EncabezadoReporte>().Where(it => it.Predeterminado == true).FirstOrDefault();
                    // The Oid check stops a header that is already the default from clearing its
                    // own flag when it is saved again.
                    if (reporteConEncabezadoPredeterminado != null && reporteConEncabezadoPredeterminado.Oid != encabezadoReporte.Oid) reporteConEncabezadoPredeterminado.Predeterminado = false;
                }

                GuardarEntidad(encabezadoReporte);
                // The Oid is read after GuardarEntidad, so for a new header it is the value set by
                // saving.
                return encabezadoReporte.Oid;
            }
            catch (GenericADOException e)
            {
                // A database error whose inner message contains the duplicate-insert text becomes
                // a DataException about a repeated name; any other ADO error is rethrown
                // unchanged.
                if (e.InnerException != null && e.InnerException.Message.Contains("No se puede insertar duplicados"))
                    throw new System.Data.DataException($"Existe un reporte con el mismo nombre");
                throw;
            }
        }

        public void GuardarEncabezadosReporte(List<EncabezadoReporte> listaEncabezados)
        {
            GuardarEntidades(listaEncabezados);
        }

        public EncabezadoReporte ObtenerEncabezadoReporte(string nombre)
        {
            return Session.Query<EncabezadoReporte>().FirstOrDefault(it => it.Nombre == nombre);
        }

        public EncabezadoReporte ObtenerEncabezadoReporte(int oid)
        {
            return Session.Query<EncabezadoReporte>().FirstOrDefault(it => it.Oid == oid);
        }

        public IList<DefinicionEncabezadoReporte> ObtenerDefinicionesEncabezados()
        {
            // Loads every header entity, then projects only name, Oid and default flag into
            // definitions.
            var nombresDeReporte = (from re in Session.Query<EncabezadoReporte>() select re).ToList();

            return nombresDeReporte.Select(nombreReporte => new DefinicionEncabezadoReporte
            {
                Nombre = nombreReporte.Nombre,
                Oid = nombreReporte.Oid,
                Predeterminado = nombreReporte.Predeterminado
            }).ToList();
        }

        /// <summary>
        /// Returns null when no header has that Oid.
        /// </summary>
        public byte[] ObtenerEncabezado(int encabezadoOid)
        {
            var encabezadoReporte = Session.Get<EncabezadoReporte>(encabezadoOid);
            return encabezadoReporte?.Encabezado;
        }

        public EncabezadoReporte ObtenerPredeterminado()
        {
            return Session.Query<EncabezadoReporte>().FirstOrDefault(k => k.Predeterminado);
        }

        public int BuscarEncabezadoReporte(string nombre)
        {
            var encabezado = Session.Query<EncabezadoReporte>().FirstOrDefault(it => it.Nombre == nombre);
            return encabezado.Oid;
        }

        /// <summary>
        /// Deleting an Oid that is not found does nothing.
        /// </summary>
        public void BorrarEncabezadoReporte(int encabezadoOid)
        {
            var encabezadoReporte = Session.Get<EncabezadoReporte>(encabezadoOid);
            if (encabezadoReporte != null)
            {
                Session.Delete(encabezadoReporte);
            }
        }
    }
}
