// Stand-in for NHibernate.Validator: names the IValidator class that checks what a rule attribute marks.
using System;

namespace NHibernate.Validator.Engine
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ValidatorClassAttribute : Attribute
    {
        public ValidatorClassAttribute(System.Type value)
        {
            Value = value;
        }

        public System.Type Value { get; }
    }
}
