// Stand-in for NHibernate.Validator: a rule attribute, with the message shown when its validator fails.
namespace NHibernate.Validator.Engine
{
    public interface IRuleArgs
    {
        string Message { get; set; }
    }
}
