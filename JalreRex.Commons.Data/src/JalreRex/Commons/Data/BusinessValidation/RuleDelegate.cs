namespace JalreRex.Commons.Data.BusinessValidation
{
	/// <summary>
	/// Signature for the validation method
	/// </summary>
	/// <param name="target">Target object</param>
	/// <param name="ruleArgs">Arguments</param>
	/// <returns>True if this should stop the execution of validation rules</returns>
	public delegate bool RuleHandler(object target, RuleArgs ruleArgs);
}
