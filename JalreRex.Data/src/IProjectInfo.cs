/*
 * Describes a project through settable properties: its root identifier, whether it is a template,
 * descriptive text, client and author, a date, a protection string and a string type identifier.
 */
using System;

namespace JalreRex.Data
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

        string ProtectionString { get; set; }

        string ProjectTypeId { get; set; }

    }
}
