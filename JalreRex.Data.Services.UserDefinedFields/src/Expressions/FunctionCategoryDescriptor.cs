#region Usings
using System.Runtime.CompilerServices;
#endregion

namespace JalreRex.Data.Services.UserDefinedFields.Expressions
{
	/// <summary>
	/// Name and value pair tagged with a numeric category. An unset Category is 0; the formula
	/// dialog takes no descriptor (null) to mean every category.
	/// </summary>
	public class FunctionCategoryDescriptor
	{
		/// <summary>
		/// What a context adds to the service category code it carries.
		/// </summary>
		public const int ContextOffset = 121;

		/// <summary>
		/// The service category code offset by ContextOffset; it picks the category's icon.
		/// </summary>
		public int Context { get; set; }

		/// <summary>
		/// Splits a context into the service category code it carries and the index of the
		/// category's icon, which is that code.
		/// </summary>
		public static void GetContext(int context, out int dcontext, out int imageIndex)
		{
			dcontext = context - ContextOffset;
			imageIndex = dcontext;
		}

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
