#region Usings
using System;
using System.Runtime.CompilerServices;
using Spring.Expressions;
#endregion

namespace JalreRex.Data.Services.UserDefinedFields.Expressions
{
	/// <summary>
	/// Class <c>OpusExpression</c> containse calculated field expression.
	/// </summary>
	public class OpusExpression
	{
		/// <summary>
		/// Only the two expressions are assigned in this file. Owner, DataType and IsSummarize keep
		/// their defaults (null, null, false) unless set elsewhere.
		/// </summary>
		string key;
		IExpression expression;
		Type returnType;
		bool summarize;
		IExpression restrictExpression;
		bool restrict;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OpusExpression(IUserDefinedField udf, IExpression expressionValue, IExpression expressionRestrict)
		{
			this.expression = expressionValue;
			this.restrictExpression = expressionRestrict;
		}

		#region Properties
		/// <summary>
		/// Gets the owner's tableInfo.
		/// </summary>
		public string Owner
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return key; }
		}

		/// <summary>
		/// Gets the expression's value.
		/// </summary>
		public IExpression Expression
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return expression; }
		}

		/// <summary>
		/// Gets the expression's restrict value.
		/// </summary>
		public IExpression RestrictExpression
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return restrictExpression; }
		}
		/// <summary>
		/// Gets the expression's datatype.
		/// </summary>
		public Type DataType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return returnType; }
		}

		/// <summary>
		/// Gets a value to indicate if is a summarize expression.
		/// </summary>
		public bool IsSummarize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.summarize; }
		}

		/// <summary>
		/// Gets a value to indicate if is a restrict expression.
		/// </summary>
		public bool IsRestrict
		{
			// IsRestrict is the only property callers can change after construction.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this.restrict; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this.restrict = value; }
		}
		#endregion
	}
}
