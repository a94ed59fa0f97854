using System;

namespace Opus.Control.Commons.Annotations
{
	/// <summary>
	/// Describes dependency between annotated element and its usage scenarios/resasons.
	/// You specify usage scenario by combination of <see cref="ImplicitUseKindFlags"/> and various <see cref="ImplicitUseTargetFlags"/> members.
	/// </summary>
	[Flags]
	public enum ImplicitUseKindFlags
	{
		/// <summary>
		/// Only entity marked with attribute considered used.
		/// </summary>
		Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

		/// <summary>
		/// Indicates implicit assignment or instantiation of marked element.
		/// </summary>
		Access = 1,

		/// <summary>
		/// Indicates implicit assignment to a member.
		/// </summary>
		Assign = 2,

		/// <summary>
		/// Indicates implicit instantiation of a type with fixed constructor signature.
		/// That means any unused constructor parameters won't be reported as such.
		/// </summary>
		InstantiatedWithFixedConstructorSignature = 4,

		/// <summary>
		/// Indicates implicit instantiation of a type.
		/// </summary>
		InstantiatedNoFixedConstructorSignature = 8,
	}
}
