/*
 * Enforces a class-level NHibernate Validator rule that a RecursoPerseguido's supplied quantity
 * stays within its cap: the attribute carries the failure message and links ValidadorTope, which
 * performs the comparison.
 */
using System;

using NHibernate.Validator.Engine;

namespace Opus.Control.Domain.Bodega
{
    [AttributeUsage(AttributeTargets.Class)]
    [ValidatorClass(typeof(ValidadorTope))]
    public class ValidadorTopePerseguidos : Attribute,  IRuleArgs
    {
        private string message;

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public ValidadorTopePerseguidos()
        {
            message = "La cantidad suministrada es superior a la cantidad tope";
        }
    }

    class ValidadorTope : IValidator
    {

        public bool IsValid(object value, IConstraintValidatorContext constraintValidatorContext)
        {
            RecursoPerseguido tope = value as RecursoPerseguido;

            // Any other object type throws instead of returning false.
            if (tope == null)
            {
                throw new ApplicationException("El tipo de objeto no corresponde a esta regla de validación");
            }

            // Equal values pass, e.g. 10 supplied against a cap of 10.
            return tope.CantidadSuministrada <= tope.CantidadTope;
        }
    }
}
