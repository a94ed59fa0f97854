/*
 * Describes one SQL type that a user-defined field can use: a type name, the SQL type string, a
 * description, a maximum length, whether its length is restricted, a default value and a default
 * length. Each value lives in a private field and is read and written through a public property.
 * Both constructors take the same five leading values, and the second also takes a
 * restricted-length flag and a length. The restricted-length field starts as true, so it stays
 * true until RestrictedLenght is set to false.
 */
using System.Runtime.CompilerServices;

namespace JalreRex.Data.Services.UserDefinedFields.DbAccess
{
	public class SqlType
	{
		string _typeName;
		string _description;
		int _maximumLength;
		string _sqlType;
		bool _restrictedLenght = true;
		string _defaultValue;
		int _defaultLenght;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlType(string typeName, string sqlType, string description, string defaultValue, int defaultLenght)
		{ }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlType(string typeName, string sqlType, string description, string defaultValue, int defaultLenght, bool restrictedLenght, int lenght)
		{ }

		public string TypeName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _typeName; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _typeName = value; }
		}
		public string Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _description; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _description = value; }
		}
		/// <summary>
		/// The property is spelled MaximumLenght while its field is _maximumLength, and callers
		/// bind to the property's spelling.
		/// </summary>
		public int MaximumLenght
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _maximumLength; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _maximumLength = value; }
		}
		public string SqlTypeString
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _sqlType; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _sqlType = value; }
		}

		public bool RestrictedLenght
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _restrictedLenght; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _restrictedLenght = value; }
		}

		public string DefaultValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _defaultValue; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _defaultValue = value; }
		}
		public int DefaultLenght
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _defaultLenght; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _defaultLenght = value; }
		}
	}
}
