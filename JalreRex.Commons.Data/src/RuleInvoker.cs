using JalreRex.Commons.Data.BusinessValidation;

/// <summary>
/// Binds a validation rule method to its target object and arguments
/// </summary>
internal class RuleInvoker
{
	/// <summary>
	/// Only the constructors assign these, with matching types, so the accessor casts always
	/// succeed.
	/// </summary>
	private object target;
	private object handler;
	private object ruleName;
	private object ruleArgs;

	/// <summary>
	/// Name of the rule, built from the method name and the arguments
	/// </summary>
	public string RuleName
	{
		get { return (string)ruleName; }
	}

	/// <summary>
	/// Arguments passed to the rule method
	/// </summary>
	public RuleArgs RuleArgs
	{
		get { return (RuleArgs)ruleArgs; }
	}

	/// <summary>
	/// Creates the invoker for a rule on the given property
	/// </summary>
	/// <param name="target">Target object</param>
	/// <param name="handler">Rule method</param>
	/// <param name="propertyName">Name of the property the rule checks</param>
	public RuleInvoker(object target, RuleHandler handler, string propertyName)
	{
		ruleName = string.Empty;
		this.target = target;
		this.handler = handler;
		ruleArgs = new RuleArgs(propertyName);
		// The name is the method name, a fixed separator and the arguments' text, so invokers for
		// one method and equal arguments share a name. A null handler throws here, failing
		// construction instead of Invoke.
		ruleName = ((RuleHandler)this.handler).Method.Name + Timeouts.isoilvEWDk2OISNqp5.u5RXblZPaE(600) + ruleArgs.ToString();
	}

	/// <summary>
	/// Creates the invoker for a rule with the given arguments
	/// </summary>
	/// <param name="target">Target object</param>
	/// <param name="handler">Rule method</param>
	/// <param name="ruleArgs">Arguments</param>
	public RuleInvoker(object target, RuleHandler handler, RuleArgs ruleArgs)
	{
		ruleName = string.Empty;
		this.target = target;
		this.handler = handler;
		this.ruleArgs = ruleArgs;
		// A null ruleArgs also throws here.
		ruleName = ((RuleHandler)this.handler).Method.Name + Timeouts.isoilvEWDk2OISNqp5.u5RXblZPaE(600) + this.ruleArgs.ToString();
	}

	public override string ToString()
	{
		return (string)ruleName;
	}

	/// <summary>
	/// Runs the rule against the target
	/// </summary>
	/// <returns>True if this should stop the execution of validation rules</returns>
	public bool Invoke()
	{
		// True tells the caller to stop running further rules.
		return ((RuleHandler)handler).Invoke(target, (RuleArgs)ruleArgs);
	}
}
