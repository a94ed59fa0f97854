/*
 * Project header data: root id, template flag, descriptive texts, date, amount, and string fields
 * for protection, type, extra info, version and state, all settable.
 */
using System;

namespace Opus.BusinessDomain.Propuesta
{
    public interface IProjectInfo
    {
        int ProjectRootId { get; set; }

        bool IsTemplate { get; set; }

        string Nombre { get; set; }

        string Descripcion { get; set; }

        string Cliente { get; set; }

        string Autor { get; set; }

        DateTime Fecha { get; set; }

        decimal Importe { get; set; }

        string ProtectionString { get; set; }

        string ProjectTypeId { get; set; }

        string InfoAdic { get; set; }

        string Version { get; set; }

        string Estado { get; set; }
    }
}
