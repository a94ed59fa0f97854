/*
 * Lets the report designer offer the ERRecursosComposicion enum as a parameter type labelled "Tipo
 * de composición", and stores its values in report layouts by member name. Saving writes the enum
 * name. Loading accepts only values whose type name equals the enum's full name, then parses the
 * name back into the enum.
 */
using System;
using System.Collections.Generic;
using Opus.Planet.AdministradorReportes.Reportes;
using JalreRex.Commons.Services.Reporting.Custom;
using DevExpress.XtraReports.Extensions;
using DevExpress.XtraReports.UI;

namespace Opus.Planet.AdministradorReportes
{
    [KnownExtensionToReportCfg("CustomExtensions")]
    public class CustomReportExtensions : ReportDesignExtension
    {
        public override void AddParameterTypes(IDictionary<Type, string> dictionary)
        {
            dictionary.Add(typeof(ERRecursosComposicion), "Tipo de composición");
        }

        protected override bool CanSerialize(Object data)
        {
            return (data is ERRecursosComposicion);
        }

        protected override string SerializeData(Object data, XtraReport report)
        {
            return Enum.GetName(typeof(ERRecursosComposicion), data);
        }

        protected override bool CanDeserialize(string value, string typeName)
        {            
            return (typeof(ERRecursosComposicion).FullName == typeName);
        }

        protected override Object DeserializeData(string value, string typeName, XtraReport report)
        {            
            // Enum.Parse throws when the stored text names no member of the enum.
            return Enum.Parse(typeof(ERRecursosComposicion), value);
        }
    }
}
