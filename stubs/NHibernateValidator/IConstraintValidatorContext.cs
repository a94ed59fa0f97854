// Stand-in for NHibernate.Validator: the context a validator is handed; the project's validators use none of its members.
namespace NHibernate.Validator.Engine
{
    public interface IConstraintValidatorContext
    {
    }
}
