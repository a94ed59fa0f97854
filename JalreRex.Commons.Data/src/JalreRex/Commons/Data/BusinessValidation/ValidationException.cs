/*
 * Defines the exception type for validation failures. It has the usual set of constructors, which
 * pass the message and inner exception on to Exception unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace JalreRex.Commons.Data.BusinessValidation
{
	[Serializable]
	public class ValidationException : Exception
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValidationException()
			: base()
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValidationException(string message)
			: base(message)
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValidationException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
		/// <summary>
		/// The serialization constructor, which works with [Serializable] so the exception can be
		/// rebuilt from SerializationInfo when it is deserialized.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected ValidationException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
