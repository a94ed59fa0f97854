/*
 * Stores a dictionary from DateTime to DateTime in one binary column, serialized to bytes by the
 * user type it inherits.
 */
using JalreRex.Commons.Utils;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using Opus.BusinessDomain.ProgramaDeObra;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Opus.BusinessComponents
{
    [Serializable]
    public class InterrupcionesFechasType : ByteEncodedType<IDictionary<DateTime, DateTime>>
    {
    }
}
