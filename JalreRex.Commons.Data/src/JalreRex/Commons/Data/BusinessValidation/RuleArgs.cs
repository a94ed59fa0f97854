/*
 * Holds the name of the property a validation rule checks, which is fixed when the object is
 * built. It also holds a description that callers can set or change later. ToString returns only
 * the property name, so the description never shows up in string output.
 */
namespace JalreRex.Commons.Data.BusinessValidation
{
	public class RuleArgs
	{
		/// <summary>
		/// Set only by the constructor; no setter is exposed.
		/// </summary>
		private string _propertyName;
		private string _description;
		public string PropertyName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _propertyName;
			}
		}
		public string Description
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _description;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_description = value;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RuleArgs(string propertyName)
		{
			_propertyName = propertyName;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return _propertyName;
		}
	}
}
