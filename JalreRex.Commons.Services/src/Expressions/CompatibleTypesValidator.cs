/*
 * Answers whether a type is compatible with a target type; IsCompatible returns true for any pair.
 */
using System;
using System.Collections.Generic;

namespace JalreRex.Commons.Services.Expressions
{
	public class CompatibleTypesValidator
	{
		public bool IsCompatible(Type target, Type type)
		{
			return true;
		}

		private List<string> GetInvalidTypesList(Type target)
		{
			return null;
		}
	}
}
