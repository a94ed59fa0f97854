/*
 * Binds a rule delegate to a target object and its RuleArgs so the rule can be run later through
 * Invoke, and builds a text label for the binding from the delegate's method name and the
 * arguments' text.
 */
using JalreRex.Commons.Data.BusinessValidation;

namespace RuleDispatch
{
    internal class RuleInvocation
    {
        private object _target;
        private RuleHandler _rule;

        public override string ToString()
        {
            return _ruleDescription;
        }

        public string GetDescription()
        {
            return _ruleDescription;
        }

        public RuleArgs GetArguments()
        {
            return _args;
        }

        private string _ruleDescription;
        private RuleArgs _args;

        /// <summary>
        /// Creates new RuleArgs from the property name, whereas the other constructor keeps the
        /// RuleArgs instance the caller passes in.
        /// </summary>
        public RuleInvocation(object target, RuleHandler rule, string property)
        {
            _rule = rule;
            _target = target;
            _ruleDescription = string.Empty;
            _args = new RuleArgs(property);
            
            // The label is computed once here, so later changes to the args do not alter what
            // ToString or GetDescription return.
            _ruleDescription = _rule.Method.Name +
                " [" +
                _args.ToString();
        }

        public RuleInvocation(object target, RuleHandler rule, RuleArgs args)
        {
            _rule = rule;
            _target = target;
            _ruleDescription = string.Empty;
            _args = args;
            _ruleDescription = _rule.Method.Name +
               " [" +
               _args.ToString();
        }

        public bool Invoke()
        {
            // Runs the rule on the stored target and args and returns its result.
            return _rule(_target, _args);
        }

    }
}
