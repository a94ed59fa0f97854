/*
 * Captures a failed rule as a serializable snapshot. The constructor reads the invoker's message
 * and its arguments' description and property name once, and the three properties only return
 * those stored strings.
 */
using System;
using RuleDispatch;

namespace JalreRex.Commons.Data.BusinessValidation
{
    [Serializable]
    public class BrokenRule
    {
        private string rule;
        private string description;
        private string property;

        /// <summary>
        /// Internal, so only code in this assembly can build one from a rule invoker.
        /// </summary>
        internal BrokenRule(RuleInvoker rule)
        {
            this.rule = rule.Message();
            this.description = rule.Args().Description;
            this.property = rule.Args().PropertyName;
        }

        public string RuleName
        {
            get { return this.rule; }
        }

        public string Description
        {
            get { return this.description; }
        }

        public string Property
        {
            get { return this.property; }
        }
    }
}
