using System;

namespace Opus.Control.Commons.Annotations
{
	/// <summary>
	/// Indicates that the value of the marked element can never be null.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Delegate | AttributeTargets.Field)]
	public sealed class NotNullAttribute : Attribute
	{
	}
}
