/*
 * Pairs a rule handler with its target and arguments so Evaluate can later pass both to the
 * handler and return its bool result.
 */
using System;
using JalreRex.Commons.Data;

namespace App.Rules
{
    internal class RuleEvaluation
    {
        private object target;
        private BusinessValidation.RuleHandler handler;
        private object message;
        private BusinessValidation.RuleArgs ra;

        public override string ToString()
        {
            return message.ToString();
        }

        public string Message
        {
            get { return message.ToString(); }
        }

        public BusinessValidation.RuleArgs Args
        {
            get { return ra; }
        }

        public RuleEvaluation(object o, BusinessValidation.RuleHandler h, string s)
        {
            this.target = o;
            this.handler = h;
            message = String.Empty;
            ra = new BusinessValidation.RuleArgs(s);

            // The message is built once from the handler's method name and the argument text, e.g.
            // method Required with args text Name gives Required_Name; a null handler throws here.
            message = handler.Method.Name + "_" + ra.ToString();
        }

        public RuleEvaluation(object o, BusinessValidation.RuleHandler h, BusinessValidation.RuleArgs args)
        {
            this.target = o;
            this.ra = args;
            message = String.Empty;

            this.handler = h;

            message = handler.Method.Name + "_" + ra.ToString();
        }

        public bool Evaluate()
        {
            return handler(target, ra);
        }
    }
}
