/*
 * Stores a dictionary from double to double in one binary column, serialized to bytes by the user
 * type it inherits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JalreRex.Commons.Utils;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using Opus.BusinessDomain.ProgramaDeObra;

namespace Opus.BusinessComponents
{
    [Serializable]
    public class InterrupcionesType : ByteEncodedType<IDictionary<double, double>>
    {
    }
}
