/*
 * Runs rule validation and returns the resulting IValidationResultItem list.
 */
using System.Collections.Generic;

namespace Opus.BusinessDomain.Services.InspeccionReglasOpus
{
    public interface IInspeccionReglasOpusService
    {
        List<IValidationResultItem> ValidarReglas();
    }
}
