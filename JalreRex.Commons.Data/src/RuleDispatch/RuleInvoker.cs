using System;
using JalreRex.Commons.Data.BusinessValidation;

namespace RuleDispatch
{
    /// <summary>
    /// Validation rule bound to a specific RuleHandler
    /// </summary>
    internal class RuleInvoker
    {
        private object handlerTarget;
        private RuleHandler handler;
        private string _description = string.Empty;
        private RuleArgs _args;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ruleHandler">Object to apply the rule into</param>
        /// <param name="handlerMethod">RuleHandler that performs the validation</param>
        /// <param name="argument">Argument to be passed to the RuleHandler</param>
        public RuleInvoker(object ruleHandler, RuleHandler handlerMethod, string argument)
        {
            handlerTarget = ruleHandler;
            handler = handlerMethod;

            _args = new RuleArgs(argument);
            // The description is fixed here from the handler's method name and the arguments'
            // text, so later changes to the arguments' contents do not show in Message or
            // ToString.
            _description = handler.Method.Name + ResourceKeys.ResourceKeyTable.yexgWT3SNk(600) + _args.ToString();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ruleHandler">Object to apply the rule into</param>
        /// <param name="handlerMethod">RuleHandler that performs the validation</param>
        /// <param name="argument">Argument to be passed to the RuleHandler</param>
        public RuleInvoker(object ruleHandler, RuleHandler handlerMethod, RuleArgs argument)
        {
            handlerTarget = ruleHandler;
            handler = handlerMethod;

            _args = argument;
            // Unlike the string overload, the caller's RuleArgs instance is kept as given, so the
            // handler sees and may change the same object the caller holds.
            _description = handler.Method.Name + ResourceKeys.ResourceKeyTable.yexgWT3SNk(600) + _args.ToString();
        }

        /// <summary>
        /// Description of the rule
        /// </summary>
        public string Message
        {
            get { return _description; }
        }

        /// <summary>
        /// Arguments passed to the RuleHandler
        /// </summary>
        public RuleArgs Args
        {
            get { return _args; }
        }

        public override string ToString()
        {
            return _description;
        }

        /// <summary>
        /// Do validation
        /// </summary>
        /// <returns></returns>
        public bool Execute()
        {
            // The target stored at construction is passed on every call, so one invoker always
            // validates the same object.
            return this.handler(this.handlerTarget, _args);
        }

    }
}
