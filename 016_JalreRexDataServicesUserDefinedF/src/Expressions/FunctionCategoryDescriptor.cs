#region Usings
using System.Runtime.CompilerServices;
#endregion

namespace JalreRex.Data.Services.UserDefinedFields.Expressions
{
	/// <summary>
	/// Name and value pair tagged with a numeric category. As a struct it is copied on assignment,
	/// and an unset Category is 0.
	/// </summary>
	public struct FunctionCategoryDescriptor
	{
		string _Name;
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _Name; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _Name = value; }
		}

		string _Value;
		public string Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _Value; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _Value = value; }
		}

		int _Category;
		public int Category
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _Category; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _Category = value; }
		}
	}
}
