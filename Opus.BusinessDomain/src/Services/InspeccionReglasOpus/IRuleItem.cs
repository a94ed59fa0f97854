/*
 * One rule: a key, a description, and a check over any object.
 */
namespace Opus.BusinessDomain.Services.InspeccionReglasOpus
{
    public interface IRuleItem
    {
        string RuleKey { get; }

        string Description { get; }

        bool Validate(object obj);
    }
}
