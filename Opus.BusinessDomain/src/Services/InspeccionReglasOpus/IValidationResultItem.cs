/*
 * Mutable result of one rule check: severity, rule key, text, and the id and type of the domain
 * object concerned.
 */
using System;

namespace Opus.BusinessDomain.Services.InspeccionReglasOpus
{
    public interface IValidationResultItem
    {
        ValidationResultType ResultType { get; set; }

        string RuleKey { get; set; }

        string Description { get; set; }

        int DomainObjectId { get; set; }

        Type DomainObjectType { get; set; }
    }
}
