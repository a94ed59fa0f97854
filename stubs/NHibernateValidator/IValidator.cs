// Stand-in for NHibernate.Validator: checks one value against a rule.
namespace NHibernate.Validator.Engine
{
    public interface IValidator
    {
        bool IsValid(object value, IConstraintValidatorContext constraintValidatorContext);
    }
}
