using System.Collections.Generic;

namespace JalreRex.Commons.Services.Expressions
{
	public class FunctionsRegistry
	{
		/// <summary>
		/// This stays null until the setter is called, since no constructor creates the dictionary.
		/// </summary>
		private Dictionary<string, IOpusFunction> functions;

		/// <summary>
		/// Gets or sets a Dictionary containing the functions.
		/// </summary>
		public Dictionary<string, IOpusFunction> Functions
		{
			get{ return functions; }
			// The setter stores the caller's dictionary by reference, so later changes to that
			// dictionary show up in the registry.
			set{ functions = value; }
		}
	}
}
