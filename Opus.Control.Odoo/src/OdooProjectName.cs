/*
 * Derives a project's Odoo name by removing the trailing currency suffix.
 */
using Opus.Control.Domain.Proyecto;

namespace Opus.Control.Odoo
{
    public static class OdooProjectName
    {
        const string LocalCurrencySufix = "_MN", ForeignCurrecySufix = "_ME";

        /// <summary>
        /// Strips three characters for national or foreign currency without checking what they are.
        /// For example, "TORRE_MN" gives "TORRE". A name shorter than three characters throws, and
        /// other currency types return the name unchanged.
        /// </summary>
        public static string GetOdooName(this CProyecto project)
        {
            switch (project.TipoMoneda)
            {
                case TipoMoneda.MonedaNacional: return project.Nombre.Substring(0, project.Nombre.Length - OdooProjectName.LocalCurrencySufix.Length);
                case TipoMoneda.MonedaExtranjera: return project.Nombre.Substring(0, project.Nombre.Length - ForeignCurrecySufix.Length);
            }
            return project.Nombre;
        }
    }
}
