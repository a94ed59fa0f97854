/*
 * Binds one validation rule delegate to the object it checks and to its arguments. It builds a
 * description from the handler's method name, a separator character and the arguments' text, and
 * runs the rule on demand through Evaluate.
 */
using JalreRex.Commons.Data.BusinessValidation;

namespace Validation
{
    /// <summary>
    /// Escribir reglas de validación que resulten en mensajes de error.
    /// </summary>
    internal class RuleValidator
    {
        #region " Constructores"

        public RuleValidator(object instance, RuleHandler ruleHandler, string ruleDescription)
        {
            m_Instance = instance;
            this.m_RuleHandler = ruleHandler;
            this.m_RuleArgs = new RuleArgs(ruleDescription);
            // Reading Method.Name throws if ruleHandler is null, so both constructors require a
            // handler.
            this.m_Description = ruleHandler.Method.Name + (char)62 + m_RuleArgs.ToString();
        }

        public RuleValidator(object instance, RuleHandler ruleHandler, RuleArgs ruleArgs)
        {
            m_Instance = instance;
            this.m_RuleHandler = ruleHandler;
            this.m_RuleArgs = ruleArgs;
            this.m_Description = ruleHandler.Method.Name + (char)62 + m_RuleArgs.ToString();
        }
        #endregion

        #region "Declaraciones"
        private object m_Instance;
        private object m_RuleHandler;
        /// <summary>
        /// The fields are typed as object, so the accessors below cast them back to their real
        /// types.
        /// </summary>
        private object m_Description = string.Empty;
        private object m_RuleArgs;
        #endregion

        #region " Métodos"

        public override string ToString()
        {
            return (string)m_Description;
        }

        public string GetMessage()
        {
            return (string)m_Description;
        }

        public RuleArgs GetArgs()
        {
            return (RuleArgs)m_RuleArgs;
        }

        public bool Evaluate()
        {
            // Passes the stored instance and arguments to the handler and returns its boolean
            // result unchanged.
            return ((RuleHandler)m_RuleHandler)(m_Instance, (RuleArgs)m_RuleArgs);
        }

        #endregion
    }
}
