/*
 * Wraps a predicate over T with a rule key and description, so rules for different types can be
 * stored together as IRuleItem and checked against any object.
 */
using System;

namespace Opus.BusinessDomain.Services.InspeccionReglasOpus
{
    public class RuleItem<T>: IRuleItem
    {
        public RuleItem(Predicate<T> rule,
            string ruleKey,
            string description)
        {
            this.ruleKey = ruleKey;
            this.rule = rule;
            this.description = description;
        }

        public string RuleKey
        {
            get { return ruleKey; }
        }

        public string Description
        {
            get { return description; }
        }

        private readonly string ruleKey;
        private readonly Predicate<T> rule;
        private readonly string description;

        public bool Validate(object obj)
        {
            // The type check runs first, so the predicate is never called when obj is null or of
            // another type. That case returns false, meaning the rule counts as failed.
            return (obj is T) && rule((T)obj);
        }
    }
}
