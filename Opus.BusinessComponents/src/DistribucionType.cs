using System;
using System.Collections;
using System.Collections.Generic;
using JalreRex.Commons.Utils;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using Opus.BusinessDomain.Recursos;

namespace Opus.BusinessComponents
{
    /// <summary>
    /// Tipo personalizado para guardar la distribucion de la carga de un recurso como byte[] en la BD
    /// </summary>
    [Serializable]
    public class DistribucionType : ByteEncodedType<IDictionary<DateTime, decimal>>
    {
    }
}
