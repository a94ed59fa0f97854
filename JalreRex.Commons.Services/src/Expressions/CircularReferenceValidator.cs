/*
 * Keeps a parser, a formula and the parser's variable dictionary, which is fetched once in the
 * constructor, for judging function keys; IsValidFunction returns true for every key and leaves
 * message as passed in. Disposal follows the standard pattern, with a virtual Dispose(bool) that
 * subclasses can override.
 */
using System;
using System.Collections.Generic;
using USP.Express.Pro;

namespace JalreRex.Commons.Services.Expressions
{
	public class CircularReferenceValidator : IDisposable
	{
		#region Private Fields (4) 

		private Dictionary<string,string> variables;
		private Parser parser;
		private string targetVariable;
		private string formula;

		#endregion Private Fields 

		#region Constructors (1) 

		public CircularReferenceValidator(Parser parser, string formula)
		{
			this.parser = parser;
			this.formula = formula;
			this.variables = parser.GetVariables();

			InitFunctions();
		}

		#endregion Constructors 

		#region Public Methods (1) 

		public bool IsValidFunction(string key, ref string message)
		{

			return true;
		}

		#endregion Public Methods 

		#region Private Methods (1) 

		private void InitFunctions()
		{
		}

		#endregion Private Methods 

		#region IDisposable Members (2) 

		public void Dispose()
		{
			Dispose(true);
			// Called after Dispose(true) so that a finalizer added by a subclass does not repeat
			// the cleanup.
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{

		}

		#endregion IDisposable Members 
	}
}
