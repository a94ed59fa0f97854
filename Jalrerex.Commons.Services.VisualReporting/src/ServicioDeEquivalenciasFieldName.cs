/*
 * Keeps a table of field-name equivalences that starts with a fixed set of default entries, and
 * resolves a name to its equivalent by a case-insensitive key search; a name that matches no key
 * is returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalrerex.Commons.Services.VisualReporting
{
    public class ServicioDeEquivalenciasFieldName
    {

        public Dictionary<string, string> EquivalenciasFieldName;

        public ServicioDeEquivalenciasFieldName(Dictionary<string, string> equivalenciasFieldName)
        {
            // The caller's own dictionary is kept and filled, so the defaults become visible to
            // the caller. Dictionary.Add throws ArgumentException for a key already present, so
            // the dictionary passed in must not hold any default key.
            EquivalenciasFieldName = equivalenciasFieldName;
           CargaDefault();
        }

       private void CargaDefault()
        {
            EquivalenciasFieldName.Add("_D", "{0}D\\");
            EquivalenciasFieldName.Add("_D1", "{0}D\\");
            EquivalenciasFieldName.Add("_D2", "{0}D\\");
            EquivalenciasFieldName.Add("_D3", "{0}D\\");
            EquivalenciasFieldName.Add("_I", "{0}I\\");
            EquivalenciasFieldName.Add("_DIF", "{0}DIF\\");
            EquivalenciasFieldName.Add("_C", "{0}C\\");
            EquivalenciasFieldName.Add(".text", "{0}\\");
            EquivalenciasFieldName.Add("\\text", "{0}\\");
            EquivalenciasFieldName.Add("dBase", "{0}dBase");
            EquivalenciasFieldName.Add("$", "");
        }

        public string ObtenerFieldNameEquivalente(string fieldName)
        {
            // Keys are scanned in order, ignoring case, so "_d1" finds "_D1". A null or unknown
            // name falls through and is returned as is.
            string clave = EquivalenciasFieldName.Keys.FirstOrDefault(k => string.Equals(k, fieldName, StringComparison.OrdinalIgnoreCase));
           if (clave != null)
            {
                return EquivalenciasFieldName[clave];
            }

            return fieldName;
        }
    }
}
