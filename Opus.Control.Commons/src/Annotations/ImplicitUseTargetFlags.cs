using System;

namespace Opus.Control.Commons.Annotations
{
	/// <summary>
	/// Specify what is considered to be used implicitly when marked with <seealso cref="MeansImplicitUseAttribute"/> or <seealso cref="UsedImplicitlyAttribute"/>.
	/// </summary>
	[Flags]
	public enum ImplicitUseTargetFlags
	{
		/// <summary>
		/// Default refers forward to Itself, which C# allows, so its value is 1. WithMembers is 3,
		/// so Default excludes members.
		/// </summary>
		Default = Itself,
		Itself = 1,

		/// <summary>
		/// Members of entity marked with attribute are considered used.
		/// </summary>
		Members = 2,

		/// <summary>
		/// Inheritors of entity marked with attribute are considered used.
		/// </summary>
		WithInheritors = 4,

		/// <summary>
		/// Entity marked with attribute and all its members considered used.
		/// </summary>
		WithMembers = Itself | Members
	}
}
