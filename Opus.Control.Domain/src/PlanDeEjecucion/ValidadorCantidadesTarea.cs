using System;
using NHibernate.Validator.Engine;

namespace Opus.Control.Domain.PlanDeEjecucion
{
    /// <summary>
    ///     Indica que el valor del campo Cantidad es el mismo que el de CantidadProgramada
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    [ValidatorClass(typeof(ValidadorCantidades))]
    public class ValidadorCantidadesTarea : Attribute, IRuleArgs
    {
        private string message;

        public ValidadorCantidadesTarea()
        {
            message = "La cantidad es distinta de la cantidad programada";
        }

        #region IRuleArgs Members

        /// <summary>
        ///     The error message when validation fails on this attribute.
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        #endregion
    }

    internal class ValidadorCantidades : IValidator
    {
        #region IValidator Members

        public bool IsValid(object value, IConstraintValidatorContext constraintValidatorContext)
        {
            // Only VistaTarea is accepted; any other type, or null, throws instead of failing
            // validation.
            var vistaTarea = value as VistaTarea;

            if (vistaTarea == null)
            {
                throw new ApplicationException("El tipo de objeto no corresponde a esta regla de validación");
            }

            // Exact decimal equality, with no tolerance.
            return vistaTarea.Cantidad == vistaTarea.CantidadProgramada;
        }

        #endregion
    }
}
