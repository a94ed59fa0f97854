/*
 * Holds the description of one table column: its name, its SQL type text, whether it accepts nulls
 * and its default value. Each value sits in a private field behind a public property. Name can
 * only be set from inside the class, while SqlType, Nullable and Default can be written by any
 * caller. Every accessor is marked not to be inlined.
 */
using System;
using System.Runtime.CompilerServices;
using JalreRex.Commons.Services.DbAccess;

namespace JalreRex.Data.Services.UserDefinedFields.DbAccess
{
	public class SqlColumn
	{
		string _name;
		string _sqlType;
		bool _nullable;
		string _default;
		/// <summary>
		///  Contructor
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlColumn(
		  string columnName,
		  string columnSqlType,
		  bool nullable,
		  string defaultValue)
		{
		}
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _name; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set { _name = value; }
		}

		public string SqlType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _sqlType; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _sqlType = value; }
		}

		public bool Nullable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _nullable; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _nullable = value; }
		}

		public string Default
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _default; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _default = value; }
		}
	}
}
