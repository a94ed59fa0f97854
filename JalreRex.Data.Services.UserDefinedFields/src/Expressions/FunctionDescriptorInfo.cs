/*
 * Describes one function offered to expressions: its name, description, prototype, example,
 * numeric category and visibility flag. It is marked as a data contract, so every DataMember
 * property is written when the object is serialized with DataContractSerializer. Each property
 * reads and writes its own private field. ToString returns the name, so controls that display
 * items through ToString show the function name.
 */
#region Usings
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
#endregion


namespace JalreRex.Data.Services.UserDefinedFields.Expressions
{
	[DataContractAttribute()]
	public class FunctionDescriptorInfo
	{
		string _Name;
		[DataMemberAttribute()]
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _Name; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _Name = value; }
		}

		string _Description;
		[DataMemberAttribute()]
		public string Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _Description; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _Description = value; }
		}

		string _Prototype;
		[DataMemberAttribute()]
		public string Prototype
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _Prototype; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _Prototype = value; }
		}

		string _Example;
		[DataMemberAttribute()]
		public string Example
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _Example; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _Example = value; }
		}

		/// <summary>
		/// Category is 0 until it is set.
		/// </summary>
		int _Category;
		[DataMemberAttribute()]
		public int Category
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _Category; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _Category = value; }
		}

		/// <summary>
		/// A new descriptor has Visible set to false until a caller sets it.
		/// </summary>
		bool _Visible;
		[DataMemberAttribute()]
		public bool Visible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _Visible; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _Visible = value; }
		}

		#region Miembros de System.Object
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// Returns the raw field, so a descriptor with no Name set gives null.
			return _Name;
		}
		#endregion
	}
}
