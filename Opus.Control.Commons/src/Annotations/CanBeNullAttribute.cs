using System;

namespace Opus.Control.Commons.Annotations
{
	/// <summary>
	/// Indicates that the value of the marked element could be null sometimes.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Delegate | AttributeTargets.Field)]
	public sealed class CanBeNullAttribute : Attribute
	{
	}
}
