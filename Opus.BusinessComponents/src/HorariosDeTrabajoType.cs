/*
 * Stores a set of (start, end) DateTime pairs in one binary column, using the byte-serializing
 * user type it inherits.
 */
using JalreRex.Commons.Utils;
using Jalrerex.Commons.BusinessServices.ProgramaDeObra.Domain.Calendario;
using Opus.BusinessDomain.ProgramaDeObra;

namespace Opus.BusinessComponents
{
    using System;
    using System.Collections.Generic;


    [Serializable]
    public class HorariosDeTrabajoType : ByteEncodedType<ISet<(DateTime, DateTime)>>
    {
    }
}
